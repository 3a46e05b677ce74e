using UnityEngine;

/// <summary>
/// Animation
/// </summary>
[RequireComponent(typeof(TPMeshTextureNoHelperEx))]
public class TPMeshSpriteAnimationEx : TPMeshSpriteAnimation {

}
