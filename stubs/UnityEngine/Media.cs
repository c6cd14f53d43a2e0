// Stand-in for the Unity engine (not the engine itself): Animation, audio (state only), Renderer, GUI, GUIText, GUITexture, textures, fonts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal AnimationState(string name, float length) { this.name = name; this.length = length; }
		public string name { get; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float length { get; internal set; }
		public bool enabled { get; set; }
	}

	// Clips are names with a length (default 1 s, or set by the host); playing advances with scaled time.
	public class Animation : Behaviour
	{
		const float defaultClipLength = 1f;
		[NonSerialized] Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		Dictionary<string, float> lengths = new Dictionary<string, float>();
		public AnimationState this[string name]
		{
			get
			{
				// An unknown clip name creates a new state here, with the length set for it or the
				// default length; Unity returns null for a name that has no clip.
				if (!states.TryGetValue(name, out var s))
					states[name] = s = new AnimationState(name, lengths.TryGetValue(name, out var l) ? l : defaultClipLength);
				return s;
			}
		}

		public void SetClipLength(string clip, float seconds)
		{
			lengths[clip] = seconds;
			if (states.TryGetValue(clip, out var s)) s.length = seconds;
		}

		/// <summary>
		/// Plays and returns true for any name, whether or not a clip exists; Unity returns false
		/// when no clip of that name exists.
		/// </summary>
		public bool Play(string animation)
		{
			foreach (var s in states.Values) { s.enabled = false; s.time = 0; }
			var st = this[animation];
			st.time = 0;
			st.enabled = true;
			return true;
		}
		public void Stop() { foreach (var s in states.Values) { s.enabled = false; s.time = 0; } }
		public bool IsPlaying(string name) => states.TryGetValue(name, out var s) && s.enabled;
		public bool isPlaying { get { foreach (var s in states.Values) if (s.enabled) return true; return false; } }

		internal void Advance(float dt)
		{
			foreach (var s in states.Values)
			{
				if (!s.enabled) continue;
				s.time += dt * s.speed;
				if (s.time >= s.length) { s.enabled = false; s.time = 0; }
			}
		}

		internal override void AfterClone()
		{
			lengths = new Dictionary<string, float>(lengths);
			states = new Dictionary<string, AnimationState>();
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	// No sound: state only. A clip with a length stops playing when that much time has passed.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		[NonSerialized] bool playing;
		[NonSerialized] float playedTime;
		public bool isPlaying => playing;
		public void Play() { if (clip == null) return; playing = true; playedTime = 0; }
		public void Stop() { playing = false; playedTime = 0; }

		internal void Advance(float dt)
		{
			if (!playing) return;
			playedTime += dt;
			if (clip != null && clip.length > 0 && playedTime >= clip.length) Stop();
		}
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Font : Object { }

	public class GUIElement : Behaviour { }

	public class GUIText : GUIElement
	{
		public string text { get; set; } = "";
	}

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
	}

	public class GUIStyle
	{
		public Font font { get; set; }
		public int fontSize { get; set; }
	}

	public class GUISkin : Object
	{
		public GUIStyle box { get; set; } = new GUIStyle();
		public GUIStyle button { get; set; } = new GUIStyle();
	}

	// Immediate-mode GUI draws nothing here; a button is never clicked.
	public static class GUI
	{
		public static GUISkin skin { get; set; } = new GUISkin();
		public static bool Button(Rect position, string text) => false;
		public static void Box(Rect position, string text) { }
		public static string TextArea(Rect position, string text) => text;
	}
}
