// Plays Unity's part: loads the scene, then sends each typed line "<object> <message>" as that
// object's button would, and prints what the screen shows.
using System;
using UnityEngine;

public static class Program {

	static void Main(string[] args)
	{
		if (args.Length > 0) {
			// An argument such as "1080x1920" sets width 1080 and height 1920; without one the
			// stub's default screen size stays.
			string[] size = args[0].Split('x');
			Screen.width = int.Parse(size[0]);
			Screen.height = int.Parse(size[1]);
		}
		// LoadLevel calls this builder to create the objects, so it has to be set first; Show then
		// prints the screen before any input is read.
		Application.levelBuilder = Scene.Build;
		Application.LoadLevel(0);
		Show();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ');
			GameObject target = GameObject.Find(words[0]);
			// Find skips inactive objects, so the object of a hidden button counts as missing
			// here.
			if (target == null || words.Length < 2) {
				Console.WriteLine("No object and message in the scene: " + line);
				continue;
			}
			target.SendMessage(words[1]);
			Show();
		}
	}

	static void Show()
	{
		Console.WriteLine("Screen:");
		foreach (GameObject go in GameObject.scene) {
			if (!go.activeSelf)
				continue;
			string shown = "  " + go.name;
			SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
			if (renderer != null)
				shown += renderer.enabled ? " " + renderer.sprite.name : " hidden";
			Camera cam = go.GetComponent<Camera>();
			if (cam != null)
				shown += cam.enabled ? " camera on" : " camera off";
			// Position and scale are printed only when they differ from the defaults (0, 0, 0) and
			// (1, 1, 1).
			if (!go.transform.localPosition.Equals(new Vector3(0, 0, 0)))
				shown += " position " + go.transform.localPosition;
			if (!go.transform.localScale.Equals(new Vector3(1, 1, 1)))
				shown += " scale " + go.transform.localScale;
			Console.WriteLine(shown);
		}
	}
}
