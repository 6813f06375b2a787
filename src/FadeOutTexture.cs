using UnityEngine;

public class FadeOutTexture : MonoBehaviour
{
	public Texture2D theTexture;
	
	
	internal bool fading = false;
	private float StartTime;
	internal float FadeTime  = 3;

	public void Update () {
		
		if(fading){
			
			// Restarts the fade from clear; clearing fading makes this reset happen once per
			// request.
			StartTime = Time.time;
			Debug.Log("fading");
			fading = false;
			
		}
		
	}
	
	public void OnGUI(){
		GUI.color = Color.black;
		
		//Fade from clear to full (alpha = 1)
		float alpha = Mathf.Lerp(0.0f, 1.0f, (Time.time-StartTime)/FadeTime);
		// Alpha reaches 1 FadeTime seconds after StartTime, e.g. 0.5 at half of it.
		Color color = GUI.color;
		color.a = alpha;
		GUI.color = color;
		
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), theTexture);
	}

}
