// Stand-in for the Admofi ads SDK (not the SDK itself): ad units kept per id, answering a few frames later by SendMessage to "AdmofiAndroidManager".
using System.Collections.Generic;
using UnityEngine;

public enum AdmofiAdPlacement
{
	BottomCenter
}

public class AdmofiAndroid
{
	// A rewarded video adds this much to its unit's wallet (the SDK takes it from the unit's settings).
	const int RewardPerVideo = 1;
	// Frames between a call and its answer, and between a shown ad and the next one cached.
	const int AnswerFrames = 2;
	const int ReloadFrames = 5;

	class Unit
	{
		public bool ready;
		public bool bannerShown;
		public int balance;
	}

	static readonly HashSet<string> assigned = new HashSet<string>();
	static readonly Dictionary<string, Unit> units = new Dictionary<string, Unit>();

	public AdmofiAndroid()
	{
	}

	public static void assignListeners()
	{
	}

	public static void assignAppIDs(string appIds)
	{
		foreach (string id in (appIds ?? "").Split(','))
			if (id.Trim() != "") assigned.Add(id.Trim());
	}

	public static void requestInterstitalAd(string id) { Request(id); }
	public static void requestIncentiviseAd(string id) { Request(id); }

	public static void showInterstitalAd(string id)
	{
		Unit u = Get(id);
		if (!u.ready) { AdmofiPump.Answer(AnswerFrames, "onAdmNoAd", id); return; }
		u.ready = false;
		Debug.Log("[Admofi] show interstitial " + id);
		AdmofiPump.Answer(AnswerFrames, "onAdmCompleted", id);
		Reload(id);
	}

	public static void showIncentiviseAd(string id)
	{
		Unit u = Get(id);
		if (!u.ready) { AdmofiPump.Answer(AnswerFrames, "onAdmNoAd", id); return; }
		u.ready = false;
		Debug.Log("[Admofi] show rewarded video " + id);
		AdmofiPump.Answer(AnswerFrames, "onAdmCompleted", id);
		u.balance += RewardPerVideo;
		AdmofiPump.Answer(AnswerFrames, "onAdmWalletTransactionSuccess", id + "_admw_" + RewardPerVideo);
		Reload(id);
	}

	public static void createBanner(string id, AdmofiAdPlacement placement)
	{
		if (!assigned.Contains(id)) { AdmofiPump.Answer(AnswerFrames, "onAdmNoAd", id); return; }
		Get(id).bannerShown = true;
		Debug.Log("[Admofi] show banner " + id + " at " + placement);
	}

	public static void hideBanner(string id, bool hide)
	{
		Unit u = Get(id);
		if (!u.bannerShown) return;
		Debug.Log("[Admofi] " + (hide ? "hide" : "unhide") + " banner " + id);
	}

	public static void destroyBanner(string id)
	{
		Unit u = Get(id);
		if (!u.bannerShown) return;
		u.bannerShown = false;
		Debug.Log("[Admofi] destroy banner " + id);
	}

	public static void getWalletStatus(string id)
	{
		AdmofiPump.Answer(AnswerFrames, "onAdmWalletGetStatus", id + "_admw_" + Get(id).balance);
	}

	public static void addToWallet(string id, string currency, int amount)
	{
		Unit u = Get(id);
		u.balance += amount;
		Debug.Log("[Admofi] wallet " + id + " +" + amount + " " + currency + ", balance " + u.balance);
		AdmofiPump.Answer(AnswerFrames, "onAdmWalletTransactionSuccess", id + "_admw_" + u.balance);
	}

	public static void consumeFromWallet(string id, string currency, int amount)
	{
		Unit u = Get(id);
		if (amount > u.balance)
		{
			Debug.Log("[Admofi] wallet " + id + " -" + amount + " " + currency + " refused, balance " + u.balance);
			AdmofiPump.Answer(AnswerFrames, "onAdmWalletFailed", id);
			return;
		}
		u.balance -= amount;
		Debug.Log("[Admofi] wallet " + id + " -" + amount + " " + currency + ", balance " + u.balance);
		AdmofiPump.Answer(AnswerFrames, "onAdmWalletTransactionSuccess", id + "_admw_" + u.balance);
	}

	static Unit Get(string id)
	{
		Unit u;
		if (!units.TryGetValue(id ?? "", out u)) units[id ?? ""] = u = new Unit();
		return u;
	}

	// Units named in assignAppIDs fill and answer ready; any other id answers no ad.
	static void Request(string id)
	{
		if (!assigned.Contains(id ?? "")) { AdmofiPump.Answer(AnswerFrames, "onAdmNoAd", id); return; }
		AdmofiPump.Answer(AnswerFrames, () => Get(id).ready = true, "onAdmAdReady", id);
	}

	// After a show the SDK caches the unit's next ad.
	static void Reload(string id)
	{
		AdmofiPump.Answer(ReloadFrames, () => Get(id).ready = true, "onAdmAdReady", id);
	}
}

// Delivers queued answers on their frame, the way the Android side's UnitySendMessage reaches the object by name.
class AdmofiPump : MonoBehaviour
{
	struct Pending
	{
		public int frame;
		public System.Action before;
		public string method;
		public string arg;
	}

	static AdmofiPump pump;
	static readonly List<Pending> queue = new List<Pending>();

	public static void Answer(int frames, string method, string arg) { Answer(frames, null, method, arg); }

	public static void Answer(int frames, System.Action before, string method, string arg)
	{
		if (pump == null)
		{
			GameObject go = new GameObject("AdmofiAndroidPump");
			DontDestroyOnLoad(go);
			pump = go.AddComponent<AdmofiPump>();
		}
		queue.Add(new Pending { frame = Time.frameCount + frames, before = before, method = method, arg = arg });
	}

	void Update()
	{
		List<Pending> due = queue.FindAll(p => p.frame <= Time.frameCount);
		queue.RemoveAll(p => p.frame <= Time.frameCount);
		foreach (Pending p in due)
		{
			if (p.before != null) p.before();
			GameObject receiver = GameObject.Find("AdmofiAndroidManager");
			if (receiver == null)
				Debug.Log("[Admofi] no object AdmofiAndroidManager for " + p.method + "(" + p.arg + ")");
			else
				receiver.SendMessage(p.method, p.arg);
		}
	}
}
