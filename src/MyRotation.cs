/*
 * Spins the object every frame by the per-axis rates in degrees per second, scaled by frame time.
 */
using UnityEngine;

public class MyRotation : MonoBehaviour {
    public float xRotation;
    public float yRotation;
    public float zRotation;

    void Update() {
        transform.Rotate(new Vector3(xRotation * Time.deltaTime, yRotation * Time.deltaTime, zRotation * Time.deltaTime));
    }


}
