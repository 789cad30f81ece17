using System.Collections;
using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    /// <summary>
    /// The pooled "+N" time label that ItemBird shows over a picked-up tooth.
    /// </summary>
    public class SetAnimation : MonoBehaviour
    {
        /// <summary>
        /// Rises 1.5 over 10 frames, falls 1.0 over 10 frames, as HitIt's ScoreItem does, then
        /// returns itself to the pool.
        /// </summary>
        private IEnumerator Move()
        {
            for (int i = 0; i < 20; ++i)
            {
                transform.localPosition += new Vector3(0.0f, i < 10 ? 0.15f : -0.1f, 0.0f);
                yield return new WaitForEndOfFrame();
            }
            ObjectPool.current.PoolObject(this.gameObject);
        }

        public void MoveItemAnimation()
        {
            StartCoroutine(Move());
        }
    }
}
