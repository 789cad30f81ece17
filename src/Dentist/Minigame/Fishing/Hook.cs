using UnityEngine;

namespace Dentist.Minigame.Fishing
{
    /// <summary>
    /// The hook at the end of the swinging line. A click while playing and swinging drops it along
    /// the line (THA); a fish it touches is caught and pulled up with it (KEO), and so is an empty
    /// hook at its depth. Back at the top the catch scores and a new fish takes its layer and row.
    /// </summary>
    public class Hook : MonoBehaviour
    {
        public TestLuoicau line;

        public float speed = 8.0f;

        public float depth = 14.0f;

        private Vector3 _beginPosition;

        private Fish _fish;

        void Awake()
        {
            _beginPosition = transform.localPosition;
        }

        void Update()
        {
            if (GameController.Instance.gameState != GameState.PLAYING)
            {
                return;
            }
            switch (line.typeAction)
            {
                case TypeAction.DIDONG:
                    if (Input.GetMouseButtonDown(0))
                    {
                        line.typeAction = TypeAction.THA;
                    }
                    break;
                case TypeAction.THA:
                    // Local moves follow the line's rotation, so the hook runs along the line.
                    transform.localPosition = transform.localPosition - new Vector3(0, speed * Time.deltaTime, 0);
                    if (transform.localPosition.y <= _beginPosition.y - depth)
                    {
                        line.typeAction = TypeAction.KEO;
                    }
                    break;
                case TypeAction.KEO:
                    transform.localPosition = transform.localPosition + new Vector3(0, speed * Time.deltaTime, 0);
                    if (transform.localPosition.y >= _beginPosition.y)
                    {
                        transform.localPosition = _beginPosition;
                        line.typeAction = TypeAction.DIDONG;
                        if (_fish != null)
                        {
                            GameController.Instance.AddScore(_fish.score);
                            AudioMinigame.Instance.PlayAudioFish();
                            ObjectPool.current.PoolObject(_fish.gameObject);
                            SpawnController.Instance.AddFishAfterDestroy(_fish.Layer, _fish.cacheBeginPosition);
                            _fish = null;
                        }
                    }
                    break;
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            Fish fish = other.GetComponent<Fish>();
            if (fish != null && _fish == null && line.typeAction == TypeAction.THA)
            {
                _fish = fish;
                fish.isCatch = true;
                fish.transform.SetParent(transform, true);
                line.typeAction = TypeAction.KEO;
            }
        }
    }
}
