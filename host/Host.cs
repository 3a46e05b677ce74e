// Unity's part for the game: the scene (Scene.cs) and the commands that press its buttons, move
// its sliders, swipe, press the back key, let time pass and print what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public partial class Host {

	/// <summary>
	/// A button or slider and the public script method it is wired to.
	/// </summary>
	class Widget {
		public GameObject gameObject;
		public MonoBehaviour target;
		public string method;
	}

	List<Widget> widgets = new List<Widget>();

	/// <summary>
	/// Creates the scene, wakes it and runs its first frame.
	/// </summary>
	public static Host Load(bool testCanvas)
	{
		Host host = new Host();
		Engine.BeginLoad();
		host.Build();
		if (testCanvas)
			host.BuildTestCanvas();
		Engine.EndLoad();
		Engine.Frame();
		return host;
	}

	/// <summary>
	/// Runs one command; false once the game has quit.
	/// </summary>
	public bool Execute(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1] : "";
		float value;
		if (command == "tap" && words.Length == 2)
			Press(argument, null);
		else if (command == "slide" && words.Length == 3 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			Press(argument, value);
		else if (command == "swipe" && words.Length == 2 && Array.IndexOf(new[] { "left", "right", "up", "down" }, argument) >= 0)
			Swipe(argument);
		else if (command == "key" && argument == "escape") {
			Input.Press(KeyCode.Escape);
			Engine.Frame();
		}
		else if (command == "wait" && words.Length == 2 && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			Engine.Run(value);
		else if (command == "show" && words.Length == 1)
			Show();
		else if (command == "inspect" && words.Length > 1)
			Inspect(string.Join(" ", words, 1, words.Length - 1));
		else if (command == "quit" && words.Length == 1)
			return false;
		else if (command != "")
			Console.WriteLine("unknown command: " + line.Trim());
		return !Engine.quit;
	}

	/// <summary>
	/// Presses the button wired to [Type.]method, or moves its slider to the value, calls the
	/// method and runs a frame. The button must be on screen.
	/// </summary>
	void Press(string handler, float? value)
	{
		string[] names = handler.Split('.');
		string method = names[names.Length - 1];
		List<Widget> found = widgets.FindAll(w => w.method == method && (names.Length == 1 || w.target.GetType().Name == names[0]) && (value == null) == (w.gameObject.GetComponent<Slider>() == null));
		if (found.Count == 0) {
			Console.WriteLine("no " + (value == null ? "button" : "slider") + " for " + handler);
			return;
		}
		if (found.Exists(w => w.target.GetType() != found[0].target.GetType())) {
			Console.WriteLine(method + " is on more than one script: name the type");
			return;
		}
		Widget widget = found.Find(w => w.gameObject.activeInHierarchy);
		if (widget == null) {
			Console.WriteLine(handler + " is not on screen");
			return;
		}
		Slider slider = widget.gameObject.GetComponent<Slider>();
		if (value != null)
			slider.value = value.Value;
		MethodInfo info = widget.target.GetType().GetMethod(method);
		object[] arguments = info.GetParameters().Length == 0 ? new object[0] : new object[] { (object)slider ?? widget.gameObject.GetComponent<Button>() };
		try {
			info.Invoke(widget.target, arguments);
		}
		catch (TargetInvocationException e) {
			Console.Error.WriteLine(handler + ": " + e.InnerException.Message);
		}
		Engine.Frame();
	}

	/// <summary>
	/// A one-finger swipe of 100 px: began, moved, ended, over three frames.
	/// </summary>
	void Swipe(string direction)
	{
		Vector2 start = new Vector2(640, 360);
		Vector2 end = new Vector2(start.x + (direction == "right" ? 100 : direction == "left" ? -100 : 0), start.y + (direction == "up" ? 100 : direction == "down" ? -100 : 0));
		Input.Touch(TouchPhase.Began, start);
		Engine.Frame();
		Input.Touch(TouchPhase.Moved, end);
		Engine.Frame();
		Input.Touch(TouchPhase.Ended, end);
		Engine.Frame();
	}

	/// <summary>
	/// Prints each active panel and each active Text with its content.
	/// </summary>
	static void Show()
	{
		foreach (GameObject gameObject in Engine.sceneObjects) {
			if (!gameObject.activeInHierarchy)
				continue;
			if (gameObject.name.EndsWith("Panel"))
				Console.WriteLine("panel " + gameObject.name);
			Text text = gameObject.GetComponent<Text>();
			if (text != null && text.enabled)
				Console.WriteLine("text " + gameObject.name + ": " + text.text.Replace("\n", "\\n"));
		}
	}

	/// <summary>
	/// Prints the object's active state, position and its scripts' public fields.
	/// </summary>
	static void Inspect(string name)
	{
		GameObject gameObject = null;
		foreach (GameObject candidate in Engine.sceneObjects) {
			if (candidate.name == name && (gameObject == null || candidate.activeInHierarchy && !gameObject.activeInHierarchy))
				gameObject = candidate;
		}
		if (gameObject == null) {
			Console.WriteLine("no object named " + name);
			return;
		}
		Console.WriteLine(name + " active " + gameObject.activeInHierarchy + " position " + gameObject.transform.position);
		foreach (MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>()) {
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
				if (field.DeclaringType.Namespace != "UnityEngine")
					Console.WriteLine("  " + script.GetType().Name + "." + field.Name + " = " + Format(field.GetValue(script)));
			}
		}
	}

	static string Format(object value)
	{
		if (value is Array array)
			return "[" + array.Length + "]";
		if (value is float f)
			return f.ToString("0.###", CultureInfo.InvariantCulture);
		return value == null || value is UnityEngine.Object o && o == null ? "null" : value.ToString();
	}
}
