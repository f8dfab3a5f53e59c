/*
 * Spawns the player character or the wolf boss as a sibling of this object, replacing any earlier
 * one, and once the field animation ends turns on the particle mask and starts a tutorial if one
 * exists.
 */
using UnityEngine;

public class GameFieldAnim : MonoBehaviour {
	public GameObject RedHatPrefeb;
	public GameObject BigGrayWolfPrefeb;

	public Vector3 CharacterPosition;

	private GameObject CurrentPlayer;

	private void EndAnimGamField() {
		ParticleManager.Instance.ActiveMask ();

		if (TutorialManager.Instance.HasTutorial ()) {
			TutorialManager.Instance.StartTutorial ();
		}
	}

	/// <summary>
	/// Clears both singleton references and destroys the previous character before spawning, so a
	/// stale instance is never reused.
	/// </summary>
	public void InitCharacter(BossType _bossType) {
		if (Boss.Instance != null) {
			Boss.Instance = null;
		}

		if (Character.Instance != null) {
			Character.Instance = null;
		}

		if (CurrentPlayer != null) {
			Destroy(CurrentPlayer );
		}
			
		// BossType.None spawns the red-hat character at scale 0.6; unlisted types spawn nothing.
		switch (_bossType) {
		case BossType.None:
			CurrentPlayer = Instantiate (RedHatPrefeb , Vector3.zero , Quaternion.identity );
			// Parenting comes before setting localPosition, so CharacterPosition is measured in
			// the parent's space.
			CurrentPlayer.transform.parent = this.transform.parent;
			CurrentPlayer.transform.localScale = Vector3.one * 0.6f;
			CurrentPlayer.transform.localPosition = CharacterPosition;
			break;
		case BossType.BigGrayWolf:

			CurrentPlayer = Instantiate(BigGrayWolfPrefeb,Vector3.zero ,Quaternion.identity );
			CurrentPlayer.transform.parent = this.transform.parent;
			CurrentPlayer.transform.localScale = new Vector3(0.9f ,0.9f ,0.9f );
			CurrentPlayer.transform.localPosition = CharacterPosition;

			// Boss.Instance was nulled above, so this call depends on it being assigned again
			// during Instantiate.
			Boss.Instance.Init(AnalyticalLevelData.Instance.bossHP ,AnalyticalLevelData.Instance.firstAttckRound ,AnalyticalLevelData.Instance.attFrequence ,AnalyticalLevelData.Instance.obstacleAttNum, AnalyticalLevelData.Instance.resistance);
			break;
		default:
			break;
		}
	}
}
