/*
 * Exposes one public method that turns off the Animator component on this object.
 */
using UnityEngine;

public class shadowDisable : MonoBehaviour {

	public void shadowDisableNow(){
		this.gameObject.GetComponent<Animator> ().enabled = false;
	}
}
