using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity player's part: registers the scenes, loads the main menu, then runs one
/// command a line from standard input until its end.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Host.LoadScene("Main_Menu");
		string line;
		while((line = Console.ReadLine()) != null)
			Run(line);
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		switch(words[0])
		{
		case "click":
			Click(words[1]);
			break;
		case "ui":
			// What a UI button's OnClick does.
			GameObject target = GameObject.Find(words[1]);
			if(target == null)
				Console.WriteLine("No object " + words[1]);
			else if(words.Length > 3)
				target.SendMessage(words[2], words[3]);
			else
				target.SendMessage(words[2]);
			Host.Frame();
			break;
		case "wait":
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("Commands: click NAME, ui NAME METHOD [ARG], wait SECONDS, show");
			break;
		}
	}

	/// <summary>
	/// The mouse pressed over the named object for a few frames, then released.
	/// </summary>
	public static void Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if(target == null)
		{
			Console.WriteLine("No object " + name);
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.SetMouseButton(0, true);
		for(int i = 0; i < 3; i++)
			Host.Frame();
		Input.SetMouseButton(0, false);
		for(int i = 0; i < 2; i++)
			Host.Frame();
	}

	/// <summary>
	/// Each active text as "name: text"; a TextMesh whose renderer is off is not seen.
	/// </summary>
	public static void Show()
	{
		foreach(GameObject obj in Host.Objects)
		{
			if(!obj.activeInHierarchy)
				continue;
			Text text = obj.GetComponent<Text>();
			GUIText guiText = obj.GetComponent<GUIText>();
			TextMesh textMesh = obj.GetComponent<TextMesh>();
			Renderer renderer = obj.GetComponent<Renderer>();
			if(text != null)
				Console.WriteLine(obj.name + ": " + text.text);
			if(guiText != null)
				Console.WriteLine(obj.name + ": " + guiText.text);
			if(textMesh != null && (renderer == null || renderer.enabled))
				Console.WriteLine(obj.name + ": " + textMesh.text);
		}
	}
}
