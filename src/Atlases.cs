using UnityEngine;

public class Atlases : MonoBehaviour {
	/// <summary>
	/// Const, so the string is inlined into every caller at compile time.
	/// </summary>
	public const string EXAMPLE = "TutorialAtlas";
    public const string EXAMPLE2 = "Example";
	// Add future test here. This will give you good strongly typed code
	// to avoid missing sprites
}
