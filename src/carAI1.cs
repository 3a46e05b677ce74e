using UnityEngine;
using System;


/// <summary>
/// Moves a traffic car sideways between three X positions when a forward ray hits something,
/// lighting the indicator on the side it moves toward.
/// </summary>
public class carAI1 : MonoBehaviour {

	public GameObject leftIndigator, rightIndigator;

	//for raycasting to detect obstacle
	RaycastHit hit;

	//flag to set rotation
	bool isCheckable;
	/// <summary>
	/// Static, so setting it false halts lane changes on every car at once.
	/// </summary>
	public static bool isRotateable = true;

	//to access transform values
	public Transform parentObj;

	//init speed
	int speed = 2;

	//to synchronize target and obstacle flag to move accordingly
	float targetPosition = 1.0f;

	//possible position of vehicle
	float[] roadPositionX = new float[3] {-3.3f, -2.15f, -1.0f};

	//to make more delay in vertical move of vehicle
	int speedDivider = 2;

	bool clearWay = true;

	//for effect 
	int flayerShowDistance = 60;

	//to make obstacle between car and respective vehicle
	bool isMoveable = true;

	//for move and stop of two cars which is on same lane at diratio
	bool isMove = true;


	/// <summary>
	/// Target starts at the current X, so the car stays put until a lane change picks a new one.
	/// </summary>
	void Start () {
		targetPosition = parentObj.position.x;

		speed = UnityEngine.Random.Range (5, 7);

		//init
		isMove = true;

	}

	void clearWayTrue(){
		clearWay = true;
		isCheckable = false;
	}

