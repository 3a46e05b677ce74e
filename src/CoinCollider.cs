/*
 * Makes a coin collectable in two ways: when the named skater enters its trigger, or while the
 * magnet power-up is on and the skater is within 5 units, by pulling the coin onto the skater. A
 * pickup awards one coin, or two under the double-coin power-up, to both the game controller and
 * the mission counter. It then hides the sprite rather than destroying the coin. Each pickup
 * instantiates coinPrefeb into a static eight-slot ring shared by every coin and destroys that
 * copy shortly after.
 */
using UnityEngine;

public class CoinCollider : MonoBehaviour {

	private bool isTrigger;
	private GameObject character;
	public GameObject coinPrefeb;
	private GameObject coinRef;
	public GameObject coinGetMegnetEffect;
	public AudioClip coinSound;
	/// <summary>
	/// Next slot in coinRefArr to write; it is static, so every coin advances the same index.
	/// </summary>
	private static int coinRefIndex;
	public static CoinCollider instance;
	private float posZ;
	private bool isCoinGetWithMegnat=true;
	public static GameObject[] coinRefArr=null;

	void Awake () {
		posZ = this.transform.localPosition.z;
		instance = this;
	}

	void Start () {
		character = GameObject.Find("FemaleSkaterWithBoardCustom");
		coinGetMegnetEffect = GameObject.Find("CoinMegnetSpikes");
		// The ring is shared, so only the first coin to start creates it.
		if(coinRefArr==null)
		{
			coinRefArr = new GameObject[8];
			for(int i=0;i<8;i++)
			{
				coinRefArr[i] = null;
			}
		}
	}

	void OnEnable() {
		GetComponent<SpriteRenderer>().enabled = true;
	}
	void OnDisable() {
		// Puts a coin the magnet has pulled back to its spawn offset under its parent, keeping the
		// local Z read in Awake.
		transform.localPosition=new Vector3(0f,0.7f,posZ);
	}

	void FixedUpdate() {

		// OnTriggerEnter only awards the coin and raises isTrigger; the prefab is spawned here on
		// the next physics step.
		if (isTrigger) {
			isTrigger = false;
			coinRefArr[coinRefIndex] = coinRef = Instantiate(coinPrefeb, Vector3.zero, Quaternion.identity);
			coinRefManage();
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			Invoke("SelfDestruct", 0.45f);
		}
		// For example, a coin at z 100 has its parent switched off once the skater passes z 130.
		if (character.transform.position.z > transform.position.z + 30) {
			gameObject.transform.parent.gameObject.SetActive(false);
		}
		if (PowerUps.instance.getMagnetStatus()&&Vector3.Distance (character.transform.position, transform.position) < 5) {
			// Moves 0.7 units per physics step and lands exactly on the skater once the gap is 0.7
			// or less, which lets the equality test below succeed.
			transform.position = Vector3.MoveTowards (transform.position, character.transform.position, 0.7f);
			// isCoinGetWithMegnat is never set back to true here, so each coin instance pays out
			// through the magnet path at most once. A coin already taken has its sprite off, so
			// neither this path nor the trigger pays for it again.
			if (transform.position == character.transform.position&&isCoinGetWithMegnat&&GetComponent<SpriteRenderer>().enabled) {
				isCoinGetWithMegnat=false;
				coinGetMegnetEffect.GetComponent<ParticleSystem>().Play();
				coinRefArr[coinRefIndex] = coinRef = Instantiate(coinPrefeb, Vector3.zero, Quaternion.identity);
				coinRefManage();
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				if (PowerUps.instance.getDoubleCoinStatus())
				{
					GameControllerNew.instance.CollectCoin();
					PlaySound.PlayClipAtPoint(coinSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
				}
				GameControllerNew.instance.CollectCoin();
				PlaySound.PlayClipAtPoint (coinSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
				Invoke("SelfDestruct", 0.4f);
				if (PowerUps.instance.getDoubleCoinStatus())
				{
					MissionsManager.collectCoinForMission++;
				}
				MissionsManager.collectCoinForMission++;
			}
		}

	}

	void OnTriggerEnter(Collider other) {
		if (other.name == "FemaleSkaterWithBoardCustom"&&!isTrigger&&GetComponent<SpriteRenderer>().enabled) {
			isTrigger = true;
			if (PowerUps.instance.getDoubleCoinStatus())
			{
				GameControllerNew.instance.CollectCoin();
			}
			GameControllerNew.instance.CollectCoin();
			PlaySound.PlayClipAtPoint (coinSound, Camera.main.transform.position, MyAudioSettings.soundEffects);
			if (PowerUps.instance.getDoubleCoinStatus())
			{
				MissionsManager.collectCoinForMission++;
			}
			MissionsManager.collectCoinForMission++;
		}
	}


	/// <summary>
	/// Destroys only the last prefab this coin spawned, which coinRef holds.
	/// </summary>
	void SelfDestruct() {
		Destroy(coinRef);
	}

	void parentDestroy()
	{
		gameObject.transform.parent.gameObject.SetActive(false);
	}

	void coinRefManage()
	{
		// With eight slots, index 7 wraps to 0, so the ninth pickup overwrites the first slot.
		if(coinRefIndex<coinRefArr.Length-1)
		{
			coinRefIndex++;
		}
		else
		{
			coinRefIndex=0;
		}
	}

	public void destroyCoinRefArr()
	{
		for(int i=0;i<coinRefArr.Length;i++)
		{
			if(coinRefArr[i]!=null)
			{
				Destroy (coinRefArr[i]);
			}
		}

		if(GameObject.Find("Canvas_Life(Clone)"))
		{
			Destroy (GameObject.Find("Canvas_Life(Clone)"));
		}
	}
}
