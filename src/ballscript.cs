using UnityEngine;

/// <summary>
/// The player ball's component. Manager plays its coin clip for each coin.
/// </summary>
public class ballscript : MonoBehaviour
{
    public AudioClip coin;
}
