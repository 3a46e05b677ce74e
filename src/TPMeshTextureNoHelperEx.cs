using UnityEngine;

/// <summary>
/// Mesh TextureNoHelper
/// </summary>
public class TPMeshTextureNoHelperEx : TPMeshTexture {
}
