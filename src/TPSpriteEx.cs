using UnityEngine;

/// <summary>
/// TPSprite
/// </summary>
public class TPSpriteEx : TPSprite {
}
