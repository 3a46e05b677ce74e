/*
 * Keeps a road going by recycling two track segments per level group, and fills each recycled
 * segment with pooled cars, coins, hurdles and power-ups. When this object enters a segment-end
 * trigger, OnTriggerEnter moves that segment forward past its partner. It then copies randomly
 * chosen spawn-point positions onto inactive pool objects, with getUniqueIndex choosing the pool
 * slots. StartTimeVehicle deactivates the pools and fills the first stretch for
 * GameControllerNew.levelIndex. enableTrack puts every segment back at its start position and
 * activates the pair selected by the static trackIndex. Levels 0/4, 1/5, 2/6 and 3/7 share
 * segments; the higher level of each pair adds hurdles and a power-up sequence driven by the
 * counter index1.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour {


    /// <summary>
    /// Road segments in pairs (0,1), (2,3), (4,5), (6,7). "track 2 end" moves track[trackIndex] and
    /// "track 4 end" moves track[trackIndex + 1], so trackIndex must hold the even first index of a
    /// pair.
    /// </summary>
    public	GameObject[] track;
    /// <summary>
    /// Spawn-point groups whose positions are copied onto pooled objects. E1/E2 serve levels 0 and
    /// 4, E3/E4 levels 1 and 5, E5/E6 levels 2 and 6, and E7/E8 levels 3 and 7. The odd group
    /// mostly feeds the segment moved by "track 2 end" and the even group the one moved by "track 4
    /// end". Indexes come from Random.Range(0, Length), so every group read by a level needs at
    /// least one entry.
    /// </summary>
    public  GameObject[] E1_P1;
    public  GameObject[] E1_P2;
    public  GameObject[] E1_P3;
    public  GameObject[] E2_P1;
    public  GameObject[] E2_P2;
    public  GameObject[] E2_P3;
    public  GameObject[] E3_P1;
    public  GameObject[] E3_P2;
    public  GameObject[] E3_P3;
    public  GameObject[] E4_P1;
    public  GameObject[] E4_P2;
    public  GameObject[] E4_P3;
    public  GameObject[] E5_P1;
    public  GameObject[] E5_P2;
    public  GameObject[] E5_P3;
    public  GameObject[] E5_P4;
    public  GameObject[] E6_P1;
    public  GameObject[] E6_P2;
    public  GameObject[] E6_P3;
    public  GameObject[] E6_P4;
    public  GameObject[] E7_P1;
    public  GameObject[] E7_P2;
    public  GameObject[] E7_P3;
    public  GameObject[] E8_P1;
    public  GameObject[] E8_P2;
    public  GameObject[] E8_P3;


    /// <summary>
    /// Car pool. getUniqueIndex treats an array as this pool when its first element's name contains
    /// "Car_", and then draws only from the first maxCars slots.
    /// </summary>
    public 	GameObject[] Cars;
    /// <summary>
    /// Power-up objects are addressed by fixed index (1 to 6 are used here). Each is a single
    /// object that gets moved, so placing one again relocates it.
    /// </summary>
    public  GameObject[] powerUps;
    /// <summary>
    /// Hurdle objects are also single reused instances chosen by fixed index. Each placement moves
    /// the same object onto a spawn point's full position and activates it.
    /// </summary>
    public  GameObject[] hurdle_Jump;
    public  GameObject[] hurdle_Jump_RoadBlocker;
    public  GameObject[] hurdle_Slide;
    /// <summary>
    /// Coin paths are read in pairs of neighbouring points. The number in each name is the
    /// level-group segment it serves (2 for E1's segment, 4 for E2's, and so on).
    /// </summary>
    public  GameObject[] coinPath_2;
    public  GameObject[] coinPath_4;
    public  GameObject[] coinPath_6;
    public  GameObject[] coinPath_8;
    public  GameObject[] coinPath_10;
    public  GameObject[] coinPath_12;
    public  GameObject[] coinPath_14;
    public  GameObject[] coinPath_16;


	/// <summary>
	/// Static, so it keeps its value across scene objects and reloads. enableTrack folds 8, 10, 12
	/// and 14 back to 0, 2, 4 and 6 before using it.
	/// </summary>
	public static int trackIndex;

	/// <summary>
	/// Set in Awake. The last CameraMovement to wake is the one other code reaches through this
	/// reference.
	/// </summary>
	public static CameraMovement instance;

	/// <summary>
	/// enableTrack puts track[0] exactly here. The other segments get fixed z values instead.
	/// </summary>
	public Transform trackPosition;

	/// <summary>
	/// Coin pool. getUniqueIndex draws from slots 0 to Length-2 here and falls back to the last
	/// slot.
	/// </summary>
	public GameObject[] coinStraight;
	/// <summary>
	/// Lead-in pieces kept behind the even segments. enableTrack hides all of them and then shows
	/// only trackPrevious[trackIndex].
	/// </summary>
	public GameObject[] trackPrevious;
	
	/// <summary>
	/// Power-up sequence counter shared by StartTimeVehicle and both trigger ends. In the level 4
	/// group, "track 2 end" acts on even values and "track 4 end" on odd values. Starting at 0 and
	/// passing the ends alternately from track 2 end: pass 1 places powerUps[4] (0→1), the second
	/// track-4 pass places powerUps[5] (3→4), and the sixth track-2 pass places powerUps[1]
	/// (10→11). The other passes only step the counter; it stops moving at 14.
	/// </summary>
	public int index1;
    private int index2;
	/// <summary>
	/// Retry counter for getUniqueIndex. It is static and shared by every array that function
	/// serves, and StartTimeVehicle sets it to 0.
	/// </summary>
	private static int count;

    /// <summary>
    /// Holds the last value from getPowerUpsIndex. Because the field is static, every instance sees
    /// the same value.
    /// </summary>
    private static int powerUpsIndex =-1;
    public static int maxPowerUps = 2;
    /// <summary>
    /// getUniqueIndex draws car slots only from 0 to maxCars-1. With the default 5, a larger Cars
    /// array leaves its later cars unused by this class.
    /// </summary>
    public static int maxCars = 5;

    /// <summary>
    /// Reused by both raycasts in Update, so after a hit it holds the latest hit.
    /// </summary>
    private RaycastHit hit;

    /// <summary>
    /// Set only in Update, for level 2. It stays unchanged on frames where the ray hits nothing.
    /// </summary>
    public bool isJump = false;
    public bool isSlide = false;
    /// <summary>
    /// Origin of the forward ray that looks for tutorial hurdles. The ray follows this transform's
    /// own forward axis.
    /// </summary>
    public Transform objecthurdlescheck;


    /// <summary>
    /// Sets the static instance before any Start or Update runs on this object.
    /// </summary>
    void Awake (){
		instance = this;
	}

    /// <summary>
    /// Raises tutorial flags for the jump and slide hurdles while the matching PlayerPrefs key is
    /// not 1. Once that key is saved as 1, the level's check stops and its flag keeps its last
    /// value.
    /// </summary>
    void Update()
    {


        // Only in level 2. Physics.Raycast has no length limit here, so the 30-unit rule below is
        // what limits how far ahead the check reaches.
        if (GameControllerNew.levelIndex == 2 && PlayerPrefs.GetInt("demoJump") != 1 && Physics.Raycast(objecthurdlescheck.transform.position, objecthurdlescheck.transform.TransformDirection(Vector3.forward), out hit))
        {
            Debug.DrawLine(objecthurdlescheck.transform.position, hit.point);
            // The name must match exactly. The distance is measured to the hit object's pivot, not
            // to the hit point: a cube whose pivot is 25 units away sets the flag, and one at 31
            // clears it.
            if (hit.collider.gameObject.name == "VLCCube" && Vector3.Distance(hit.collider.gameObject.transform.position, objecthurdlescheck.transform.position) < 30)
            {
                isJump = true;
            }
            else
            {
                isJump = false;
            }
            
        }

        // Same check for level 3 with DownSliderCube and the demoSlide key. It writes isSlide and
        // leaves isJump as it was.
        if (GameControllerNew.levelIndex == 3 && PlayerPrefs.GetInt("demoSlide") != 1 && Physics.Raycast(objecthurdlescheck.transform.position, objecthurdlescheck.transform.TransformDirection(Vector3.forward), out hit))
        {
            Debug.DrawLine(objecthurdlescheck.transform.position, hit.point);
            if (hit.collider.gameObject.name == "DownSliderCube" && Vector3.Distance(hit.collider.gameObject.transform.position, objecthurdlescheck.transform.position) < 30)
            {
                isSlide = true;
            }
            else
            {
                isSlide = false;
            }
        }

    }
	/// <summary>
	/// Minimum distance from this object for a spawn point to be used, so objects are not placed
	/// right in view next to it. StartTimeVehicle lowers it for one car, to 10 or 20.
	/// </summary>
	private int enableDistance =50;

	/// <summary>
	/// Handles only the two segment-end trigger names, picked by exact name. Within each, the level
	/// group sets how far the segment moves and which spawn groups fill it.
	/// </summary>
	void OnTriggerEnter(Collider other){
		// Moves and refills the first segment of the pair, track[trackIndex], which the player has
		// just run off.
		if(other.name == "track 2 end"){
			if(GameControllerNew.levelIndex ==0 || GameControllerNew.levelIndex == 4){
				   // Levels 0/4 move the segment 230 along z, and also reset its x and y to 0,
				   // unlike the other groups.
				   track[trackIndex].transform.position = new Vector3(0,0,track[trackIndex].transform.position.z + 230);
				// One random spawn point per lane group, each drawn from the full length of its
				// array.
				var randomIndex1 = Random.Range(0,E1_P1.Length);
				var index2 = Random.Range(0,E1_P2.Length);
				var index3 = Random.Range(0,E1_P3.Length);
				
				// Each car uses a pool slot from getUniqueIndex. The car goes out only if the
				// spawn point is more than enableDistance from this object and that slot is
				// inactive; otherwise the lane stays empty this pass. The active check guards
				// against getUniqueIndex's fallback, which can return a slot that is still in use.
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E1_P1[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E1_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E1_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E1_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E1_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E1_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				// One coin per pair of path points: i steps by 2, and Random.Range(i, i+2) picks i
				// or i+1. With six points, coins land on one of 0/1, 2/3 and 4/5. The array needs
				// an even length, or the last draw can reach past its end. The coin is moved
				// without an active check.
				for(int i=0;i< coinPath_2.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);

					int index4 = Random.Range(i,i+2);
					
					if(Vector3.Distance (coinPath_2[index4].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_2[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}

				// Level 4 only. It adds one jump and one slide hurdle on random E1 points and
				// moves the counter through its even steps.
				if(GameControllerNew.levelIndex == 4){
					int index4_1 = Random.Range(0,E1_P1.Length);
					hurdle_Jump[1].transform.position = new Vector3(E1_P2[index4_1].transform.position.x,E1_P2[index4_1].transform.position.y,E1_P2[index4_1].transform.position.z);
					hurdle_Jump[1].SetActive(true);
					index4_1 = Random.Range(0,E1_P3.Length);
					hurdle_Slide[1].transform.position = new Vector3(E1_P3[index4_1].transform.position.x,E1_P3[index4_1].transform.position.y,E1_P3[index4_1].transform.position.z);
					hurdle_Slide[1].SetActive(true);
					// Only one action per pass: 0 places powerUps[4], 10 places powerUps[1], and
					// 2, 4, 6, 8 and 12 just step. Each branch raises the value to an odd number,
					// so no later check in this block also fires.
					if(index1 == 0){
						powerUps[4].transform.position = new Vector3(E1_P1[index4_1].transform.position.x,2.7f,E1_P1[index4_1].transform.position.z);
						powerUps[4].SetActive(true);
						index1++;
					}
					if(index1 == 10){
						powerUps[1].transform.position = new Vector3(E1_P2[index4_1].transform.position.x,2.7f,E1_P2[index4_1].transform.position.z);
						powerUps[1].SetActive(true);
						index1++;
					}
					if(index1 == 2 || index1==4 || index1 ==8 ||index1 == 12 || index1 == 6){
						index1++;
					}
				}

			}else if(GameControllerNew.levelIndex ==1 || GameControllerNew.levelIndex == 5){
				// 384.78 is twice the 192.39 gap between the z values enableTrack gives track[2]
				// and track[3] (133.45 and 325.84). The segment therefore jumps over its partner
				// and lands right after it.
				track[trackIndex].transform.position = new Vector3(track[trackIndex].transform.position.x,track[trackIndex].transform.position.y,track[trackIndex].transform.position.z + 384.78f);
				
				var randomIndex1 = Random.Range(0,E3_P1.Length);
				var index2 = Random.Range(0,E3_P2.Length);
				var index3 = Random.Range(0,E3_P3.Length);
				
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E3_P1[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E3_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E3_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E3_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E3_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E3_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				// Same pair-wise coin rule over coinPath_6.
				for(int i=0;i< coinPath_6.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index4 = Random.Range(i,i+2);					
					if(Vector3.Distance (coinPath_6[index4].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_6[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}

                int index4_1 = Random.Range(0, E3_P2.Length );
				// In level 1 only, the counter at 0 places powerUps[5] once, on a point in E3_P1.
				if(GameControllerNew.levelIndex ==1 && index1== 0){
					powerUps[5].transform.position = new Vector3(E3_P1[index4_1].transform.position.x,2.7f,E3_P1[index4_1].transform.position.z);
					powerUps[5].SetActive(true);
					index1++;
				}
				// Level 5 places three hurdles on random points in each E3 lane group. It places
				// powerUps[4] at count 2 and steps the counter on even values from 4 to 16.
				if(GameControllerNew.levelIndex==5){
					index4_1 = Random.Range(0,E3_P1.Length);
					hurdle_Slide[1].transform.position = new Vector3(E3_P1[index4_1].transform.position.x,E3_P1[index4_1].transform.position.y ,E3_P1[index4_1].transform.position.z);
					hurdle_Slide[1].SetActive(true);
					index4_1 = Random.Range(0,E3_P2.Length);
					hurdle_Jump[2].transform.position = new Vector3(E3_P2[index4_1].transform.position.x,E3_P2[index4_1].transform.position.y ,E3_P2[index4_1].transform.position.z);
					hurdle_Jump[2].SetActive(true);
					index4_1 = Random.Range(0,E3_P3.Length);
					
					hurdle_Slide[2].transform.position = new Vector3(E3_P3[index4_1].transform.position.x,E3_P3[index4_1].transform.position.y,E3_P3[index4_1].transform.position.z);
					hurdle_Slide[2].SetActive(true);
					
					if(index1 == 2){
						powerUps[4].transform.position = new Vector3(E3_P2[index4_1].transform.position.x,2.7f,E3_P2[index4_1].transform.position.z);
						powerUps[4].SetActive(true);
						index1++;
					}
					if(index1 == 6 || index1==4 || index1 == 10 ||index1==12 || index1== 8 ||index1 ==14 || index1==16){
						index1++;
					}
				}
			}else if(GameControllerNew.levelIndex ==2 || GameControllerNew.levelIndex == 6){
				// 342.16 is twice the 171.08 gap between track[4] and track[5] (113.62 and 284.7
				// in enableTrack), so the segment again jumps over its partner.
				track[trackIndex].transform.position = new Vector3(track[trackIndex].transform.position.x,track[trackIndex].transform.position.y,track[trackIndex].transform.position.z + 342.16f);
				
				var randomIndex1 = Random.Range(0,E5_P1.Length);
				var index2 = Random.Range(0,E5_P2.Length);
				var index3 = Random.Range(0,E5_P3.Length);
				// This group has a fourth lane, so four cars may be placed.
				var index4 = Random.Range(0,E5_P4.Length);
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E5_P1[randomIndex1].transform.position,transform.position) > enableDistance &&  !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E5_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E5_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E5_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E5_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E5_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E5_P4[index4].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E5_P4[index4].transform.position;
					Cars[carIndex].SetActive(true);
				}

				// Loops over coinPath_10's length. With i below 12 it reads coinPath_12, and from
				// 12 on it reads coinPath_10, so coinPath_12 must have an index 10 whenever
				// coinPath_10 has 11 or more entries.
				for(int i=0;i< coinPath_10.Length;i = i+2){
					if(i< 12){
						int pickupIndex = getUniqueIndex(coinStraight);
						// An int Random.Range excludes its upper bound, so this always yields i:
						// the even point of each pair.
						int index5 = Random.Range(i,i+1);					
						if(Vector3.Distance (coinPath_12[index5].transform.position,transform.position) > enableDistance){
							coinStraight[pickupIndex].transform.position = coinPath_12[index5].transform.position;
							coinStraight[pickupIndex].SetActive(true);
						}
					}else{
						int pickupIndex = getUniqueIndex(coinStraight);
						int index5 = Random.Range(i,i+1);					
						if(Vector3.Distance (coinPath_10[index5].transform.position,transform.position) > enableDistance){
							coinStraight[pickupIndex].transform.position = coinPath_10[index5].transform.position;
							coinStraight[pickupIndex].SetActive(true);
						}
					}
				}

                int index5_1 = Random.Range(0, E5_P2.Length);
				// Level 2 places powerUps[1] once when the counter is 0, and moves hurdle_Jump[0]
				// onto a random E5_P2 point on every pass.
				if(GameControllerNew.levelIndex == 2){
					if(index1 == 0){
						powerUps[1].transform.position = new Vector3(E5_P3[index5_1].transform.position.x,2.7f,E5_P3[index5_1].transform.position.z);
						powerUps[1].SetActive(true);
						index1++;
					}
                    index5_1 = Random.Range(0, E5_P2.Length);
                    hurdle_Jump[0].transform.position = new Vector3(E5_P2[index5_1].transform.position.x, E5_P2[index5_1].transform.position.y, E5_P2[index5_1].transform.position.z);
                    hurdle_Jump[0].SetActive(true);
				}
				// Level 6 uses a road-blocker jump hurdle and a slide hurdle. It places
				// powerUps[5] at count 2 and steps on even values 4 to 12.
				if(GameControllerNew.levelIndex == 6){

					index5_1 = Random.Range(0,E5_P1.Length);
					hurdle_Jump_RoadBlocker[2].transform.position = new Vector3(E5_P1[index5_1].transform.position.x,E5_P1[index5_1].transform.position.y ,E5_P1[index5_1].transform.position.z);
					hurdle_Jump_RoadBlocker[2].SetActive(true);
					index5_1 = Random.Range(0,E5_P3.Length);
					hurdle_Slide[2].transform.position = new Vector3(E5_P3[index5_1].transform.position.x,E5_P3[index5_1].transform.position.y,E5_P3[index5_1].transform.position.z);
					hurdle_Slide[2].SetActive(true);

					if(index1 == 2){
						powerUps[5].transform.position = new Vector3(E6_P1[index5_1].transform.position.x,2.7f,E6_P1[index5_1].transform.position.z);
						powerUps[5].SetActive(true);
						index1++;
					}
					if(index1 == 6 || index1==4 || index1 == 10 ||index1==12 || index1== 8){
						index1++;
					}
				}
				
			}else if(GameControllerNew.levelIndex ==3 ||GameControllerNew.levelIndex == 7){
				// 318.22 is twice the 159.11 gap between track[6] and track[7] (143.62 and
				// 302.73).
				track[trackIndex].transform.position = new Vector3(track[trackIndex].transform.position.x,track[trackIndex].transform.position.y,track[trackIndex].transform.position.z + 318.22f);
				
				var randomIndex1 = Random.Range(0,E7_P1.Length);
				var index2 = Random.Range(0,E7_P2.Length);
				var index3 = Random.Range(0,E7_P3.Length);
				
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E7_P1[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E7_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E7_P2[index2].transform.position,transform.position)  > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E7_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E7_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E7_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				for(int i=0;i< coinPath_14.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index4 = Random.Range(i,i+2);					
					if(Vector3.Distance (coinPath_14[index4].transform.position,transform.position)  > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_14[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
                // Both levels 3 and 7 move hurdle_Jump[0] and hurdle_Slide[0] onto this segment on
                // every pass.
                var index14_1 = Random.Range(0, E7_P2.Length);
                index14_1 = Random.Range(0, E7_P2.Length);
                hurdle_Jump[0].transform.position = new Vector3(E7_P2[index14_1].transform.position.x, E7_P2[index14_1].transform.position.y , E7_P2[index14_1].transform.position.z);
                hurdle_Jump[0].SetActive(true);

                index14_1 = Random.Range(0, E7_P3.Length);
                hurdle_Slide[0].transform.position = new Vector3(E7_P3[index14_1].transform.position.x, E7_P3[index14_1].transform.position.y, E7_P3[index14_1].transform.position.z);
                hurdle_Slide[0].SetActive(true);


                // Level 7 adds a road blocker and a second slide hurdle. It places powerUps[5] at
                // count 2 and steps on even values 4 to 12.
                if (GameControllerNew.levelIndex == 7)
                {
                    index14_1 = Random.Range(0, E7_P1.Length);
                    hurdle_Jump_RoadBlocker[2].transform.position = new Vector3(E7_P1[index14_1].transform.position.x, E7_P1[index14_1].transform.position.y, E7_P1[index14_1].transform.position.z);
                    hurdle_Jump_RoadBlocker[2].SetActive(true);
                    index14_1 = Random.Range(0, E7_P3.Length);
                    hurdle_Slide[2].transform.position = new Vector3(E7_P3[index14_1].transform.position.x, E7_P3[index14_1].transform.position.y, E7_P3[index14_1].transform.position.z);
                    hurdle_Slide[2].SetActive(true);

                    if (index1 == 2)
                    {
                        powerUps[5].transform.position = new Vector3(E7_P2[index14_1].transform.position.x, 2.7f, E7_P2[index14_1].transform.position.z);
                        powerUps[5].SetActive(true);
                        index1++;
                    }
                    if (index1 == 6 || index1 == 4 || index1 == 10 || index1 == 12 || index1== 8)
                    {
                        index1++;
                    }
                }
				
			}
			
		}
		// Moves and refills the second segment of the pair, track[trackIndex + 1]. It uses the
		// even-numbered spawn groups and mostly the odd counter values.
		if(other.name == "track 4 end"){
			if(GameControllerNew.levelIndex ==0 || GameControllerNew.levelIndex == 4){
					// Levels 0/4 move this segment 230 along z as well, and also reset its x and y
					// to 0.
					track[trackIndex+1].transform.position = new Vector3(0,0,track[trackIndex+1].transform.position.z + 230);

				
				var randomIndex1 = Random.Range(0,E2_P1.Length);
				var index2 = Random.Range(0,E2_P2.Length);
				var index3 = Random.Range(0,E2_P3.Length);
				
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E2_P1[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E2_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E2_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E2_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E2_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E2_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				for(int i=0;i< coinPath_4.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);
					// In this loop the range holds only i, so the even point of each coinPath_4
					// pair is always used.
					int index4 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_4[index4].transform.position,transform.position)> enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_4[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}

                var index4_1 = Random.Range(0, E2_P3.Length);
                // Level 4 moves hurdle_Jump[2] and hurdle_Slide[2] here, so this segment has its
                // own jump and slide hurdles.
                if (GameControllerNew.levelIndex == 4)
                {
                    index4_1 = Random.Range(0, E2_P2.Length);
                    hurdle_Jump[2].transform.position = new Vector3(E2_P2[index4_1].transform.position.x, E2_P2[index4_1].transform.position.y , E2_P2[index4_1].transform.position.z);
                    hurdle_Jump[2].SetActive(true);

                    index4_1 = Random.Range(0, E2_P3.Length);
                    hurdle_Slide[2].transform.position = new Vector3(E2_P3[index4_1].transform.position.x, E2_P3[index4_1].transform.position.y, E2_P3[index4_1].transform.position.z);
                    hurdle_Slide[2].SetActive(true);
                    // The step check runs before the check for 3. A value of 1 becomes 2 and
                    // stops, while 3 skips the step and places powerUps[5], ending at 4.
                    if (index1 == 1 || index1 ==11 || index1 == 5 || index1 ==9 || index1==7 || index1==13)
                    {
                        index1++;
                    }
                    if (index1 == 3)
                    {
                        powerUps[5].transform.position = new Vector3(E2_P1[index4_1].transform.position.x, 2.7f, E2_P1[index4_1].transform.position.z);
                        powerUps[5].SetActive(true);
                        index1++;
                    }
                }
				
			}else if(GameControllerNew.levelIndex ==1 || GameControllerNew.levelIndex == 5){
				// 384.78 along z, the same leap as the partner segment, keeps the two alternating.
				track[trackIndex+1].transform.position = new Vector3(track[trackIndex+1].transform.position.x,track[trackIndex +1].transform.position.y,track[trackIndex+1].transform.position.z + 384.78f);
				
				var randomIndex1 = Random.Range(0,E4_P1.Length);
				var index2 = Random.Range(0,E4_P2.Length);
				var index3 = Random.Range(0,E4_P3.Length);
				
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E4_P1[randomIndex1].transform.position,transform.position)> enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E4_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E4_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E4_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E4_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E4_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}



				// The even point of each coinPath_8 pair, as the range holds only i.
				for(int i=0;i< coinPath_8.Length;i = i+2){					
					int pickupIndex = getUniqueIndex(coinStraight);
					int index4 = Random.Range(i,i+1);					
					
					if(Vector3.Distance (coinPath_8[index4].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_8[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
				
				
				var index4_1 = Random.Range(0,E4_P3.Length);
				// Level 5: slide, jump and slide hurdles on E4 lanes 1 to 3. The step check runs
				// first, so at 5 this places powerUps[1] and at 7 powerUps[5]. The 5 and 7 checks
				// both run in one pass, but only one of them can match.
				if(GameControllerNew.levelIndex==5){

					index4_1 = Random.Range(0,E4_P1.Length);
					hurdle_Slide[0].transform.position = new Vector3(E4_P1[index4_1].transform.position.x,E4_P1[index4_1].transform.position.y ,E4_P1[index4_1].transform.position.z);
					hurdle_Slide[0].SetActive(true);
					index4_1 = Random.Range(0,E4_P2.Length);
					hurdle_Jump[1].transform.position = new Vector3(E4_P2[index4_1].transform.position.x,E4_P2[index4_1].transform.position.y ,E4_P2[index4_1].transform.position.z);
					hurdle_Jump[1].SetActive(true);
					index4_1 = Random.Range(0,E4_P3.Length);

					hurdle_Slide[3].transform.position = new Vector3(E4_P3[index4_1].transform.position.x,E4_P3[index4_1].transform.position.y,E4_P3[index4_1].transform.position.z);
					hurdle_Slide[3].SetActive(true);
					if(index1 ==1 || index1==3 || index1 ==15 || index1 ==9 || index1==11 ||index1 ==13){
						index1++;
					}
					if(index1 ==5){
						powerUps[1].transform.position = new Vector3(E4_P1[index4_1].transform.position.x,2.7f,E4_P1[index4_1].transform.position.z);
						powerUps[1].SetActive(true);
						index1++;
					}

					if(index1 ==7){
						powerUps[5].transform.position = new Vector3(E4_P2[index4_1].transform.position.x,2.7f,E4_P2[index4_1].transform.position.z);
						powerUps[5].SetActive(true);
						index1++;
					}
					
				}
				
			}else if(GameControllerNew.levelIndex ==2 || GameControllerNew.levelIndex == 6){
				// 342.16 along z, matching the partner segment's leap.
				track[trackIndex+1].transform.position = new Vector3(track[trackIndex+1].transform.position.x,track[trackIndex+1].transform.position.y,track[trackIndex+1].transform.position.z + 342.16f);
				
				var randomIndex1 = Random.Range(0,E6_P1.Length);
				var index2 = Random.Range(0,E6_P2.Length);
				var index3 = Random.Range(0,E6_P3.Length);
				var index4 = Random.Range(0,E6_P4.Length);
				// The fourth lane's car is placed only in level 6, further down, using index4
				// drawn here.
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P1[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				// The even point of each coinPath_12 pair.
				for(int i=0;i< coinPath_12.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index5 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_12[index5].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_12[index5].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
				
				
				var index5_1 = Random.Range(0,E6_P3.Length);

				// Level 2 adds only hurdle_Jump[1] on this segment.
				if(GameControllerNew.levelIndex ==2){
					index5_1 = Random.Range(0,E6_P2.Length);
					hurdle_Jump[1].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,E6_P2[index5_1].transform.position.y ,E6_P2[index5_1].transform.position.z);
					hurdle_Jump[1].SetActive(true);
				}

				// Level 6 places a slide hurdle, a road blocker and a second slide hurdle, then
				// the fourth-lane car.
				if(GameControllerNew.levelIndex == 6){
					index5_1 = Random.Range(0,E6_P1.Length);
					hurdle_Slide[0].transform.position = new Vector3(E6_P1[index5_1].transform.position.x,E6_P1[index5_1].transform.position.y ,E6_P1[index5_1].transform.position.z);
					hurdle_Slide[0].SetActive(true);
					
					index5_1 = Random.Range(0,E6_P2.Length);
					hurdle_Jump_RoadBlocker[1].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,E6_P2[index5_1].transform.position.y  ,E6_P2[index5_1].transform.position.z);
					hurdle_Jump_RoadBlocker[1].SetActive(true);
					
					
					index5_1 = Random.Range(0,E6_P3.Length);
					hurdle_Slide[3].transform.position = new Vector3(E6_P3[index5_1].transform.position.x,E6_P3[index5_1].transform.position.y ,E6_P3[index5_1].transform.position.z);
					hurdle_Slide[3].SetActive(true);


					carIndex = getUniqueIndex(Cars);
					if(Vector3.Distance (E6_P4[index4].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
						Cars[carIndex].transform.position = E6_P4[index4].transform.position;
						Cars[carIndex].SetActive(true);
					}


					// The step runs before the placement checks, and the checks run top to bottom
					// on the updated value. At 5 it places powerUps[2] and ends at 6; at 13 it
					// places powerUps[5] and ends at 14.
					if(index1 == 1 || index1 == 3 || index1 == 9 || index1 == 17){
						index1++;
					}
					if(index1 == 5){
						
						powerUps[2].transform.position = new Vector3(E6_P1[index5_1].transform.position.x,2.7f,E6_P1[index5_1].transform.position.z);
						powerUps[2].SetActive(true);
						index1++;
					}
					if(index1 == 7){
						powerUps[3].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,2.7f,E6_P2[index5_1].transform.position.z);
						powerUps[3].SetActive(true);
						index1++;
					}
					if(index1 == 9){
						powerUps[4].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,2.7f,E6_P2[index5_1].transform.position.z);
						powerUps[4].SetActive(true);
						index1++;
					}
					if(index1 == 11){
						powerUps[2].transform.position = new Vector3(E6_P3[index5_1].transform.position.x,2.7f,E6_P3[index5_1].transform.position.z);
						powerUps[2].SetActive(true);
						index1++;
					}
					if(index1 == 13){
						
						powerUps[5].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,2.7f,E6_P2[index5_1].transform.position.z);
						powerUps[5].SetActive(true);
						index1++;
					}
					if(index1 == 15){
						powerUps[1].transform.position = new Vector3(E6_P2[index5_1].transform.position.x,2.7f,E6_P2[index5_1].transform.position.z);
						powerUps[1].SetActive(true);
						index1++;
					}
				}
				
			}else if(GameControllerNew.levelIndex ==3 || GameControllerNew.levelIndex == 7){
				// 318.22 along z, matching the partner segment's leap.
				track[trackIndex+1].transform.position = new Vector3(track[trackIndex+1].transform.position.x,track[trackIndex+1].transform.position.y,track[trackIndex+1].transform.position.z + 318.22f);
				
				var randomIndex1 = Random.Range(0,E8_P1.Length);
				var index2 = Random.Range(0,E8_P2.Length);
				var index3 = Random.Range(0,E8_P3.Length);
				
				int carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E8_P1[randomIndex1].transform.position,transform.position)  > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E8_P1[randomIndex1].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E8_P2[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E8_P2[index2].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E8_P3[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E8_P3[index3].transform.position;
					Cars[carIndex].SetActive(true);
				}

				// The even point of each coinPath_16 pair.
				for(int i=0;i< coinPath_16.Length;i = i+2){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index4 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_16[index4].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_16[index4].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
				var index16_1 = Random.Range(0,E8_P3.Length);
				// In both levels 3 and 7, a counter of 1 places powerUps[1] on a random E8_P3
				// point.
				if(index1 == 1){
					powerUps[1].transform.position = new Vector3(E8_P3[index16_1].transform.position.x,2.7f,E8_P3[index16_1].transform.position.z);
					powerUps[1].SetActive(true);
					index1++;
				}
				// hurdle_Jump[1] and hurdle_Slide[1] come to this segment in both levels 3 and 7.
				index16_1 = Random.Range(0,E8_P2.Length);
				
				hurdle_Jump[1].transform.position = new Vector3(E8_P2[index16_1].transform.position.x,E8_P2[index16_1].transform.position.y ,E8_P2[index16_1].transform.position.z);
				hurdle_Jump[1].SetActive(true);

				index16_1 = Random.Range(0,E8_P3.Length);
				hurdle_Slide[1].transform.position = new Vector3(E8_P3[index16_1].transform.position.x,E8_P3[index16_1].transform.position.y ,E8_P3[index16_1].transform.position.z);
				hurdle_Slide[1].SetActive(true);
				// Level 7 adds slide, jump and slide hurdles on the three E8 lanes and runs the
				// same odd-value sequence as level 6.
				if(GameControllerNew.levelIndex == 7){
					index16_1 = Random.Range(0,E8_P1.Length);
					hurdle_Slide[0].transform.position = new Vector3(E8_P1[index16_1].transform.position.x,E8_P1[index16_1].transform.position.y,E8_P1[index16_1].transform.position.z);
					hurdle_Slide[0].SetActive(true);
					
					index16_1 = Random.Range(0,E8_P2.Length);
					hurdle_Jump[2].transform.position = new Vector3(E8_P2[index16_1].transform.position.x,E8_P2[index16_1].transform.position.y ,E8_P2[index16_1].transform.position.z);
					hurdle_Jump[2].SetActive(true);
					index16_1 = Random.Range(0,E8_P3.Length);
					
					hurdle_Slide[3].transform.position = new Vector3(E8_P3[index16_1].transform.position.x,E8_P3[index16_1].transform.position.y,E8_P3[index16_1].transform.position.z);
					hurdle_Slide[3].SetActive(true);
					
					// The same order as level 6: step on 1, 3, 9 and 17 first, then place a
					// power-up for 5, 7, 11, 13 or 15 and move one step on.
					if(index1 == 1 || index1 == 3 || index1 == 9 || index1 == 17){
						index1++;
					}
					if(index1 == 5){
						
						powerUps[2].transform.position = new Vector3(E8_P1[index16_1].transform.position.x,2.7f,E8_P1[index16_1].transform.position.z);
						powerUps[2].SetActive(true);
						index1++;
					}
					if(index1 == 7){
						powerUps[3].transform.position = new Vector3(E8_P2[index16_1].transform.position.x,2.7f,E8_P2[index16_1].transform.position.z);
						powerUps[3].SetActive(true);
						index1++;
					}
					if(index1 == 9){
						powerUps[4].transform.position = new Vector3(E8_P2[index16_1].transform.position.x,2.7f,E8_P2[index16_1].transform.position.z);
						powerUps[4].SetActive(true);
						index1++;
					}
					if(index1 == 11){
						powerUps[2].transform.position = new Vector3(E8_P3[index16_1].transform.position.x,2.7f,E8_P3[index16_1].transform.position.z);
						powerUps[2].SetActive(true);
						index1++;
					}
					if(index1 == 13){
						
						powerUps[5].transform.position = new Vector3(E8_P2[index16_1].transform.position.x,2.7f,E8_P2[index16_1].transform.position.z);
						powerUps[5].SetActive(true);
						index1++;
					}
					if(index1 == 15){
						powerUps[1].transform.position = new Vector3(E6_P2[index16_1].transform.position.x,2.7f,E6_P2[index16_1].transform.position.z);
						powerUps[1].SetActive(true);
						index1++;
					}
				}
				
			}
			
		}
	}
	
	
	/// <summary>
	/// Fills the stretch ahead at the start of a run. It first deactivates every car, power-up,
	/// coin and jump and slide hurdle, so all pool slots are free. Then it places objects on both
	/// segments of the current level group.
	/// </summary>
	public void StartTimeVehicle () {
		for(int i=0;i< Cars.Length; i++){
			Cars[i].SetActive(false);
		}
		for(int i=0;i< powerUps.Length; i++){
			powerUps[i].SetActive(false);
		}
		for(int i=0;i< coinStraight.Length; i++){
			coinStraight[i].SetActive(false);
		}
		for(int i=0;i< hurdle_Jump.Length; i++){
			hurdle_Jump[i].SetActive(false);
		}
		for(int i=0;i< hurdle_Slide.Length; i++){
			hurdle_Slide[i].SetActive(false);
		}

		// Clears the shared retry counter so the first getUniqueIndex call gets its full 100
		// retries.
		count = 0;


		if(GameControllerNew.levelIndex == 0 || GameControllerNew.levelIndex == 4){
			// This index1 is a local spawn index that hides the field. In the 0/4 branch the
			// power-up counter is neither read nor changed.
			var index1 = Random.Range(0,E1_P2.Length);
			var index2 = Random.Range(0,E1_P3.Length);
			var index3 = Random.Range(0,E2_P1.Length);
			var index4 = Random.Range(0,E2_P2.Length);

			int carIndex = getUniqueIndex(Cars);
			// Lowers the distance rule to 50 - 40 = 10 for this first car, so a spawn point as
			// close as 11 units still gets one.
			if(Vector3.Distance (E1_P2[index1].transform.position,transform.position) > enableDistance - 40 && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E1_P2[index1].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E1_P3[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E1_P3[index2].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E2_P1[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E2_P1[index3].transform.position;
				Cars[carIndex].SetActive(true);
			}


			// Level 4 adds a car on E2_P2 and puts hurdle_Jump[0] and hurdle_Slide[0] on the
			// second segment.
			if(GameControllerNew.levelIndex ==4){
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E2_P2[index4].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E2_P2[index4].transform.position;
					Cars[carIndex].SetActive(true);
				}


                index4 = Random.Range(0, E2_P2.Length);
				hurdle_Jump[0].transform.position = new Vector3(E2_P2[index4].transform.position.x, E2_P2[index4].transform.position.y , E2_P2[index4].transform.position.z);
                hurdle_Jump[0].SetActive(true);

                index4 = Random.Range(0, E2_P3.Length);
                hurdle_Slide[0].transform.position = new Vector3(E2_P3[index4].transform.position.x, E2_P3[index4].transform.position.y , E2_P3[index4].transform.position.z);
                hurdle_Slide[0].SetActive(true);
            }
		}else if(GameControllerNew.levelIndex == 1 || GameControllerNew.levelIndex == 5){
			// Cars go on all three E3 lanes. Level 5 also fills two E4 lanes below.
			var randomIndex1 = Random.Range(0,E3_P1.Length);
			var index2 = Random.Range(0,E3_P2.Length);
			var index3 = Random.Range(0,E3_P3.Length);
			
			var index4 = Random.Range(0,E4_P1.Length);
			var index5 = Random.Range(0,E4_P2.Length);
			
			int carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E3_P1[randomIndex1].transform.position,transform.position) > enableDistance &&  !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E3_P1[randomIndex1].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E3_P2[index2].transform.position,transform.position) >  enableDistance  && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E3_P2[index2].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E3_P3[index3].transform.position,transform.position) > enableDistance  && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E3_P3[index3].transform.position;
				Cars[carIndex].SetActive(true);
			}



			// Loops over coinPath_6's length. It reads coinPath_8 while i is below 12 and
			// coinPath_6 after that, always at the even index i.
			for(int i=0;i< coinPath_6.Length;i = i+2){
				if(i< 12){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index6 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_8[index6].transform.position,transform.position) > enableDistance ){
						coinStraight[pickupIndex].transform.position = coinPath_8[index6].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}else{
					int pickupIndex = getUniqueIndex(coinStraight);
					int index6 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_6[index6].transform.position,transform.position)> enableDistance ){
						coinStraight[pickupIndex].transform.position = coinPath_6[index6].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
			}
			
			
			
			// Level 5 adds two E4 cars and three hurdles. If the counter is 0, it places
			// powerUps[2] and sets the counter to 1, which the "track 4 end" level 5 branch then
			// steps from.
			if(GameControllerNew.levelIndex==5){
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E4_P1[index4].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E4_P1[index4].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E4_P2[index5].transform.position,transform.position) >enableDistance  && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E4_P2[index5].transform.position;
					Cars[carIndex].SetActive(true);
				}
				
				index4 = Random.Range(0,E4_P1.Length);
				hurdle_Jump[0].transform.position = new Vector3(E4_P1[index4].transform.position.x,E4_P1[index4].transform.position.y ,E4_P1[index4].transform.position.z);
				hurdle_Jump[0].SetActive(true);
				index4 = Random.Range(0,E4_P2.Length);
				hurdle_Jump[1].transform.position = new Vector3(E4_P2[index4].transform.position.x,E4_P2[index4].transform.position.y ,E4_P2[index4].transform.position.z);
				hurdle_Jump[1].SetActive(true);
				index4 = Random.Range(0,E4_P3.Length);
				
				hurdle_Slide[1].transform.position = new Vector3(E4_P3[index4].transform.position.x,E4_P3[index4].transform.position.y,E4_P3[index4].transform.position.z);
				hurdle_Slide[1].SetActive(true);
				
				if(index1 ==0){
					powerUps[2].transform.position = new Vector3(E4_P1[index4].transform.position.x,2.7f,E4_P1[index4].transform.position.z);
					powerUps[2].SetActive(true);
					index1++;
				}
			}
		}else if(GameControllerNew.levelIndex == 2 || GameControllerNew.levelIndex == 6){
			// Draws one point per E5 lane and one per E6 lane. The E6 draws are used only by level
			// 6.
			var randomIndex1 = Random.Range(0,E5_P1.Length);
			var index2 = Random.Range(0,E5_P2.Length);
			var index3 = Random.Range(0,E5_P3.Length);
			var index4 = Random.Range(0,E5_P4.Length);


			var index5 = Random.Range(0,E6_P1.Length);
			var index6 = Random.Range(0,E6_P2.Length);
			var index7 = Random.Range(0,E6_P3.Length);
			int carIndex = getUniqueIndex(Cars);
			// The first car uses 50 - 30 = 20 as its minimum distance.
			if(Vector3.Distance (E5_P1[randomIndex1].transform.position,transform.position) >enableDistance -30  && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E5_P1[randomIndex1].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E5_P2[index2].transform.position,transform.position) > enableDistance  && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E5_P2[index2].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E5_P3[index3].transform.position,transform.position) > enableDistance  && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E5_P3[index3].transform.position;
				Cars[carIndex].SetActive(true); 
			}


			// The same coinPath_12/coinPath_10 split as the trigger pass for this group.
			for(int i=0;i< coinPath_10.Length;i = i+2){
				if(i< 12){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index8 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_12[index8].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_12[index8].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}else{
					int pickupIndex = getUniqueIndex(coinStraight);
					int index8 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_10[index8].transform.position,transform.position) > enableDistance){
						coinStraight[pickupIndex].transform.position = coinPath_10[index8].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
			}
			
			
			
			// Level 2 puts hurdle_Jump[2] on a random E6_P1 point.
			if(GameControllerNew.levelIndex ==2){
				index4 = Random.Range(0,E6_P1.Length);
				hurdle_Jump[2].transform.position = new Vector3(E6_P1[index4].transform.position.x,E6_P1[index4].transform.position.y ,E6_P1[index4].transform.position.z);
				hurdle_Jump[2].SetActive(true);
			}

			// Level 6 places three more cars on the E6 lanes, two road blockers and two slide
			// hurdles. At a counter of 0 it places powerUps[6].
			if(GameControllerNew.levelIndex == 6){

				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P1[index5].transform.position,transform.position) > enableDistance  && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P1[index5].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P2[index6].transform.position,transform.position)> enableDistance  && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P2[index6].transform.position;
					Cars[carIndex].SetActive(true);
				}
				carIndex = getUniqueIndex(Cars);
				if(Vector3.Distance (E6_P3[index7].transform.position,transform.position)> enableDistance  && !Cars[carIndex].activeInHierarchy){
					Cars[carIndex].transform.position = E6_P3[index7].transform.position;
					Cars[carIndex].SetActive(true);
				}


				var index8_1 = Random.Range(0,E5_P2.Length);
				hurdle_Jump_RoadBlocker[2].transform.position = new Vector3(E5_P2[index8_1].transform.position.x,E5_P2[index8_1].transform.position.y,E5_P2[index8_1].transform.position.z);
				hurdle_Jump_RoadBlocker[2].SetActive(true);
				index8_1 = Random.Range(0,E5_P3.Length);

				hurdle_Slide[0].transform.position = new Vector3(E5_P3[index8_1].transform.position.x,E5_P3[index8_1].transform.position.y ,E5_P3[index8_1].transform.position.z);
				hurdle_Slide[0].SetActive(true );


				
				index8_1 = Random.Range(0,E6_P1.Length);
				hurdle_Jump_RoadBlocker[0].transform.position = new Vector3(E6_P1[index8_1].transform.position.x,E6_P1[index8_1].transform.position.y  ,E6_P1[index8_1].transform.position.z);
				hurdle_Jump_RoadBlocker[0].SetActive(true);
				index8_1 = Random.Range(0,E6_P2.Length);
				hurdle_Jump_RoadBlocker[1].transform.position = new Vector3(E6_P2[index8_1].transform.position.x,E6_P2[index8_1].transform.position.y  ,E6_P2[index8_1].transform.position.z);
				hurdle_Jump_RoadBlocker[1].SetActive(true);
				index8_1 = Random.Range(0,E6_P3.Length);
				hurdle_Slide[1].transform.position = new Vector3(E6_P3[index8_1].transform.position.x,E6_P3[index8_1].transform.position.y ,E6_P3[index8_1].transform.position.z);
				hurdle_Slide[1].SetActive(true);
				
				if(index1 == 0){
					powerUps[6].transform.position = new Vector3(E6_P1[index8_1].transform.position.x,2.7f,E6_P1[index8_1].transform.position.z);
					powerUps[6].SetActive(true);
					index1++;
				}
			}
		}else if(GameControllerNew.levelIndex == 3 || GameControllerNew.levelIndex == 7){
			// Places one car on E7_P2 and three on the E8 lanes. This is up to four cars, inside
			// the default cap of five.
			var randomIndex1 = Random.Range(0,E7_P2.Length);
			var index2 = Random.Range(0,E8_P1.Length);
			var index3 = Random.Range(0,E8_P2.Length);
			var index4 = Random.Range(0,E8_P3.Length);
			int carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E7_P2[randomIndex1].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E7_P2[randomIndex1].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E8_P1[index2].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E8_P1[index2].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E8_P2[index3].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E8_P2[index3].transform.position;
				Cars[carIndex].SetActive(true);
			}
			carIndex = getUniqueIndex(Cars);
			if(Vector3.Distance (E8_P3[index4].transform.position,transform.position) > enableDistance && !Cars[carIndex].activeInHierarchy){
				Cars[carIndex].transform.position = E8_P3[index4].transform.position;
				Cars[carIndex].SetActive(true);
			}


			var index5 = Random.Range(0,E8_P3.Length);
			// At a counter of 0, places powerUps[5] and moves the counter to 1, the value "track 4
			// end" for this group looks for next.
			if(index1 == 0){
				powerUps[5].transform.position = new Vector3(E8_P3[index5].transform.position.x,2.7f,E8_P3[index5].transform.position.z);
				powerUps[5].SetActive(true);
				index1++;
			}

			index5 = Random.Range(0,E7_P3.Length);
			hurdle_Slide[2].transform.position = new Vector3(E7_P3[index5].transform.position.x,E7_P3[index5].transform.position.y ,E7_P3[index5].transform.position.z);
			hurdle_Slide[2].SetActive(true);

			index5 = Random.Range(0,E8_P2.Length);
			hurdle_Jump[2].transform.position = new Vector3(E8_P2[index5].transform.position.x,E8_P2[index5].transform.position.y ,E8_P2[index5].transform.position.z);
			hurdle_Jump[2].SetActive(true);
			index5 = Random.Range(0,E8_P3.Length);
			hurdle_Slide[1].transform.position = new Vector3(E8_P3[index5].transform.position.x,E8_P3[index5].transform.position.y ,E8_P3[index5].transform.position.z);
			hurdle_Slide[1].SetActive(true);

			// Reads coinPath_16 while i is below 12 and coinPath_14 after that, always at the even
			// index i.
			for(int i=0;i< coinPath_16.Length;i = i+2){
				if(i< 12){
					int pickupIndex = getUniqueIndex(coinStraight);
					int index6 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_16[index6].transform.position,transform.position)  > enableDistance  ){
						coinStraight[pickupIndex].transform.position = coinPath_16[index6].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}else{
					int pickupIndex = getUniqueIndex(coinStraight);
					int index6 = Random.Range(i,i+1);					
					if(Vector3.Distance (coinPath_14[index6].transform.position,transform.position)> enableDistance  ){
						coinStraight[pickupIndex].transform.position = coinPath_14[index6].transform.position;
						coinStraight[pickupIndex].SetActive(true);
					}
				}
			}


			

			
		}
		
	}
	
	
	/// <summary>
	/// Returns every segment to its start z value. The gaps between the partners in each pair are
	/// what the trigger leaps are twice of. It then shows only the selected pair and its lead-in
	/// piece. It assumes track has 8 entries and trackPrevious has an entry at each even index.
	/// </summary>
	public void enableTrack(){
		for(int i=0;i< track.Length; i++){
			// Every segment is hidden first, so only the pair enabled at the end stays visible.
			track[i].SetActive(false);
			// Segment 0 follows trackPosition, and its lead-in sits 115.24 behind it. For a
			// trackPosition z of 0, the lead-in goes to -115.24.
			if(i ==0){
				track[i].transform.position = trackPosition.position;
				trackPrevious[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,track[i].transform.position.z - 115.24f);
				trackPrevious[i].SetActive(false);
			}
			if(i ==1){
				// Only the z value is reset, to 115.24, keeping x and y.
				if(track[i].transform.position.z != 115.24 ){
					track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,115.24f);
				}
			}
			// Each even segment's lead-in goes to a fixed z (here -58.9) and is hidden. Only the
			// one at trackIndex is shown again below.
			if(i == 2){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,133.45f);
				trackPrevious[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,-58.9f);
				trackPrevious[i].SetActive(false);
			}
			if(i == 3){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,325.84f);
			}
			if(i ==4){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,113.62f);
				trackPrevious[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,-57.5f);
				trackPrevious[i].SetActive(false);
			}
			if(i ==5){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,284.7f);
				
			}
			if(i == 6){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,143.62f);
				trackPrevious[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,-15.48f);
				trackPrevious[i].SetActive(false);
			}
			if(i ==7){
				track[i].transform.position = new Vector3(track[i].transform.position.x,track[i].transform.position.y,302.73f);
				
			}
		}
		// Folds indexes 8, 10, 12 and 14 onto 0, 2, 4 and 6, the same pairs the shared level
		// groups use. Any other value from 8 upward is left as it is and would index past the
		// array.
		if(trackIndex == 8){
			trackIndex = 0;
		}
		if(trackIndex == 10){
			trackIndex = 2;
		}
		if(trackIndex == 12){
			trackIndex = 4;
		}
		if(trackIndex == 14){
			trackIndex = 6;
		}

		// trackIndex + 1 must also exist, which holds for the even values 0 to 6.
		trackPrevious[trackIndex].SetActive(true);
		track[trackIndex].SetActive(true);
		track[trackIndex+1].SetActive(true);

	}
   
    /// <summary>
    /// Returns 0 to maxPowerUps - 1, since int Random.Range excludes the maximum; with the default
    /// 2 that is 0 or 1. The result is also stored in the static field.
    /// </summary>
    private int getPowerUpsIndex(){
        powerUpsIndex = Random.Range(0, maxPowerUps);
        return powerUpsIndex;
    }



    private int maxForUnique;
    /// <summary>
    /// Returns a pool slot that is inactive when one is found. It draws random slots and retries
    /// recursively while the drawn slot is active, up to the shared limit of 100 retries in count.
    /// It then scans the slots in order, and finally returns maxForUnique itself, which may be
    /// active. That is why the car callers check activeInHierarchy again. After a successful scan,
    /// count stays at 100, so later calls skip the random retries until count is reset.
    /// </summary>
    private int getUniqueIndex(GameObject[] arr)
    {
        // Detects the car pool from the first element's name. The array must not be empty, or this
        // indexing fails.
        if (arr[0].gameObject.name.Contains("Car_"))
        {
            maxForUnique = maxCars;
        }
        else
        {
            // For other pools the draw covers 0 to Length-2. With 20 coins it draws 0 to 18, and
            // 19 is only the final fallback.
            maxForUnique = arr.Length- 1;
        }

        // Random.Range excludes maxForUnique. With maxCars 5, the car slots drawn are 0 to 4.
        int Index1 = Random.Range(0, maxForUnique);
        if (arr[Index1].activeInHierarchy)
        {
            // count is shared across calls and arrays. Retries left over from one lookup reduce
            // the retries of the next until a successful random draw sets it back to 0.
            if (count < 100)
            {
                count++;
                return getUniqueIndex(arr);
            }
            else
            {
                // Scans the same range the random draw uses. For cars with all of slots 0 to 4
                // active, nothing is found and the code falls through.
                for (int i = 0; i < maxForUnique; i++)
                {
                    if (!arr[i].activeInHierarchy)
                    {
                        return i;
                    }
                }
            }
        }
        else
        {
            // A free slot found by random draw resets the retry budget for the next call.
            count= 0;
            return Index1;
        }

        // No free slot in range: returns the bound. For cars that is slot 5, and for coins it is
        // the last slot, whatever its state.
        count = 0;
        return maxForUnique;

    }
   
	
}
