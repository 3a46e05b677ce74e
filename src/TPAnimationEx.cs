/*
 * Declares an empty MonoBehaviour component type with no fields or behaviour.
 */
using UnityEngine;

public class TPAnimationEx : MonoBehaviour {
}
