/*
 * Moves the skater forward every physics step at force, or at BoosterForce while the boost
 * power-up is on. Single-finger swipes become lane changes, jumps and slides. Swipes set
 * targetPosition among three lanes and set targetHeight, and Update lerps the transform toward
 * both each frame. Anim maps numeric codes to clips and shifts the box collider's centre, so jumps
 * and slides change what can be hit. After five seconds without a swipe, an idle trick plays.
 */
using UnityEngine;
using System;

public class Control : MonoBehaviour {
	public AudioSource JumpSound;
	/// <summary>
	/// A swipe needs more than 20 pixels of travel within 0.9 seconds of the touch starting.
	/// </summary>
	Vector2 fingerStartPos = Vector2.zero;
	float fingerStartTime = 0.0f;
	bool isSwipe = false;
	float minSwipeDist = 20.0f;
	float maxSwipeTime = 0.9f;
	public static float force;
	private int count=0;
	/// <summary>
	/// Set by two touch ends that arrive before the 0.3-second TouchReset clears count, and cleared
	/// one second later.
	/// </summary>
	private static bool DoubleTap=false;
	private Vector3 InitialPosition;
	private static int distance;
	public float BoosterForce;
	private Vector2 swipeType;
	/// <summary>
	/// Lane index: 0 is x -3.45, 1 is x -2.15, 2 is x -0.9.
	/// </summary>
	private int movingPosition;
	private static int randomAnim;
	private bool randomAnimEnded=true;
	private float lastTouchTime;
	/// <summary>
	/// Cleared after each lane change and restored by swipingTypeZero 0.1 seconds later, so a
	/// finger that keeps moving changes at most one lane per 0.1 seconds.
	/// </summary>
	private bool swipeEnable=true;
	private float targetPosition;
	private bool movingRest=true;
	private float targetHeight;
	private BoxCollider idleCollider;
	public GameObject shadow;
	private float shadowTargetPos=-0.152f;
	public float startForce;
	public static int movingSpeed=5;
	private Vector3 directions;
	public static Control instance;
	public static bool isTouchable;
	public int movementIndexStatus;
	public AudioSource asrc;



	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start () {
		asrc.minDistance=1f;
		movementIndexStatus=SidewayMove.RIGHT;
		DoubleTap=false;
		isTouchable=false;
		count=0;
		InitialPosition=transform.position;
		GetComponent<Animation>().CrossFade("idle");
		force=startForce;
		distance=0;
		movingPosition=1;
		swipeEnable=true;
		lastTouchTime=Time.deltaTime;
		targetPosition=transform.position.x;
		targetHeight=transform.position.y;
		idleCollider = gameObject.GetComponent<BoxCollider>();
		directions = Vector3.forward;
	}
	
	// Update is called once per frame
	void Update () {

		// Lerp only approaches its target, so positions are compared rounded to two decimals; at
		// 60 frames per second with movingSpeed 5, each frame closes about 8 percent of the
		// sideways gap.
		if(Math.Round(targetPosition,2)!= Math.Round(transform.position.x,2) || Math.Round(targetHeight,2)!= Math.Round(transform.position.y,2))
		{
			transform.position = new Vector3(Mathf.Lerp(transform.position.x,targetPosition,Time.deltaTime*movingSpeed),
			                                 Mathf.Lerp(transform.position.y,targetHeight,Time.deltaTime*10),
			                                 transform.position.z);
			if(Math.Round(targetHeight,1) != Math.Round(transform.position.y,1))
			{
				Anim(3);
			}
		}
		swipe();
		// Anim(3) and Anim(6) clear swipeType.y, so a vertical swipe already handled inside
		// swipe() does not repeat here.
		if(swipeType.y==1)
		{
			Anim(3);
			setHeight();
			lastTouchTime = 0;
			JumpSound.Play();
		}
		else if(swipeType.y==-1)
		{
			Anim(6);
			lastTouchTime=0;
			resetHeight();
		}
		// Once the skater is back at target height with no jump or slide clip playing, the run
		// clip resumes: idle while boosting, otherwise skate1.
		if(Math.Round(transform.position.y,2)==Math.Round(targetHeight,2)&&!GetComponent<Animation>().IsPlaying("ollie 1")&&!GetComponent<Animation>().IsPlaying("boardGrab"))
		{
			if(PowerUps.instance.getBoostStatus())
			{
				Anim(1);
			}
			else
			{
				Anim(2);
			}
		}
		swipeType.x=0;
	}
	
