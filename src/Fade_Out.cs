/*
 * Runs the same full-screen tint fade as Fade_In, but when isPlayrHide is set it first switches
 * the mission camera and hides the player; disabling it re-enables Fade_In.
 */
using UnityEngine;

public class Fade_Out : MonoBehaviour {
	
	public Texture fadeTexture;
	public Color startColor = new Color(0, 0, 0, 1);
	public Color endColor = new Color(0, 0, 0, 0);
	
	public float duration = 3.0f;
	public bool isPlayrHide=true;
	
	private float t;
	private Color currentColor;
	
	void OnEnable()
	{
		if(isPlayrHide)
		{
			MissionsManager.instance.changeCam_MissionComp();
			GameControllerNew.instance.hidePlayer();
		}
		// Scaled time must run for Time.time and FixedUpdate to advance the fade.
		Time.timeScale = 1;
		t = Time.time;
		currentColor = startColor;
	}
	
	void OnGUI()
	{
		GUI.depth = -10;
		GUI.color = currentColor;
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),fadeTexture);
	}
	
	void FixedUpdate()
	{
		currentColor = Color.Lerp(startColor, endColor, (Time.time - t)/duration);
	}
	
	void OnDisable()
	{
		GetComponent<Fade_Out>().enabled = false;
		GetComponent<Fade_In>().enabled = true;
	}
}
