/*
 * Keeps a boss's fight numbers, which Init fills after the boss is created, and exposes the most
 * recently awakened boss through Instance.
 */
using UnityEngine;

public class Boss : MonoBehaviour {
	public static Boss Instance;

	public int hp;
	public int firstAttackRound;
	public int attackFrequency;
	public int obstacleAttackNum;
	public int resistance;

	void Awake() {
		Instance = this;
	}

	public void Init(int _hp, int _firstAttackRound, int _attackFrequency, int _obstacleAttackNum, int _resistance) {
		hp = _hp;
		firstAttackRound = _firstAttackRound;
		attackFrequency = _attackFrequency;
		obstacleAttackNum = _obstacleAttackNum;
		resistance = _resistance;
	}
}
