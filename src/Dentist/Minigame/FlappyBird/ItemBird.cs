/*
 * Drives one pooled pickup in the flappy game. While playing, tooth items drift upward once they
 * come within a unit of the screen's right edge. Any trigger contact calls DestroyItem. That plays
 * a thunder effect for MAYBLACK, or a time-bonus popup and sound for other types. It then returns
 * the item to ObjectPool and removes it from ItemSpawner's list, so the spawner can refill.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    public class ItemBird : MonoBehaviour
    {

        public ItemType itemType;

        private Camera _mainCamera;

        /// <summary>
        /// Visible world size of the orthographic main camera, computed once in Awake; an
        /// orthographicSize of 5 and aspect of 1.5 give a height of 10 and width of 15 units.
        /// </summary>
        private float _heightScreen;

        private float _widthScreen;

        /// <summary>
        /// Seconds added to the game timer when a non-MAYBLACK item is collected, applied only when
        /// timerPlusObj is set.
        /// </summary>
        public int timerPlus;

        public GameObject setAnimation;

        public GameObject timerPlusObj;

        private Animation _thunderAnim;

        void Awake(){
            _mainCamera = Camera.main;
            _heightScreen = _mainCamera.orthographicSize * 2;
            _widthScreen = _mainCamera.aspect * _heightScreen;
        }

        void OnBecameVisible()
        {
        }

        void OnWillRenderObject()
        {
        }

        // Update is called once per frame
        void Update()
        {
            if (GameController.Instance.gameState == GameState.PLAYING)
            {
                if (itemType == ItemType.TEETHBLUE || itemType == ItemType.TEETHPINK)
                {
                    // The threshold is camera x plus half the width plus 1; with width 15 and
                    // camera at x 10, items rise once their x drops below 18.5.
                    if(gameObject.transform.position.x < _mainCamera.transform.position.x + _widthScreen / 2 + 1){
                        transform.Translate(Vector3.up * Time.deltaTime * 2);
                    }
                }
            }
            // Items more than one unit past the left edge are recycled with no effect or time
            // bonus, which also empties listItem so the spawner refills.
            if(gameObject.transform.position.x < _mainCamera.transform.position.x - _widthScreen / 2 - 1 ){
                ObjectPool.current.PoolObject(gameObject);
                ItemSpawner.Instance.listItem.Remove(gameObject);
            }
        }

        /// <summary>
        /// Fires for any collider that enters the trigger, not only the bird.
        /// </summary>
        void OnTriggerEnter2D(Collider2D other)
        {
            DestroyItem();
        }

        public void DestroyItem(){
            if (itemType == ItemType.MAYBLACK)
            {
                ThunderAnimation();
            }
            else
            {
                PlusScoreAnimation();
                AudioMinigame.Instance.PlayBirdItem();
            }
            ObjectPool.current.PoolObject(gameObject);
            ItemSpawner.Instance.listItem.Remove(gameObject);
        }

        public void ThunderAnimation()
        {
            if(setAnimation != null){
                GameObject itemContainer = GameObject.Find("ItemContainer");
                GameObject thunder = ObjectPool.current.GetObject(setAnimation);
                thunder.SetActive(true);
                if(itemContainer != null)
                {
                    thunder.transform.SetParent(itemContainer.transform, false);
                    // Copies the item's local coordinates, so the effect lines up with the item
                    // only when both sit under the same parent.
                    thunder.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y,gameObject.transform.localPosition.z) ;
                }
                _thunderAnim = thunder.GetComponent<Animation>();
                _thunderAnim.Play();
            }
        }

        public void PlusScoreAnimation(){
            if(timerPlusObj != null){
                GameObject itemContainer = GameObject.Find("ItemContainer");
                GameObject textTimer = ObjectPool.current.GetObject(timerPlusObj);
                textTimer.SetActive(true);
                if(itemContainer != null){
                    textTimer.transform.SetParent(itemContainer.transform, false);
                    // Places the popup 2.5 units above the item; the time bonus below is still
                    // granted when ItemContainer is not found and the popup is neither parented
                    // nor animated.
                    textTimer.transform.localPosition = new Vector3(gameObject.transform.localPosition.x,gameObject.transform.localPosition.y + 2.5f,gameObject.transform.localPosition.z) ;
                    textTimer.GetComponent<SetAnimation>().MoveItemAnimation();
                }
                GameController.Instance.timer.AddTimer(timerPlus);
            }
        }

        IEnumerator WaitForAnimationEnd(Animation animation)
        {
            do
            {
                yield return null;
            } while (animation.isPlaying);
            ObjectPool.current.PoolObject(timerPlusObj);
        }

    }
}
