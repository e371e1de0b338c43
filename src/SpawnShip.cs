/*
 * Spawns the ship prefab at index ship at this object's position and rotation.
 */
using UnityEngine;

public class SpawnShip : MonoBehaviour {
    public int ship;
    public GameObject[] statki = new GameObject[4];
	// Use this for initialization
	void Start () {
        Instantiate(statki[ship], transform.position, transform.rotation);
	}
}
