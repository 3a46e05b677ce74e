/*
 * Draws a full-screen texture tinted from startColor to endColor over duration seconds, by default
 * black fading to clear, then enables Fade_Out on the same object and disables itself.
 */
using UnityEngine;

public class Fade_In : MonoBehaviour {
	
	public Texture fadeTexture;
	public Color startColor = new Color(0, 0, 0, 1);
	public Color endColor = new Color(0, 0, 0, 0);
	
	public float duration = 3.0f;
	
	private float t;
	private Color currentColor;
	
	void OnEnable()
	{
		t= Time.time;
		currentColor = startColor;
		Invoke("changeFading", duration);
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

	void changeFading()
	{
		GetComponent<Fade_Out> ().enabled = true;
		GetComponent<Fade_In> ().enabled = false;
	}
}
