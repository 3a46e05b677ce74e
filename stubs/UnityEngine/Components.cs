// Stand-in for Unity's assets and media components, kept as plain values: nothing is drawn or
// heard. Camera.main is the first active camera tagged MainCamera.
namespace UnityEngine {

	public class Material : Object {
	}

	public class Texture : Object {
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject gameObject in Engine.scene) {
					Camera camera = gameObject.GetComponent<Camera>();
					if (camera != null && camera.enabled && gameObject.tag == "MainCamera" && gameObject.activeInHierarchy)
						return camera;
				}
				return null;
			}
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class SpriteRenderer : Renderer {
	}

	public class ParticleSystem : Component {
		public void Play()
		{
		}
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public float minDistance = 1;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Pause()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>
	/// Every clip lasts 1 s. A clip that is playing is not restarted by CrossFade.
	/// </summary>
	public class Animation : Behaviour {
		string clip;
		float started;

		public AnimationState this[string name] {
			get { return new AnimationState(); }
		}

		public void CrossFade(string animation)
		{
			if (IsPlaying(animation))
				return;
			clip = animation;
			started = Time.time;
		}

		public bool IsPlaying(string name)
		{
			return clip == name && Time.time - started < this[name].length;
		}
	}

	public class AnimationState {
		public float length = 1;
	}

	/// <summary>
	/// Plays nothing; its parameters drive no animation here.
	/// </summary>
	public class Animator : Behaviour {
		public float speed = 1;

		public void SetFloat(string name, float value)
		{
		}
	}
}
