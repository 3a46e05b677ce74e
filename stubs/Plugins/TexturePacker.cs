// Replacement for the TexturePacker plug-in's components, with the members the scripts call.
// Nothing is drawn: a mesh texture keeps the atlas and texture names it was given.
using UnityEngine;

public class TPHelper : MonoBehaviour {
}

public class TPSprite : MonoBehaviour {
}

public class TPStaticSprite : MonoBehaviour {
}

public class TPSpriteTexture : MonoBehaviour {
}

public class TPSkinnedMeshTexture : MonoBehaviour {
}

public class TPMeshAnimation : MonoBehaviour {
}

public class TPMeshSpriteAnimation : MonoBehaviour {
}

public class TPMeshTexture : MonoBehaviour {
	public string atlas;
	public string texture;

	protected virtual void Update()
	{
	}
}

public class TPSpriteAnimation : MonoBehaviour {
	public int frame;
	public bool isPlaying = true;

	/// <summary>
	/// Goes to that frame and stops playing.
	/// </summary>
	public void GoToAndStop(int frame)
	{
		this.frame = frame;
		isPlaying = false;
	}
}
