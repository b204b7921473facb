using UnityEngine;

/// <summary>
/// Shows or hides one name tag object from a button toggle.
/// </summary>
public class NameTagToggle : MonoBehaviour
{

    public GameObject nameTag;
    public bool isPressed = true;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // The state is reapplied every frame, so the tag follows isPressed however it was changed.
        if (isPressed == true)
        {
            nameTag.SetActive(true);
        }
        if (isPressed == false)
        {
            nameTag.SetActive(false);
        }
    }

    public void ShowName()
    {
        // Called by the button; each press flips visibility.
        isPressed = !isPressed;
    }
}
