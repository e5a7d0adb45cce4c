/*
 * Takes screenshots on left shift plus S. Update starts Init_Screenshot, which keeps
 * make_screenshot set for about one second and captures halfway through; Make_Screenshot uses the
 * first numbered file name under save that cannot be opened.
 */
using UnityEngine;
using System.Collections;
using System.IO;

[System.Serializable]
public class ScreenshotScript : MonoBehaviour {
	
	//Screenshots erstellen
	private int screen_nr = 1;
	
	private bool video_rec = false;
	private int video_frame = 1;
	private float video_timer = 0;
	
	private bool make_screenshot = false;
	private int screenshot_timer = 0;
	
	void Start () {
		
		// The save folder is created only in the editor, relative to the working directory.
		if(Application.isEditor) Directory.CreateDirectory("save");
		
	}

	void Update () {
		
		if(Input.GetKey("left shift") && Input.GetKeyDown(KeyCode.S)) StartCoroutine(Init_Screenshot());
		
	}
	
	IEnumerator Init_Screenshot() {
		
		make_screenshot = true;
		
		yield return new WaitForSeconds(0.5f);
		
		Make_Screenshot();
		
		yield return new WaitForSeconds(0.5f);
		make_screenshot = false;

	}
	
	void Make_Screenshot() {
	    
	    int i = 1;
	    
	    bool filecheck = false;
      
	    string dateiname;
	    string screen_path = null;
	    
	    // Tries screen0001.png, screen0002.png and so on; any exception while opening, not only a
	    // missing file, ends the search and that name is used.
	    while(filecheck == false) {
	    	
		      dateiname = i.ToString("d4");
		      screen_path = "save" + "/" + "screen" + dateiname + ".png";
		      
		      try {
		        if(filecheck == false) {
		          StreamReader reader = new StreamReader(screen_path);
		          reader.Close();
		          i++;
		        }
			    }
			    catch (System.Exception) {
			      filecheck = true;
			    }
		      
	    }
	  	
	  	Debug.Log("Make Screenshot() " + screen_path);
	  	
	    Application.CaptureScreenshot(screen_path);
	    
  	}
  	
  	void video_recording() {
  		
  		if(Time.time > video_timer) {
  			
  			video_frame++;
  			
  			string video_path = "video" + "/" + "video" + video_frame.ToString("d4") + ".png";
  			
  			Application.CaptureScreenshot(video_path);
  			
  			// The next frame is due after 1/15 second, about fifteen captures per second.
  			video_timer = Time.time + 1.0f/15;
  			
  			Debug.Log("video_rec " + video_path);
  		}	
  	}
  	
  	
}
