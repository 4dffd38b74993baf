/*
 * Sorts the screen's aspect ratio into one of a fixed set of buckets and caches the result in a
 * static field that every instance shares. Each instance holds one settings entry per bucket,
 * editable in the Inspector. On enable it picks the entry for the current bucket and, if that
 * entry is active, may deactivate the object and sets its local x/y position and optionally its
 * scale.
 */
using UnityEngine;

public class ResolutionAdapter : MonoBehaviour
{
	[System.Serializable] public class RResolutionAdapt
	{
		public bool active;
		public bool enabled;
		public ResolutionAdapter.Resolution resolution;
		public Vector2 position;
		public Vector2 scale;
		
		public RResolutionAdapt(ResolutionAdapter.Resolution res)
		{
			resolution = res;
		}
	}

	public enum Resolution
	{
		None = 0,
		Screen4x3,
		Screen16x11,
		Screen3x2,
		Screen16x10,
		Screen5x3,
		Screen1024x600,
		Screen16x9,
		Other
	}
	/// <summary>
	/// None means the ratio has not been computed yet. After the first read the value is fixed, so
	/// later screen size changes are ignored.
	/// </summary>
	private static Resolution _resolution = Resolution.None;
	public RResolutionAdapt resolution16x9 = new RResolutionAdapt(Resolution.Screen16x9);
	public RResolutionAdapt resolution16x10 = new RResolutionAdapt(Resolution.Screen16x10);
	public RResolutionAdapt resolution16x11 = new RResolutionAdapt(Resolution.Screen16x11);
	public RResolutionAdapt resolution3x2 = new RResolutionAdapt(Resolution.Screen3x2);
	public RResolutionAdapt resolution4x3 = new RResolutionAdapt(Resolution.Screen4x3);
	public RResolutionAdapt resolution1024x600 = new RResolutionAdapt(Resolution.Screen1024x600);
	public RResolutionAdapt resolution5x3 = new RResolutionAdapt(Resolution.Screen5x3);

	public static Resolution resolution
	{
		get
		{
			if (_resolution == Resolution.None)
			{
				// Longer side over shorter side, so portrait and landscape give the same ratio.
				// For example, 1080x1920 gives 1.777, which falls into Screen16x9.
				float ratio = (float)Mathf.Max(Screen.width, Screen.height)
						/ Mathf.Min(Screen.width, Screen.height);
				// Each upper bound sits slightly above its nominal ratio. Checks run in ascending
				// order, so the first bound the ratio reaches picks the bucket.
				if (ratio <= 1.343334f) // 4/3 = 1.333
                    _resolution = Resolution.Screen4x3;
                else if (ratio <= 1.464546f) // 16/11 = 1.455
                    _resolution = Resolution.Screen16x11;
                else if (ratio <= 1.51f) // 3/2 = 1.5
                    _resolution = Resolution.Screen3x2;
                else if(ratio <= 1.61f) // 16/10 = 1.6
                    _resolution = Resolution.Screen16x10;
				else if(ratio <= 1.676667f) // 5/3 = 1.666
					_resolution = Resolution.Screen5x3;
				else if(ratio <= 1.72) // 1024/600 = 1.7066
					_resolution = Resolution.Screen1024x600;
				else if (ratio <= 1.787778f) // 16/9 = 1.77
					_resolution = Resolution.Screen16x9;
				else
					_resolution = Resolution.Other;
			}
			return _resolution;
		}
	}
	
	void OnEnable()
	{
		RResolutionAdapt res = null;
		// Other has no case, so res stays null and the object is left unchanged.
		switch (resolution)
		{
			case Resolution.Screen5x3: res = resolution5x3; break;
			case Resolution.Screen4x3: res = resolution4x3; break;
			case Resolution.Screen3x2: res = resolution3x2; break;
			case Resolution.Screen16x9: res = resolution16x9; break;
			case Resolution.Screen16x10: res = resolution16x10; break;
            case Resolution.Screen16x11: res = resolution16x11; break;
			case Resolution.Screen1024x600: res = resolution1024x600; break;
		}
		
		if (res != null && res.active) {
			
			// The position and scale below are still applied to the deactivated object.
			if (!res.enabled)
                gameObject.SetActiveRecursively(false);			
			// Only x and y are replaced; the existing z is kept.
			Vector3 rightPosition = transform.localPosition;
			rightPosition.x = res.position.x;
			rightPosition.y = res.position.y;
			transform.localPosition = rightPosition;
			// A zero scale.x means no scale was set, so the current scale is kept. Otherwise z is
			// forced to 1.
			if (res.scale.x != 0)
				transform.localScale = new Vector3(res.scale.x, res.scale.y, 1);
		}
	}
}
