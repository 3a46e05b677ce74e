/*
 * Makes a pickup react once when the skater enters its trigger. The pickup's own name picks which
 * PowerUps effect to activate, and then the pickup or its parent is hidden. Most pickups also
 * write a message to a shared text object and enable its Animator; the message is hidden again 5 s
 * later. The one-shot flag is cleared on each enable, so the pickup can fire again once it is
 * reactivated.
 */
using UnityEngine;
using UnityEngine.UI;

public class powerUpsTrigger : MonoBehaviour {

	public GameObject skateLifeObj, effectsCollectionText;

	/// <summary>
	/// Set on the first contact with the skater and cleared in OnEnable; it blocks repeated
	/// activation while the pickup stays enabled.
	/// </summary>
	bool isTrigger;

	void OnEnable(){
		isTrigger = false;
	}
		// Update is called once per frame
	void Update () {
	

	}

	void hideEffectMessage(){
		// Runs 5 s after a pickup. It hides the message and turns its Animator off, so the
		// Animator can run again from the next pickup.
		effectsCollectionText.SetActive (false);
		effectsCollectionText.GetComponent<Animator> ().enabled = false;
	}


	void OnTriggerEnter(Collider other) {



		// Only the collider named FemaleSkaterWithBoardCustom can trigger pickups.
		if (other.name == "FemaleSkaterWithBoardCustom" ) {
			if (!isTrigger) {

				
				isTrigger = true;

				// The effect depends on this object's name, so a pickup whose name matches none of
				// these branches does nothing except set isTrigger.
				if (this.gameObject.name == "Jump") {

					PowerUps.instance.JumpActivate ();
					this.gameObject.transform.parent.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "LONG JUMP COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					
				} else if (this.gameObject.name == "Coin_Double") {

					PowerUps.instance.DoubleCoinActivate ();
					this.gameObject.transform.parent.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "DOUBLE COIN COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					

				} else if (this.gameObject.name == "Skate_Life") {

					PowerUps.instance.SkateBoardCollect ();

					// Updates the life counter from PowerUps right after the skateboard is added.
					GameControllerNew.instance.lifeText.text = PowerUps.instance.NoOfSkateBoardAvailable ().ToString ();

					// The template is activated, cloned at the world origin, and the clone is
					// destroyed after 2 s; the template itself is left active.
					skateLifeObj.SetActive (true);
					GameObject skateLife = Instantiate (skateLifeObj, Vector3.zero, Quaternion.identity);
					Destroy (skateLife, 2.0f);

					// Skate_Life, Power_Boost and clock hide themselves, while the other pickups
					// hide their parent. This matches how destroyCollision handles the first two
					// names.
					this.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "LIFE COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					
				} else if (this.gameObject.name == "Power_Boost") {

					PowerUps.instance.BoostActivate ();

					this.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "POWER BOOST COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					
				} else if (this.gameObject.name == "Magnet") {

					PowerUps.instance.MagnetActivate ();

					this.gameObject.transform.parent.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "MAGNET COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					
				} else if (this.gameObject.name == "Shield") {

					PowerUps.instance.ShieldActivate ();

					this.gameObject.transform.parent.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "SHIELD COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					
				} else if (this.gameObject.name == "Trafic") {

					PowerUps.instance.SlowTraficActivate ();

					this.gameObject.transform.parent.gameObject.SetActive (false);

					effectsCollectionText.GetComponent<Text> ().text = "SLOW TRAFFIC COLLECTED";
					effectsCollectionText.SetActive (true);
					effectsCollectionText.GetComponent<Animator> ().enabled = true;

					Invoke ("hideEffectMessage", 5);
					


				} else if (this.gameObject.name == "Cam") {

					// Cam and clock turn on their effect without showing a message.
					PowerUps.instance.CameraChangeActivate ();

					this.gameObject.transform.parent.gameObject.SetActive (false);

				} else if (this.gameObject.name == "clock") {

					PowerUps.instance.ReduceSpeedActivate ();

					this.gameObject.SetActive (false);

				}
			}
		}

	}
}
