using UnityEngine;

/// <summary>
/// Animation API test
/// 1. Select "Sprite Animation API Test Object" in the Hierarchy
/// 2. Set anim API methods playTo, GoToAndStop, etc. and add this script to the "Sprite Animation API Test Object"
/// 3. Add some atlases and textures to the "Sprite Animation API Test Object"
/// 4. You can try this API on the game window
/// </summary>
public class AnimationApiTest : MonoBehaviour {
    public TPSpriteAnimation anim;

    void Start() {
        // Start runs once; anim must be assigned in the Inspector or this call throws.
        anim.GoToAndStop(4);
    }
}
