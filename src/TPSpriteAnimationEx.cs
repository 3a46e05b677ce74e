using UnityEngine;

/// <summary>
/// Animation
/// </summary>
public class TPSpriteAnimationEx : TPSpriteAnimation {
}
