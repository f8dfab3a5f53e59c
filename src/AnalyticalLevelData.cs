/*
 * Holds one level's boss settings and exposes the last awakened instance through the static
 * Instance.
 */
using UnityEngine;

public class AnalyticalLevelData : MonoBehaviour {
	public static AnalyticalLevelData Instance;

	public int bossHP;
	public int firstAttckRound;
	public int attFrequence;
	public int obstacleAttNum;
	public int resistance;

	void Awake() {
		Instance = this;
	}
}
