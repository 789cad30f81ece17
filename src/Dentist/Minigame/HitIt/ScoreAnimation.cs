/*
 * Spawns a pooled floating score label at a given position under this object. SetAnimationMove
 * picks one of five template objects by score value and activates it. It then takes a copy from
 * ObjectPool and hands the copy to ScoreItem, which makes it rise, fall and return itself to the
 * pool. _scoreItem first holds the chosen template and then the spawned copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dentist.Minigame.HitIt
{
    public class ScoreAnimation : MonoBehaviour
    {
        GameObject _scoreItem;
        public GameObject score1;
        public GameObject score2;
        public GameObject score3;
        public GameObject score4;
        public GameObject score5;

        void Awake()
        {
        }

        private IEnumerator Move()
        {
            {
                float delta = 1.5f;
                int loop = 20;
                float rate = delta / loop;
                
                for (int i = 0; i < loop; ++i)
                {
                    _scoreItem.transform.localPosition += new Vector3(0.0f, rate, 0.0f);
                    yield return new WaitForEndOfFrame();
                }
            }
            {
                float delta = 1.0f;
                int loop = 10;
                float rate = delta / loop;
                
                for (int i = 0; i < loop; ++i)
                {
                    _scoreItem.transform.localPosition -= new Vector3(0.0f, rate, 0.0f);
                    yield return new WaitForEndOfFrame();
                }
            }
            ObjectPool.current.PoolObject(_scoreItem);
        }

        void SetStartPosition(Vector3 aPos)
        {
            _scoreItem.transform.localPosition = aPos;
        }

        public void SetAnimationMove(Vector3 aPos, int aScore)
        {
            // Only 200, 100, 40, -5 and 5 are mapped. Any other value reuses the last _scoreItem,
            // which after an earlier call is a spawned copy rather than a template.
            switch (aScore)
            {
                case 200 :
                    _scoreItem = score1;
                    break;

                case 100 :
                    _scoreItem = score2;
                    break;

                case 40 :
                    _scoreItem = score3;
                    break;

                case -5 :
                    _scoreItem = score4;
                    break;

                case 5 :
                    _scoreItem = score5;
                    break;
            }

            _scoreItem.gameObject.SetActive(true);

            GameObject tempScore = ObjectPool.current.GetObject(_scoreItem);
            // worldPositionStays false keeps the copy's local transform values under this object.
            tempScore.transform.SetParent(this.gameObject.transform, false);
            tempScore.SetActive(true);

            // Reassigning before SetStartPosition makes the position apply to the copy, not to the
            // template.
            _scoreItem = tempScore;

            SetStartPosition(aPos);
            tempScore.GetComponent<ScoreItem>().BeginMove();
        }
    }
}
