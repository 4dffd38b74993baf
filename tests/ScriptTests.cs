using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Resolution = ResolutionAdapter.Resolution;

// One class: the scripts and the stand-in share static state.
public class ScriptTests
{
	static Resolution Bucket(int width, int height)
	{
		typeof(ResolutionAdapter).GetField("_resolution", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Resolution.None);
		Screen.width = width;
		Screen.height = height;
		return ResolutionAdapter.resolution;
	}

	/// <summary>
	/// Portrait 768x1024 lands in the same bucket as 1024x768, so orientation does not matter.
	/// 2560x1080 matches no listed ratio and gives Other.
	/// </summary>
	[Theory]
	[InlineData(1024, 768, Resolution.Screen4x3)]
	[InlineData(768, 1024, Resolution.Screen4x3)]
	[InlineData(1600, 1100, Resolution.Screen16x11)]
	[InlineData(960, 640, Resolution.Screen3x2)]
	[InlineData(1280, 800, Resolution.Screen16x10)]
	[InlineData(800, 480, Resolution.Screen5x3)]
	[InlineData(1024, 600, Resolution.Screen1024x600)]
	[InlineData(1920, 1080, Resolution.Screen16x9)]
	[InlineData(2560, 1080, Resolution.Other)]
	public void ResolutionSortsRatioIntoBucket(int width, int height, Resolution expected)
	{
		Assert.Equal(expected, Bucket(width, height));
	}

	[Fact]
	public void ResolutionStaysAfterScreenChanges()
	{
		// The bucket cached for 1920x1080 is still returned after the width changes.
		Bucket(1920, 1080);
		Screen.width = 1024;
		Assert.Equal(Resolution.Screen16x9, ResolutionAdapter.resolution);
	}

	static string Placed(ResolutionAdapter adapter)
	{
		return adapter.transform.localPosition + " " + adapter.transform.localScale + " " + adapter.gameObject.activeSelf;
	}

	[Fact]
	public void ResolutionAdapterAppliesItsEntryOnEnable()
	{
		Bucket(1920, 1080);
		ResolutionAdapter shown = new GameObject().AddComponent<ResolutionAdapter>();
		shown.transform.localPosition = new Vector3(5, 5, 7);
		shown.resolution16x9.active = shown.resolution16x9.enabled = true;
		shown.resolution16x9.position = new Vector2(1, -1);
		shown.resolution16x9.scale = new Vector2(1.2f, 1.5f);
		ResolutionAdapter hidden = new GameObject().AddComponent<ResolutionAdapter>();
		hidden.resolution16x9.active = true;
		hidden.resolution16x9.position = new Vector2(0, -2);
		ResolutionAdapter inactive = new GameObject().AddComponent<ResolutionAdapter>();
		inactive.resolution16x9.position = new Vector2(0, -2);
		PlayerLoop.Frame();
		// Shown takes its entry's x and y but keeps z 7 and scale z 1. Hidden has an active entry
		// that is not enabled, so it is moved and then deactivated. Inactive has no active entry
		// and stays unchanged.
		Assert.Equal("(1.0, -1.0, 7.0) (1.2, 1.5, 1.0) True", Placed(shown));
		Assert.Equal("(0.0, -2.0, 0.0) (1.0, 1.0, 1.0) False", Placed(hidden));
		Assert.Equal("(0.0, 0.0, 0.0) (1.0, 1.0, 1.0) True", Placed(inactive));
	}

	[Fact]
	public void ParallaxMovesAgainstTiltWithinLimitsUntilCleared()
	{
		Input.acceleration = new Vector3(3, 4, 0);
		Transform camera = new GameObject().AddComponent<iCameraParallax>().transform;
		PlayerLoop.Frame();
		// Two passes of the normalised tilt (-0.6, 0.8) at 20 a second over 1/60 s.
		Assert.Equal("(-0.4, 0.5, 0.0)", camera.position.ToString());
		for (int i = 0; i < 60; i++)
			PlayerLoop.Frame();
		// Left unchecked, 61 frames would carry the camera well past this point, so the expected
		// values show x held at -3 and y at 1.
		Assert.Equal("(-3.0, 1.0, 0.0)", camera.position.ToString());
		// The flag is static, so it switches parallax off for every instance. It also stays false
		// for any test that runs later, because nothing here resets it.
		iCameraParallax.enableParallax = false;
		Input.acceleration = new Vector3(-1, -1, 0);
		PlayerLoop.Frame();
		Assert.Equal("(-3.0, 1.0, 0.0)", camera.position.ToString());
	}

	[Fact]
	public void LoadLevelAddsAndroidSceneBesideOpenScene()
	{
		// Single mode clears the list, so LoadLevel's scene is added beside "scene_main" alone.
		SceneManager.LoadSceneAsync("scene_main", LoadSceneMode.Single);
		new GameObject().AddComponent<LoadLevel>();
		PlayerLoop.Frame();
		Assert.Equal("scene_main, scene_ANDROID", string.Join(", ", SceneManager.scenes));
	}
}
