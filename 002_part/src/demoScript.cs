/*
 * Downloads leaderboard text synchronously when the component starts and echoes the headers and
 * body into GUIText fields. It then splits the body on '~' and appends up to five entries to the
 * rank label. Start runs the request before display, so display sees whatever leaderBoardData held
 * when the request finished or failed; failures are only printed.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
public class demoScript : MonoBehaviour {
    public GUIText requestText;
	public GUIText responseText;
	
	
	private UILabel lbl;
	string[] leaderBoardData = new string[0];
	public GUIText rank;
	
	// Use this for initialization
	void Start () {
		SetUpHttpConnection();
		display();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void SetUpHttpConnection()
    {
        try
        {
            /* Creates an HttpWebRequest for the specified URL */
            HttpWebRequest myHtptWebRequestObj1 = (HttpWebRequest)WebRequest.Create("http://scores.example/games-score-fb/chennai_express_get_lb.php?start_limit=0&end_limit=10&device_imei=123456");
            // KeepAlive false closes the connection after this reply; the GetResponse below blocks
            // the frame until the server answers.
            myHtptWebRequestObj1.KeepAlive = false;
            /* Send the HttpWebRequest and wait for response.Response will be an HttpWebResponse.*/
            using HttpWebResponse myWebResponse = (HttpWebResponse)myHtptWebRequestObj1.GetResponse();

            print("\nThe HTTP request Headers for the first request are: \n{0}:" + myHtptWebRequestObj1.Headers);
            requestText.text = requestText.text + myHtptWebRequestObj1.Headers;
            Stream receiveStream = myWebResponse.GetResponseStream();
            using StreamReader readStream = new StreamReader(receiveStream);
            // Reads the body in chunks of up to 256 characters until Read returns 0.
            char[] read = new char[256];
            int count = readStream.Read(read, 0, 256);
            print("The contents of the Html page are.......\n");
            
			while (count > 0) {
				
				// Dump the 256 characters on a string and display the string onto the console.
				String data = new String(read, 0, count);
				print(data);
				responseText.text = responseText.text + data + "\n";
				count = readStream.Read(read, 0, 256);
			  // After every chunk the whole accumulated responseText text, including any earlier
			  // content and the added newlines, is split again, so the final array reflects the
			  // full reply.
			  leaderBoardData = null;
			  leaderBoardData = filterString(responseText.text, '~');
		 	    			
			}
            receiveStream.Close();
            readStream.Close();
			

            myWebResponse.Close();

            /*  Connection should be closed. So set 'Connection' Property to 'Close' and 
			then close the response.*/
            HttpWebRequest myHtptWebRequestObj2 = (HttpWebRequest)WebRequest.Create("http://www.contoso.com");
            // HttpWebRequest rejects "Close" as a Connection value with an ArgumentException, so
            // control passes to the first catch before this request is sent.
            myHtptWebRequestObj2.Connection = "Close";
            HttpWebResponse secondWebResponse = (HttpWebResponse)myHtptWebRequestObj2.GetResponse();
            secondWebResponse.Close();
			

            print("\nThe Http RequestHeaders are \n{0}" + myHtptWebRequestObj2.Headers);
			
			
			
        }

        catch (ArgumentException excep)
        {
            // Each handler only prints; leaderBoardData keeps its last parsed value, or stays
            // empty if the first request failed.
            print("\nThe second HttpWebRequest object has raised an Argument Exception as 'Connection' Property is set to 'Close'");
            print("\n{0}" + excep.Message);
        }

        catch (WebException re)
        {
            print("WebException raised!");
            print("\n{0}" + re.Message);
            print("\n{0}" + re.Status);
        }
        catch (Exception exp)
        {
            print("Exception raised!");
            print("Source :{0} " + exp.Source);
            print("Message :{0} " + exp.Message);
        }

    }
	
	/// <summary>
	/// Splits the same way as PostURL.filterString: pieces between separators are trimmed, and a
	/// string with no separator yields a one-element array.
	/// </summary>
	public static String[] filterString(String s, char filter) 
	{
    		int i=0;
    		char[] c = s.ToCharArray();
    		foreach (char cr in c) {
        	      if (cr==filter) {
           		 i++;
        	      }
    		}
    		String[] splitString = new String[i + 1];
    		s = s.Trim();
    		for (int k = 0; k < i; k++) {
        	    int fPos = s.IndexOf(filter);
        	    if (fPos != -1) {
            		splitString[k] = s.Substring(0, fPos).Trim();
            		s = s.Substring(fPos + 1);
        	    }
    		}
    		splitString[i] = s;
    return splitString;
}
	
	void display() {
        int lc = 0;
        // Appends fields 0, 5, 10, 15 and 20 on separate lines, at most five, and stops early at a
        // field starting with No_Records or at the end of the array.
        for (int i = 0; i < leaderBoardData.Length; ) {
            if (leaderBoardData[i].StartsWith("No_Records")) {
                break;
            }
            rank.text = rank.text + leaderBoardData[i] + "\n";
            if (lc >= 4) {
                break;
            }
            i = i + 5;
            lc++;
        }
    }
}
