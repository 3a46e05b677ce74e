// Stand-in for Unity's UI components and SceneManagement namespace: values only, nothing drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color(0.196f, 0.196f, 0.196f, 1);
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	/// <summary>
	/// The value is kept between minValue and maxValue.
	/// </summary>
	public class Slider : Behaviour {
		public float minValue = 0;
		public float maxValue = 1;
		float current;

		public float value {
			get { return current; }
			set { current = value < minValue ? minValue : value > maxValue ? maxValue : value; }
		}
	}

	public class Button : Behaviour {
	}
}

namespace UnityEngine.SceneManagement {

	/// <summary>
	/// GameController imports this namespace and calls nothing in it.
	/// </summary>
	public static class SceneManager {
	}
}
