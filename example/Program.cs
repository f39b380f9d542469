// Does the engine's part for the preview: builds the scene's objects, runs frames and clicks buttons.
using System;
using UnityEngine;

public static class Program {
	public static weapon_preview preview;
	public static ScrollUV scroll;

	public static void Build() {
		// Clearing the list matters because Find returns the first match, so objects from an
		// earlier Build would otherwise shadow the new ones.
		GameObject.scene.Clear();
		Time.time = 0;
		var view = new GameObject("camera");
		view.AddComponent<Camera>().fieldOfView = 50;
		view.AddComponent<Animation>();
		preview = view.AddComponent<weapon_preview>();
		preview.target = new GameObject("weapon");
		preview.target.AddComponent<Animation>();
		preview.pumplist = new[] { new GameObject("pump1"), new GameObject("pump2") };
		foreach (var name in new[] { "SG_HP", "hands", "shell", "SGmesh" }) {
			// SG_HP starts hidden and the other three start shown.
			new GameObject(name).AddComponent<Renderer>().enabled = name != "SG_HP";
		}
		var screen = new GameObject("screen");
		screen.AddComponent<Renderer>();
		scroll = screen.AddComponent<ScrollUV>();
	}

	// One frame of 1/60 s, in which the button with that label is clicked.
	public static void Frame(string click = null) {
		// Button compares its trimmed text with this value, so a null click matches no button.
		GUI.clicked = click;
		preview.Update();
		scroll.Update();
		preview.OnGUI();
		// Routines resume after Update and OnGUI, before the clock advances, so a wait started in
		// this frame is measured from this frame's time.
		preview.ResumeRoutines();
		Time.time += 1 / 60f;
	}

	public static void Click(string label, int frames = 120) {
		// Trimmed so the label compares equal to the button's trimmed text; with the default of
		// 120, the click is followed by 2 s of frames.
		Frame(label.TrimEnd());
		for (int i = 0; i < frames; i++) Frame();
	}

	public static void Main() {
		Build();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Click(line);
			var shown = GameObject.Find("hands").renderer.enabled ? "hands" : "world model";
			var offset = scroll.renderer.material.mainTextureOffset;
			Console.WriteLine($"{line}: field of view {preview.camera.fieldOfView}, {shown} shown, scroll offset {offset.x:0.00}, {offset.y:0.00}");
		}
	}
}
