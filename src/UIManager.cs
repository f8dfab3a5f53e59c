/*
 * Shares the normal and gray UI materials through the static Instance.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    public Material UIShaderMaterial;
    public Material GrayShaderMaterial;

    void Awake()
    {
        Instance = this;
    }
}
