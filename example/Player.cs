// Plays the Unity player's part: sets the device, opens and builds the first scene, plays frames.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

class Player
{
	static void Main(string[] args)
	{
		// The arguments are read in this order: width, height, tilt x, tilt y. The tilt is parsed
		// with the invariant culture so "0.5" reads the same on any locale, and tilt z stays 0.
		Screen.width = int.Parse(args[0]);
		Screen.height = int.Parse(args[1]);
		Input.acceleration = new Vector3(float.Parse(args[2], CultureInfo.InvariantCulture), float.Parse(args[3], CultureInfo.InvariantCulture), 0);
		// Single mode clears the scene list first, so "scene_main" is the only open scene before
		// LoadLevel runs.
		SceneManager.LoadSceneAsync("scene_main", LoadSceneMode.Single);

		// Components added here get OnEnable and Start only on the first PlayerLoop.Frame below.
		new GameObject().AddComponent<LoadLevel>();
		ResolutionAdapter panel = new GameObject().AddComponent<ResolutionAdapter>();
		panel.resolution16x9.active = true;
		panel.resolution16x9.enabled = true;
		panel.resolution16x9.position = new Vector2(0, -1);
		panel.resolution16x9.scale = new Vector2(1.2f, 1.2f);
		// The 4x3 entry is active but not enabled, unlike the 16x9 entry.
		panel.resolution4x3.active = true;
		panel.resolution4x3.position = new Vector2(0, -2);
		Transform camera = new GameObject().AddComponent<iCameraParallax>().transform;

		// At the stub's fixed 1/60 s per frame, 60 frames move Time.time on by one second, so
		// coroutines waiting up to a second get to run.
		for (int i = 0; i < 60; i++)
			PlayerLoop.Frame();
		Console.WriteLine("resolution: " + ResolutionAdapter.resolution);
		Console.WriteLine("panel: active " + panel.gameObject.activeSelf + ", position " + panel.transform.localPosition + ", scale " + panel.transform.localScale);
		Console.WriteLine("camera: position " + camera.position);
		Console.WriteLine("scenes: " + string.Join(", ", SceneManager.scenes));
	}
}
