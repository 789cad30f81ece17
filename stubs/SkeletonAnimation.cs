// Stand-in for Spine's SkeletonAnimation (the Spine runtime for Unity): it holds timeScale, and
// the animation runs while it is above zero. Nothing is drawn.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public float timeScale = 1f;
}
