/*
 * Each time the object is enabled, fills the slider to its maximum and shows the skateboard count.
 * The slider then drains by one unit per second while the object is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class skateBoardUse : MonoBehaviour {

	public Text noOfSkate;

	void OnEnable(){
		GetComponent<Slider> ().value = GetComponent<Slider> ().maxValue;
		noOfSkate.text = "SkateBoard\n" + PowerUps.instance.NoOfSkateBoardAvailable ();
	}
			
	// Update is called once per frame
	void Update () {

		if (this.gameObject.activeSelf) {
			GetComponent<Slider> ().value -= Time.deltaTime;
		}

	}	

	
}