	void indicatorsFalse(){
		if (leftIndigator)
			leftIndigator.SetActive (false);
		if (rightIndigator)
			rightIndigator.SetActive (false);
	}

		
	// Update is called once per frame
	void Update () {
		//to move vehicle with respective speed either the player is slow or fast
		if (isMoveable) {
			if (!PowerUps.instance.getSlowTraficStatus ())
				speed = 10;
			else
				speed = 2;
		} else
			speed = 0;

		//  negative part
		if (Mathf.Round (targetPosition) != Mathf.Round (parentObj.position.x)) {
			// This only ever sets the flag; clearWayTrue clears it, so easing goes on after the
			// rounded values match.
			isCheckable = true;
		}


		if (isCheckable && isRotateable) {		//positive part
			if (targetPosition != parentObj.position.x && isMoveable) {		//rotation side ways
				// Eases a fixed fraction of the gap each frame: at 60 fps, 1/60 × 1.5 closes 2.5%
				// of it.
				parentObj.position = new Vector3 (Mathf.Lerp (parentObj.position.x, targetPosition, Time.deltaTime * 1.5f),
					parentObj.position.y, parentObj.position.z); 
			} else if (targetPosition == parentObj.position.x && isMoveable) {
				clearWayTrue ();
			}
		}

		//Obstacle Cheicking and chanign lanes each other
		Vector3 fwd = parentObj.TransformDirection (Vector3.forward);


		// Forward ray of 20 units; a new lane change is picked only once the last one's 5.5 s lock
		// has lifted and no Hurdle hold is active.
		if (Physics.Raycast (parentObj.position, fwd, out hit, 20) && clearWay && isRotateable && isMove) {

			//chekcing three possible position of cars 
			//1st lane
			if (Mathf.Round (parentObj.position.x) == Mathf.Round (roadPositionX [1])) {


				Vector3 rightTempVector = parentObj.TransformDirection (Vector3.right);


				//cheacking for other vehicle at right
				if (Physics.Raycast (parentObj.position, rightTempVector, 1)) {

					Vector3 leftTempVector = parentObj.TransformDirection (Vector3.left);

					//cheacking for other vehicle at left
					if (Physics.Raycast (parentObj.position, leftTempVector, 1)) {
						speedDivider = 10;
						isMoveable = false;
						Invoke ("isMoveableTrue", 4);

					} else {
						// Random.Range with ints excludes the upper bound, so this is always 2.
						speedDivider = UnityEngine.Random.Range (2, 3);
						targetPosition = roadPositionX [0];
						clearWay = false;
						if (GameObject.Find ("FemaleSkaterWithBoardCustom"))
							if (Vector3.Distance (GameObject.Find ("FemaleSkaterWithBoardCustom").transform.position, parentObj.transform.position) < flayerShowDistance)
								if (leftIndigator)
									leftIndigator.SetActive (true);
						// The indicator goes off after 2 s; the lane-change lock lifts after 5.5
						// s.
						Invoke ("clearWayTrue", 5.5f);
						Invoke ("indicatorsFalse", 2);

					}

				} else {
					speedDivider = UnityEngine.Random.Range (2, 3);
					targetPosition = roadPositionX [2];
					clearWay = false;
					if (GameObject.Find ("FemaleSkaterWithBoardCustom"))
						if (Vector3.Distance (GameObject.Find ("FemaleSkaterWithBoardCustom").transform.position, parentObj.transform.position) < flayerShowDistance)
							if (rightIndigator)
								rightIndigator.SetActive (true);
					Invoke ("clearWayTrue", 5.5f);
					Invoke ("indicatorsFalse", 2);

				}

			}
			//2nd lane
			else if (Mathf.Round (parentObj.position.x) == Mathf.Round (roadPositionX [0])) {
				Vector3 roadDir = parentObj.TransformDirection (Vector3.right);
				//cheacking for other vehicle at right

				if (Physics.Raycast (parentObj.position, roadDir, 1)) {
					speedDivider = 10;
					isMoveable = false;
					Invoke ("isMoveableTrue", 4); 

				} else {
					speedDivider = UnityEngine.Random.Range (2, 3);
					targetPosition = roadPositionX [1];
					clearWay = false;
					if (GameObject.Find ("FemaleSkaterWithBoardCustom"))
						if (Vector3.Distance (GameObject.Find ("FemaleSkaterWithBoardCustom").transform.position, parentObj.transform.position) < flayerShowDistance)
							if (rightIndigator)
								rightIndigator.SetActive (true);
					Invoke ("clearWayTrue", 5.5f);
					Invoke ("indicatorsFalse", 2);

				}

			}
			//3rd lane
			else if (Mathf.Round (parentObj.position.x) == Mathf.Round (roadPositionX [2])) {
				Vector3 roadDir = parentObj.TransformDirection (Vector3.left);
				//cheacking for other vehicle at left
				if (Physics.Raycast (parentObj.position, roadDir, out hit, 1)) {
					speedDivider = 10;
					isMoveable = false;
					Invoke ("isMoveableTrue", 4); 


				} else {
					speedDivider = UnityEngine.Random.Range (2, 3);
					targetPosition = roadPositionX [1];
					clearWay = false;
					if (GameObject.Find ("FemaleSkaterWithBoardCustom"))
						if (Vector3.Distance (GameObject.Find ("FemaleSkaterWithBoardCustom").transform.position, parentObj.transform.position) < flayerShowDistance)
							if (leftIndigator)
								leftIndigator.SetActive (true);
					Invoke ("clearWayTrue", 5.5f);
					Invoke ("indicatorsFalse", 2);

				}

			}
		} else
			speedDivider = UnityEngine.Random.Range (2, 3);


		if (GameObject.Find ("FemaleSkaterWithBoardCustom")) {
			// Cars more than 10 units behind the skater on Z are deactivated, not destroyed.
			if (GameObject.Find ("FemaleSkaterWithBoardCustom").transform.position.z-10 > parentObj.position.z) {
				destroySelf ();
			}
		}

	}

	/// <summary>
	/// A Hurdle trigger blocks lane changes for 3 s.
	/// </summary>
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag=="Hurdle") {
			isMove = false;
			Invoke ("ismovetrue", 3f);
		}
	}

	void ismovetrue(){
		isMove = true;	
	}
	// clear the obstacle
	void isMoveableTrue(){
		isMoveable = true;
	}

	void destroySelf(){
		gameObject.SetActive (false);
	}
}
