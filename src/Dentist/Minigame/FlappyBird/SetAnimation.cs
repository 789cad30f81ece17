using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    /// <summary>
    /// The pooled "+N" time label that ItemBird shows over a picked-up tooth.
    /// </summary>
    public class SetAnimation : MonoBehaviour
    {
        public void MoveItemAnimation()
        {
        }
    }
}
