/*
 * Handles trigger and collision events for two objects that share this script, picked by the
 * object's name: destroyCollider and the skater. destroyCollider hides coins, power-ups and
 * traffic that reach it. When an obstacle reaches it, it also raises a static flag for that
 * obstacle for 2 s. The skater's trigger counts a jump or slide only while the matching flag is
 * clear. A fatal hit swaps the skater for a ragdoll, shows the death camera and opens the
 * skateboard panel. selectSkateBoardForContinue undoes that death state.
 */
using UnityEngine;
using UnityEngine.UI;

public class destroyCollision : MonoBehaviour {

	/// <summary>
	/// Awake sets this on every instance, so when both objects carry the script, whichever wakes
	/// last is the one stored.
	/// </summary>
	public static destroyCollision instance = null; 
	public GameObject player_Ragdoll, playerCam, deathCam, skateBoardPanel;
	private GameObject ragdol;

	private Transform presentPosition;
	private Vector3 startPosition;
	public bool isDead;

	private GameObject destroyingObj, otherObj, otherBigVehicle, otherHurdle;
	private bool isJumping, isSlide;

	/// <summary>
	/// These are static so flags raised by the destroyCollider instance can be seen by the skater's
	/// instance.
	/// </summary>
	private static bool isVlcTriggered, isSliderTriggered, isRoadBlocker2Triggered, isRoadBlocker1Triggered;


	void Awake () {
		instance = this;
	}

	void coinParentDestroy(){
		otherObj.SetActive (false);
	}
		
	void OnTriggerEnter (Collider other) {

		if (this.gameObject.name == "destroyCollider") {
			if (other.gameObject.name == "USD 1") {
				// Stores the coin's parent so that coinParentDestroy hides the whole group 1.5 s
				// later.
				otherObj = other.gameObject.transform.parent.gameObject;
				Invoke ("coinParentDestroy", 1.5f);
			} else if (other.gameObject.tag == "powerUps") {

				// These two power-ups are hidden directly; every other power-up has its parent
				// hidden.
				if (other.gameObject.name != "Skate_Life" && other.gameObject.name != "Power_Boost") {
					other.gameObject.transform.parent.gameObject.SetActive (false);
				} else {
					other.gameObject.SetActive (false);
				}
			} else if (other.gameObject.tag == "trafic") {

				// Traffic whose name contains Big is hidden 2 s later through hideCars. Other
				// traffic is hidden at once, unless its name contains VLCCube.
				if (other.gameObject.name.Contains ("Big")){
							otherBigVehicle = other.gameObject;

							Invoke ("hideCars", 2f);
				} else if (!other.gameObject.name.Contains ("VLCCube")) {
					
							other.gameObject.SetActive (false);
						
				}

			}


			// Each obstacle name raises its own static flag for 2 s; while the flag is set, the
			// skater's trigger ignores that obstacle.
			if (other.gameObject.name == "VLCCube") {
				isVlcTriggered = true;
				Invoke ("isVlcTriggeredFalse", 2f);
			}
			if (other.gameObject.name == "DownSliderCube") {
				isSliderTriggered = true;
				Invoke ("isSliderTriggeredFalse", 2f);
			}
			if (other.gameObject.name == "RoadBlocker2") {
				isRoadBlocker2Triggered = true;
				Invoke ("isRoadBlocker2TriggeredFalse", 2f);
			}
			if (other.gameObject.name == "RoadBlocker1") {
				isRoadBlocker1Triggered = true;
				Invoke ("isRoadBlocker1TriggeredFalse", 2f);
			}

		}


		// A jump or slide counts only if destroyCollider has not flagged that obstacle and the
		// matching 1 s cooldown flag is clear.
		if (this.gameObject.name == "FemaleSkaterWithBoardCustom") {

			if (other.gameObject.name == "VLCCube") {
				if (!isVlcTriggered && !isJumping) {
					isJumping = true;
					MissionsManager.noOfJumpsDone++;
					Invoke ("isJumpingFalse", 1f);
				}
			}
			if (other.gameObject.name == "DownSliderCube") {
				if (!isSliderTriggered && !isSlide) {
					isSlide = true;
					MissionsManager.noOfSlideDone++;
					Invoke ("isSlideFalse", 1f);
				}
			}
			if (other.gameObject.name == "RoadBlocker2") {
				if (!isRoadBlocker2Triggered && !isJumping) {
					isJumping = true;
					MissionsManager.noOfJumpsDone++;
					Invoke ("isJumpingFalse", 1f);
				}
			}
			if (other.gameObject.name == "RoadBlocker1") {
				if (!isRoadBlocker1Triggered && !isJumping) {
					isJumping = true;
					// RoadBlocker1 adds to the slide count but uses the jump cooldown flag.
					MissionsManager.noOfSlideDone++;
					Invoke ("isJumpingFalse", 1f);
				}
			}
		}


	}

