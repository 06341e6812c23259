using UnityEngine;
/// <summary>
/// The scene's touch camera; a creature sets khoa to false while it is pressed.
/// </summary>
public class TouchCamera : MonoBehaviour
{
    public static TouchCamera instance;
    public bool khoa = true;
    void Awake()
    {
        instance = this;
    }
}
