using UnityEngine;

/// <summary>
/// The component of each obstacle group. Manager zeroes timer when it places the group at the
/// Spawner; the group hides itself once it has been out 15 seconds, long enough to cross the screen,
/// so that GenerateNum finds an inactive group again.
/// </summary>
public class blockgroup : MonoBehaviour
{
    public float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 15f)
        {
            gameObject.SetActive(false);
        }
    }
}
