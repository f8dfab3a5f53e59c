using UnityEngine;

public class TargetHolder : MonoBehaviour
{
    /// <summary>
    /// Static, so the chosen level persists across scene loads even without this object.
    /// </summary>
    public static int level = 0;

	// Use this for initialization
	void Start ()
    {
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
