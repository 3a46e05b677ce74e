using UnityEngine;

/// <summary>
/// Static sprite
/// </summary>
public class TPStaticSpriteEx : TPStaticSprite {
}
