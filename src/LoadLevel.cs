/*
 * On start, asynchronously loads scene_ANDROID additively, keeping the current scene loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadLevel : MonoBehaviour {
	void Start () {
		SceneManager.LoadSceneAsync("scene_ANDROID",LoadSceneMode.Additive);
	}
	void Update () {
	
	}
}
