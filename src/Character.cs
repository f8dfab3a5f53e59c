/*
 * Marks the player character and exposes the last awakened one through Instance.
 */
using UnityEngine;

public class Character : MonoBehaviour {
	public static Character Instance;

	void Awake() {
		Instance = this;
	}
}
