using UnityEngine;
/// <summary>
/// The chest; BiPha breaks it.
/// </summary>
public class RuongCS : MonoBehaviour
{
    public void BiPha()
    {
        Destroy(gameObject);
    }
}
