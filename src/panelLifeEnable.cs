using UnityEngine;
using UnityEngine.UI;

public class panelLifeEnable : MonoBehaviour {

	public Text skateUseTxt;
	public Image radialSlider;
	float max = 5;

	// Use this for initialization
	void Start () {
	

	}

	/// <summary>
	/// Reset on each opening so the countdown restarts from empty.
	/// </summary>
	void OnEnable(){
		radialSlider.fillAmount = 0;
		skateUseTxt.text = PowerUps.instance.NoOfSkateBoardAvailable ().ToString ();
	}
		

	// Update is called once per frame
	void Update () {
		// With max 5 the fill reaches 1 after 5 s; then the fail panel shows.
		radialSlider.fillAmount += Time.deltaTime / max;

		if (radialSlider.fillAmount >= 1) {
			GameControllerNew.instance.failPanelShow ();
			//hiding the panel
			this.gameObject.SetActive(false);
		}

	}
}
