using UnityEngine;
using System.Collections;

public class iCameraParallax : MonoBehaviour {

	private const float SPEED	= 20.0f;
	private const float RATE	= 0.01f;
	private const float MIN_X	= -3;
	private const float MAX_X	= 3;
	private const float MIN_Y	= -2;
	private const float MAX_Y	= 1;
	
	public static bool enableParallax = false;
	
	
	// Use this for initialization
	void Start () {
		enableParallax = true;
		StartCoroutine(startParallax());
	}
	
	// Do smoothed move to directed Vector3 position
	IEnumerator startParallax () {
		// Clearing the static flag stops the loop in every instance on its next pass.
		while (enableParallax) {
			// Get current accelerometer rate
			Vector3 dir = Vector3.zero;
			// x is negated so the camera moves against the tilt.
			dir.x = -Input.acceleration.x;
			dir.y = Input.acceleration.y;
				
			// Normalize the vector
			if (dir.sqrMagnitude > 1)
			dir.Normalize();
				
			// Moving parallax
			dir *= Time.deltaTime;
			// Translate moves in local space, while the clamp below works on world position.
			transform.Translate(dir * SPEED);
			
			// Clamp position to limits
			Vector3 clampedPos = transform.position;
			clampedPos.x = Mathf.Clamp(transform.position.x, MIN_X, MAX_X);
			clampedPos.y = Mathf.Clamp(transform.position.y, MIN_Y, MAX_Y);
			transform.position = clampedPos;
			
			yield return new WaitForSeconds(RATE);
		}
	}
}
