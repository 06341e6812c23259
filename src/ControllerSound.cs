using UnityEngine;
/// <summary>
/// Plays clip id of amthanh through the AudioSource beside it.
/// </summary>
public class ControllerSound : MonoBehaviour
{
    public static ControllerSound sound;
    public AudioClip[] amthanh;
    void Awake()
    {
        sound = this;
    }
    public void Sound5(int id)
    {
        GetComponent<AudioSource>().PlayOneShot(amthanh[id]);
    }
}