	void FixedUpdate()
	{
		if(PowerUps.instance.getBoostStatus())
		{
			transform.Translate (directions * Time.deltaTime * BoosterForce);
			// Boost speed climbs 0.2 per step up to 30, then 0.02 per step with no upper limit.
			if(BoosterForce<30f)
			{
				BoosterForce+=0.2f;
			}
			else
			{
				BoosterForce+=0.02f;
			}
		}
		else
		{
			// After a boost, speed falls 0.5 per step; from 32 with force 12.3 it takes 40 steps
			// to reach 12.0, after which BoosterForce is set to 12.
			if(BoosterForce>force)
			{
				BoosterForce-=0.5f;
				transform.Translate (directions * Time.deltaTime * BoosterForce);
			}
			else
			{
				transform.Translate (directions * Time.deltaTime * force);
				BoosterForce=Mathf.FloorToInt(force);
			}


		}
		distance=Mathf.FloorToInt(Vector3.Distance(InitialPosition,transform.position));
		lastTouchTime+=Time.deltaTime;
		if(lastTouchTime>5)
		{
			animationsRandom();
		}
		// The rigidbody keeps no velocity, so motion comes only from Translate and the position
		// lerps.
		transform.GetComponent<Rigidbody>().velocity = new Vector3(0,0f,0);
		
		// Base speed ramps quickly below 10, slowly up to 40, more slowly up to 75, and then
		// stops; going from 5 to 10 takes 250 steps.
		if(force<10)
		{
			force+=0.02f;
		}
		else if(force<40)
		{
			force+=0.001f;
		}
		else if(force < 75)
		{
			force+=0.0005f;
		}
	}
	
	void TouchReset()
	{
		count=0;
	}
	
