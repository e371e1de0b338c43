/*
 * Closes the application; this has no effect in the Unity editor.
 */
using UnityEngine;

public class Quit : MonoBehaviour {

	public void Wyjscie () {
        Application.Quit();
	}
}
