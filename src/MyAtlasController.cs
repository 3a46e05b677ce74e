/*
 * Loads the atlas material from Resources on first access, then returns that cached instance.
 */
using UnityEngine;

public class MyAtlasController {
	private static Material _atlasMaterial = null;
	public static Material atlasMaterial {
		get {
			if(_atlasMaterial == null) {
				_atlasMaterial = Resources.Load("TutorialAtlasMaterial") as Material;
			}
			return _atlasMaterial;
		}
	}
}
