/*
 * In the editor only, keeps the shared atlas material on the renderer and passes the chosen enum
 * name as the texture before the base update.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MyMeshTexture : TPMeshTexture {
	public MyTextures tx;
	
	protected override void Update () {
		if(!Application.isPlaying) {
			if(GetComponent<Renderer>().sharedMaterial != MyAtlasController.atlasMaterial) {
				GetComponent<Renderer>().sharedMaterial = MyAtlasController.atlasMaterial;
			}
			atlas = Atlases.EXAMPLE;
			texture = tx.ToString();
			base.Update();
		}
	}
}
