/*
 * Loads the named scene, replacing the scenes now open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayIcon : MonoBehaviour {

	public void LoadScene (string sceneName) {
        SceneManager.LoadScene(sceneName);
        
	}
}
