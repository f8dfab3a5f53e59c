/*
 * Grants rewards by type and drives a reward popup. GetReward adds gems or a boost through
 * InitScript, then passes a SpritesGem sprite index and the amount to InitScript.ShowReward. Show
 * takes such an index and a count, sets the icon and the count label, and activates the object.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Reward : MonoBehaviour
{    
    /// <summary>
    /// Sprite indices listed in the same order as the cases in GetReward.
    /// </summary>
    [HideInInspector]
    public int[] RewardTypeToSpriteId = new int[]
        {
            (int)SpritesGem.SpriteName.Gem,
            (int)SpritesGem.SpriteName.ExtraStep,
            (int)SpritesGem.SpriteName.Additional,
            (int)SpritesGem.SpriteName.Random,
            (int)SpritesGem.SpriteName.Bomb,
        };

    public Sprite[] sprites;
    public Image icon; 
    public Text Count;

    public void Show(int spriteId, int count)
    {
        
        // spriteId indexes sprites directly, so it must be below sprites.Length, and sprites must
        // be filled in SpritesGem.SpriteName order.
        icon.sprite = sprites[spriteId];
        // For example, a count of 3 shows X3.
        Count.text = string.Format("X{0}", count);

        gameObject.SetActive(true);
    }

    public static void GetReward(RewardType type, int amount)
    {
        switch (type)
        {
            case RewardType.Gems:
                InitScript.Instance.AddGems(amount);
                InitScript.Instance.ShowReward((int)SpritesGem.SpriteName.Gem, amount);
                break;
            case RewardType.ExtraMoves:
                InitScript.Instance.AddBoost(BoostType.ExtraMoves, 0, amount);
                InitScript.Instance.ShowReward((int)SpritesGem.SpriteName.ExtraStep, amount);
                break;
            case RewardType.Hand:
                InitScript.Instance.AddBoost(BoostType.Hand, 0, amount);
                InitScript.Instance.ShowReward((int)SpritesGem.SpriteName.Additional, amount);
                break;
            case RewardType.Random_color:
                InitScript.Instance.AddBoost(BoostType.Random_color, 0, amount);
                InitScript.Instance.ShowReward((int)SpritesGem.SpriteName.Random, amount);
                break;
            case RewardType.Bomb:
                InitScript.Instance.AddBoost(BoostType.Bomb, 0, amount);
                InitScript.Instance.ShowReward((int)SpritesGem.SpriteName.Bomb, amount);
                break;
            // Types without a case grant nothing and show no popup.
            default:
                break;
        }
    }
}
