/*
 * A tappable item that pops up, waits to be hit and reports its reward to GameController. OnEnable
 * restarts a three-second lifetime and the ShowItem animation, and taps are accepted only once
 * that animation has finished. A completed HitItem animation adds score, or time for BOM and
 * DONGHO, and then pools the item. Expiry and hits both go through DestroyItem, which returns the
 * item's spawn slot to ItemSpawner.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

namespace Dentist.Minigame.HitIt
{
    public class Item : MonoBehaviour, IPointerClickHandler
    {
        public TypeItem typeItem;
        private float _timeLife = 3.0f;
        private bool _isLife;
        private Animation _anim;
        private bool _isShowItemAnimStop;
        private bool _isHitItemAnimStop;

        /// <summary>
        /// Shown on the first tap of a RANGXICH item; a second tap is needed to hit it.
        /// </summary>
        public GameObject childOfRangXich;
        public GameObject childOfBom;
        public int itemScore;

        /// <summary>
        /// Spawn slot taken from ItemSpawner. It is cleared on return, so one item never hands it
        /// back twice.
        /// </summary>
        public Transform transformPosition;
        void Awake()
        {
            _anim = gameObject.GetComponent<Animation>();
        }

        void OnEnable()
        {
            // Pooled items are reused, so the markers and flags from the previous life are reset
            // here.
            if (childOfBom != null)
            {
                childOfBom.SetActive(false);
            }
            if (childOfRangXich != null)
            {
                childOfRangXich.SetActive(false);
            }
            _isShowItemAnimStop = false;
            _isHitItemAnimStop = false;
            _timeLife = 3.0f;
            PlayShowItemAnimation();
        }

        #region IPointerClickHandler implementation
        public void OnPointerClick(PointerEventData eventData)
        {
            // Taps are ignored before ShowItem finishes and after a hit has started.
            if (_isShowItemAnimStop)
            {
                if (typeItem != TypeItem.RANGXICH)
                {
                    // Clearing the flag blocks further taps while the hit animation plays.
                    _isShowItemAnimStop = false;
                    PlayHitItemAnimation();
                    AudioMinigame.Instance.PlayAudioHitItem();

                    if (typeItem == TypeItem.BOM)
                    {
                        if (childOfBom != null)
                        {
                            if (!childOfBom.activeSelf)
                            {
                                childOfBom.SetActive(true);
                            }
                            else
                            {
                                _isShowItemAnimStop = false;
                            }
                        }
                    }

                }
                else
                {
                    // RANGXICH keeps the flag set, so the first tap only reveals its child and the
                    // second tap plays the hit.
                    AudioMinigame.Instance.PlayAudioHitItem();
                    if (childOfRangXich != null)
                    {
                        if (!childOfRangXich.activeSelf)
                        {
                            childOfRangXich.SetActive(true);
                        }
                        else
                        {
                            _isShowItemAnimStop = false;
                            PlayHitItemAnimation();
                        }
                    }
                }
            }
        }

        #endregion
        void Update()
        {
            // When the lifetime runs out, the item is removed without any score or time being
            // awarded.
            if (_timeLife > 0.0f)
            {
                _timeLife -= Time.deltaTime;
            }
            else
            {
                _timeLife = 0.0f;
                _isLife = true;
                DestroyItem();
            }
        }
		void ResetTimeLife()
		{
			_timeLife = 3.0f;
			_isLife = false;
		}

        private void PlayShowItemAnimation()
        {
            _isShowItemAnimStop = false;
            _anim.Play("ShowItem");
            StartCoroutine(WaitForAnimationEnd(_anim, 1));
        }

        private void PlayHitItemAnimation()
        {
            // Restarting the lifetime delays expiry by a full three seconds from the hit.
            ResetTimeLife();
            _isHitItemAnimStop = false;
            _anim.Play("HitItem");
            StartCoroutine(WaitForAnimationEnd(_anim, 2));
        }

        private IEnumerator WaitForAnimationEnd(Animation animation, int type)
        {
            // The do-while waits at least one frame before reading isPlaying, then polls every
            // frame.
            do
            {
                yield return null;
            }
            while (animation.isPlaying);

            if (type == 1)
            {
                _isShowItemAnimStop = true;
            }
            else if (type == 2)
            {
                _isHitItemAnimStop = true;
            }

            // Only a finished hit awards anything; an unhit item ending its ShowItem animation
            // skips this block.
            if (_isHitItemAnimStop)
            {
                if (typeItem == TypeItem.BOM || typeItem == TypeItem.DONGHO)
                {
                    // For BOM and DONGHO, itemScore goes to AddTimer rather than AddScore; both
                    // cases show the same floating number.
                    GameController.Instance.AddTimer(itemScore);
                    GameController.Instance.SetScoreAnimation(this.gameObject.transform.localPosition, itemScore);
                }
                else
                {
                    GameController.Instance.AddScore(itemScore);
                    GameController.Instance.SetScoreAnimation(this.gameObject.transform.localPosition, itemScore);
                }
                DestroyItem();
            }


        }

        private void DestroyItem()
        {
            ObjectPool.current.PoolObject(this.gameObject);
            
            if (transformPosition != null)
            {
                // Returning the slot lets ItemSpawner place a new item there.
                ItemSpawner.Instance.ReuseTransformPosition(transformPosition);
                transformPosition = null;
            }
            ResetTimeLife();
        }
}
}
