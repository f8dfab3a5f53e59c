using UnityEngine;

public class ParticleManager : MonoBehaviour {
	public static ParticleManager Instance;

	public GameObject mask;

	void Awake() {
		Instance = this;
	}

	public void ActiveMask() {
		mask.SetActive(true);
	}

	/// <summary>
	/// The particle objects are this object's children.
	/// </summary>
	public void ReCollectParticleSystem() {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
