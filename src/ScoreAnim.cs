/*
 * Deactivates its own GameObject when ScoreAnimEnd is called.
 */
using UnityEngine;

public class ScoreAnim : MonoBehaviour
{
    public void ScoreAnimEnd()
    {
        this.gameObject.SetActive(false);
    }
}
