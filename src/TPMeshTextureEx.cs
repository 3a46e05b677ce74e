using UnityEngine;

/// <summary>
/// Renders a Mesh, takes your prepatterned textures
/// <ul>
/// <li> Required "Package Tag" change prefix to offset</li>
/// <li> Parameter "atlas" add texturepacker atlas name</li>
/// <li> Parameter "texture" use your prepatterned textures</li>
/// </ul>
/// </summary>
[RequireComponent(typeof(TPHelper))]
public class TPMeshTextureEx : TPMeshTexture {
}