	void OnCollisionEnter(Collision collision) {
		// Death is handled only on the skater, only while its BoxCollider is enabled and only
		// after a mission run has started.
		if (this.gameObject.name == "FemaleSkaterWithBoardCustom" && this.GetComponent<BoxCollider>().enabled && MissionsManager.isStartMission) {
			if (collision.gameObject.tag == "trafic" || collision.gameObject.tag == "Hurdle") {

				if (!isDead) {


					// During a boost the hit is ignored. With a shield, the shield's deactivation
					// coroutine runs and the skater does not die.
					if (!PowerUps.instance.getBoostStatus ()) {
						if (!PowerUps.instance.getShieldStatus ()) {
							isDead = true;

							// The death camera starts from the player camera's position.
							deathCam.transform.position = playerCam.transform.position;

							player_Ragdoll.transform.position = this.gameObject.transform.position;

							this.gameObject.SetActive (false);
							// The skater is deactivated first. The ragdoll is then spawned at its
							// position, turned 180 degrees relative to it, and the inactive skater
							// is moved to x = -2.15.
							ragdol = Instantiate (player_Ragdoll, transform.position, Quaternion.Euler (0, 180, 0) * transform.rotation);

							deathCam.SetActive (true);

							this.gameObject.transform.position = new Vector3 (-2.15f, transform.position.y, transform.position.z);

							GameControllerNew.instance.hideGamePlay ();
							// The skateboard panel opens after 1.5 s; its countdown shows the fail
							// panel unless a board is used first.
							Invoke ("showSkateBoardPanel", 1.5f);


							// Only a hurdle whose collider is named Cube records its parent, which
							// showSkateBoardPanel hides later.
							if (collision.gameObject.name == "Cube")
								otherHurdle = collision.gameObject.transform.parent.gameObject;

						} else {

							StartCoroutine (PowerUps.instance.ShieldDeactivateStart (0));

						}

					}


				}
			}
		}
	}

	void showSkateBoardPanel(){
		skateBoardPanel.SetActive (true);
		// Hides the hurdle recorded at death, if there is one, once the panel is shown.
		if (otherHurdle != null)
			otherHurdle.SetActive (false);
	}

	void showFailDialog(){
		// The isDead check makes the fail panel appear at most once per death.
		if (isDead) {
			isDead = false;
			GameControllerNew.instance.failPanelShow ();
			skateBoardPanel.SetActive (false);
		}
	}

	public void selectSkateBoardForContinue(){
		
		// Clears the death state, destroys the spawned ragdoll and hides the death camera and
		// panel; the skater itself is not reactivated here.
		isDead = false;
		Destroy(ragdol);
		deathCam.SetActive (false);
		skateBoardPanel.SetActive (false);
	}
		
	public Vector3 getPlayerPosition(){

		// Offsets the position by fixed amounts. Subtracting -2.15 adds 2.15, so x = -2.15 gives
		// 0; y loses 2.287 and z gains 0.09.
		return new Vector3 (this.transform.position.x - -2.15f, transform.position.y - 2.287f, transform.position.z - -0.09f);

	}

	public void ragdoll_Cam_hide(){
		// Looks up the ragdoll clone by name and destroys it if it exists.
		if(GameObject.Find("FemaleSkater01C(Clone)"))
			Destroy(GameObject.Find ("FemaleSkater01C(Clone)"));
		deathCam.SetActive (false);
	}

	void hideCars(){
		// Hides only the most recently recorded Big vehicle.
		otherBigVehicle.SetActive (false);
	}

	void isJumpingFalse(){
		isJumping = false;
	}

	void isSlideFalse(){
		isSlide = false;
	}

	void isVlcTriggeredFalse(){
		isVlcTriggered = false;
	}

	void isSliderTriggeredFalse(){

		isSliderTriggered = false;
	}

	void isRoadBlocker2TriggeredFalse(){
		isRoadBlocker2Triggered = false;
	}
	void isRoadBlocker1TriggeredFalse(){
		isRoadBlocker1Triggered = false;
	}
}
