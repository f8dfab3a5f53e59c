/*
 * Checks the static TargetHolder.level against the listed tutorial levels, and shows the tutorial
 * object when asked.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour {
	public static TutorialManager Instance;

	public List<int> tutorialLevels;
	public GameObject tutorial;

	void Awake() {
		Instance = this;
	}

	public bool HasTutorial() {
		return tutorialLevels.Contains(TargetHolder.level);
	}

	public void StartTutorial() {
		tutorial.SetActive(true);
	}
}
