using UnityEngine;

/// <summary>
/// Skinned Mesh Texture
/// </summary>
[RequireComponent(typeof(TPHelper))]
public class TPSkinnedMeshTextureEx : TPSkinnedMeshTexture {
}