	void swipe()
	{
		if(Input.touchCount == 1&& isTouchable) 
		
		{
			foreach (Touch touch in Input.touches) {
				switch (touch.phase)
				{
				case TouchPhase.Began:
					isSwipe=true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
				case TouchPhase.Canceled:
					isSwipe=false;
					break;
				case TouchPhase.Moved:
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;
					if(isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist){
						Vector2 direction = touch.position - fingerStartPos;
						swipeType = Vector2.zero;
						
						// The larger axis wins: a drag of (30, -50) counts as a downward swipe,
						// that is, a slide.
						if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)){
							swipeType = Vector2.right * Mathf.Sign(direction.x);
						}
						else{
							swipeType = Vector2.up * Mathf.Sign(direction.y);
						}
						
						if(swipeType.x == -1 && swipeEnable)
						{
							// A right swipe sets movementIndexStatus to SidewayMove.LEFT, and the
							// next left swipe clears it and records the demo preference.
							if(movementIndexStatus==SidewayMove.LEFT)
							{
								movementIndexStatus=0;
								GameControllerNew.instance.isdemoStart=false;
								PlayerPrefs.SetInt("demostartupleftrightmovement",1);
							}
							// In lane 0 a left swipe does nothing, just as a right swipe does
							// nothing in lane 2.
							if(movingPosition>0)
							{
								if(movingPosition==1)
								{
									targetPosition=-3.45f;
								}
								else
								{
									targetPosition=-2.15f;
								}
								movingPosition-=1;
								swipeEnable=false;
								lastTouchTime=0;
								Invoke("swipingTypeZero",0.1f);
							}
						}
						else if(swipeType.x == 1 && swipeEnable)
						{
							movementIndexStatus=SidewayMove.LEFT;

							if(movingPosition<2)
							{
								if(movingPosition==1)
								{
									targetPosition=-0.9f;
								}
								else
								{
									targetPosition=-2.15f;
								}
								movingPosition+=1;
								swipeEnable=false;
								lastTouchTime=0;
								Invoke("swipingTypeZero",0.1f);
							}
						}
						
						if(swipeType.y==1)
						{
							Anim(3);
							setHeight();
							lastTouchTime = 0;
							JumpSound.Play();
							if(CameraMovement.instance.isJump)
							{
								PlayerPrefs.SetInt("demoJump",1);
							}
						}
						else if(swipeType.y==-1)
						{
							Anim(6);
							lastTouchTime=0;
							resetHeight();
							if(CameraMovement.instance.isSlide)
							{
								PlayerPrefs.SetInt("demoSlide",1);
							}
						}
					}
					break;
				case TouchPhase.Ended:
					count++;
					Invoke("TouchReset", 0.3f);
					if(count >= 2)
					{
						DoubleTap=true;
						Invoke("DoubleTapReset",1f);
					}
					break;
				}
			}
		}
		
	}

	public void setForce()
	{
		force = startForce;
		targetPosition = -2.15f;
		transform.position = new Vector3(-2.15f,transform.position.y,transform.position.z);
		swipingTypeZero();
		moveReset();
		movingPosition=1;
	}

	public void resetDistance()
	{
		InitialPosition=transform.position;
	}
	public int getDistance() {
		return distance;
	}
	
	void swipingTypeZero()
	{
		swipeEnable=true;
	}
	
	void DoubleTapReset()
	{
		DoubleTap=false;
	}
	
	public void Anim(int AnimNo)
	{
		// Codes 1 to 7 pick a clip and a collider height: 2, 4 and 5 use the running centre, 3 the
		// raised one and 6 the lowered one; 4 and 5 play no clip.
		if(AnimNo==1)
		{
			GetComponent<Animation>().CrossFade("idle");
		}
		else if(AnimNo==2)
		{
			if(randomAnimEnded)
			{
				GetComponent<Animation>().CrossFade("skate1");
			}
			changeCollider(1);
			shadowTargetPos = -0.152f;
		}
		else if(AnimNo==3)
		{
			GetComponent<Animation>().CrossFade("ollie 1");
			swipeType.y = 0;
			changeCollider(2);
			shadow.GetComponent<Animator>().enabled=true;
			shadowTargetPos = -0.85f;
		}
		else if(AnimNo==4)
		{
			swipeType.x = 0;
			changeCollider(1);
			shadowTargetPos = -0.152f;
		}
		else if(AnimNo==5)
		{
			swipeType.x = 0;
			changeCollider(1);
			shadowTargetPos = -0.152f;
		}
		else if(AnimNo==6)
		{
			GetComponent<Animation>().CrossFade("boardGrab");
			swipeType.y = 0;
			changeCollider(0);
			shadowTargetPos = -0.152f;
		}
		else if(AnimNo==7)
		{
			GetComponent<Animation>().CrossFade("360kickflip");
		}
	}

	void func()
	{
		transform.FindChild("Bip01").transform.eulerAngles = new Vector3(transform.rotation.x,transform.rotation.y+180,transform.rotation.z);
		Anim (1);
	}

	void changeCollider(int collider)
	{
		// 0 lowers the centre for a slide, 1 is running height and 2 raises it for a jump; other
		// values change nothing.
		if(collider==1)
		{
			idleCollider.center = new Vector3(idleCollider.center.x,0.85f,idleCollider.center.z);
		}
		else if(collider==0)
		{
			idleCollider.center = new Vector3(idleCollider.center.x, 0.2f,idleCollider.center.z);
		}
		else if(collider==2)
		{
			idleCollider.center = new Vector3(idleCollider.center.x,1.5f,idleCollider.center.z);
		}

	}

	void animationsRandom()
	{
		randomAnimEnded = false;
		// Each call plays the next of four clips in turn and keeps Anim(2) from crossfading to
		// skate1 until that clip's length has passed.
		if(randomAnim == 0)
		{
			GetComponent<Animation>().CrossFade("360kickflip");
			randomAnim++;
			Invoke("randomAnimEnd", GetComponent<Animation>()["360kickflip"].length);
		}
		else if(randomAnim == 1)
		{
			GetComponent<Animation>().CrossFade("kickflip");
			randomAnim++;
			Invoke("randomAnimEnd", GetComponent<Animation>()["kickflip"].length);
		}
		else if(randomAnim == 2)
		{
			GetComponent<Animation>().CrossFade("noseGrind");
			randomAnim++;
			Invoke("randomAnimEnd", GetComponent<Animation>()["noseGrind"].length);
		}
		else if(randomAnim == 3)
		{
			GetComponent<Animation>().CrossFade("idle");
			randomAnim = 0;
			Invoke("randomAnimEnd",GetComponent<Animation>()["idle"].length);
		}
		lastTouchTime=0;
	}

	void randomAnimEnd()
	{
		randomAnimEnded = true;
	}

	void moveReset()
	{
		movingRest = true;
	}
	
	void resetHeight()
	{
		targetHeight = 2.287f;
	}
	
	void setHeight()
	{
		// Lifts the target height to 3.5 and returns it to ground height 2.287 after 0.8 seconds;
		// without the jump power-up the jump is the ollie clip alone.
		if(PowerUps.instance.getJumpStatus())
		{
			targetHeight = 3.5f;
			Invoke ("resetHeight", 0.8f);
		}
	}
	
}
