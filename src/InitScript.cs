/*
 * Keeps the player's gems, lives and per-boost counts in one shared instance, and hands reward
 * display to the popup's Reward component.
 */
using UnityEngine;

public class InitScript : MonoBehaviour
{
    public static InitScript Instance;

    public int gems;
    public int lives;
    /// <summary>
    /// Indexed by BoostType.
    /// </summary>
    public int[] boostCount = new int[4];
    public GameObject rewardPopup;

    void Awake()
    {
        Instance = this;
    }

    public void AddGems(int count)
    {
        gems += count;
    }

    public void AddBoost(BoostType type, int price, int count)
    {
        // The price comes off gems, so a price of 0 adds boosts while gems stay unchanged.
        gems -= price;
        boostCount[(int)type] += count;
    }

    public void SpendLife(int count)
    {
        lives -= count;
    }

    public void ShowReward(int spriteId, int count)
    {
        rewardPopup.GetComponent<Reward>().Show(spriteId, count);
    }
}
