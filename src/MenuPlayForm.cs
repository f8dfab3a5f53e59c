/*
 * Closes the play menu by switching off its own object.
 */
using UnityEngine;

public class MenuPlayForm : MonoBehaviour
{
    public void CloseMenu()
    {
        gameObject.SetActive(false);
    }
}
