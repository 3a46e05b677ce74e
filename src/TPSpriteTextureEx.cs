using UnityEngine;

/// <summary>
/// Static sprite
/// </summary>
public class TPSpriteTextureEx : TPSpriteTexture {
    /// <summary>
    /// Public, so Unity serializes it per instance and shows it in the Inspector.
    /// </summary>
    public TPFlags flags;
}
