/*
 * On activation, plays a game-over clip, enables Buy, shows Free and sets its look and
 * clickability by the free-boost count, then plays the panel animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreFailed : MonoBehaviour
{
    void OnEnable()
    {
        SoundBase.Instance.SoundBaseAudioSource.PlayOneShot(SoundBase.Instance.gameOver[0]);
        transform.Find("Banner/Buy").GetComponent<Button>().interactable = true;

        GameObject go = transform.Find("Banner/Free").gameObject;
        go.SetActive(true);

        // Below the limit Free gets the normal UI material and accepts clicks; at or above it, it
        // turns gray and is disabled.
        if (ADHelper.Instance.GetFreeBoostCount < ADHelper.Instance.FREE_BOOST_COUNT)
        {
            go.GetComponent<Image>().material = UIManager.Instance.UIShaderMaterial;
            go.GetComponent<Button>().interactable = true;
        }
        else
        {
            go.GetComponent<Image>().material = UIManager.Instance.GrayShaderMaterial;
            go.GetComponent<Button>().interactable = false;
        }

        gameObject.GetComponent<Animation>().Play();
    }
}
