using UnityEngine;

namespace Dentist.Minigame.Fishing
{
    /// <summary>
    /// Swims right along its row and starts the row again at cacheBeginPosition once past x 15;
    /// stops while caught on the hook. Pooled, not destroyed.
    /// </summary>
    public class Fish : MonoBehaviour
    {
        public Vector3 cacheBeginPosition;

        public float speed = 2.0f;

        public int score = 5;

        public bool isCatch;

        private int _layer;

        void OnEnable()
        {
            isCatch = false;
        }

        void Update()
        {
            if (isCatch)
            {
                return;
            }
            transform.localPosition = transform.localPosition + new Vector3(speed * Time.deltaTime, 0, 0);
            if (transform.localPosition.x > 15)
            {
                transform.localPosition = cacheBeginPosition;
            }
        }

        /// <summary>
        /// The layer is the sprite's sorting order; a replacement fish gets the caught one's.
        /// </summary>
        public void SetLayer(int aLayer)
        {
            _layer = aLayer;
            GetComponent<SpriteRenderer>().sortingOrder = aLayer;
        }

        public int Layer
        {
            get { return _layer; }
        }
    }
}
