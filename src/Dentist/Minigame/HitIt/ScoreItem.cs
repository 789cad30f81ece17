/*
 * Moves its own object up and back down over twenty frames, then returns it to ObjectPool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dentist.Minigame.HitIt
{
    public class ScoreItem : MonoBehaviour
    {
        private IEnumerator Move()
        {
            {
                // It rises 1.5 in 10 steps of 0.15, then falls 1.0 in steps of 0.1, ending 0.5
                // above the start.
                float delta = 1.5f;
                int loop = 10;
                float rate = delta / loop;

                for (int i = 0; i < loop; ++i)
                {
                    transform.localPosition += new Vector3(0.0f, rate, 0.0f);
                    // WaitForEndOfFrame advances one step per rendered frame, so the speed depends
                    // on the frame rate.
                    yield return new WaitForEndOfFrame();
                }
            }
            {
                float delta = 1.0f;
                int loop = 10;
                float rate = delta / loop;

                for (int i = 0; i < loop; ++i)
                {
                    transform.localPosition -= new Vector3(0.0f, rate, 0.0f);
                    yield return new WaitForEndOfFrame();
                }
            }
            ObjectPool.current.PoolObject(this.gameObject);
        }

        public void BeginMove()
        {
            StartCoroutine(Move());
        }
    }
}
