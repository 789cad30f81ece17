/*
 * Controls the player bird in the flappy minigame. It stays kinematic until GameController calls
 * StartJump. After that, taps seen in Update are applied as an upward impulse in the next
 * FixedUpdate while the game is playing. While playing it also adds a point about every quarter
 * second. Touching an object named "BG" or "MayBlack" calls Die, which reports game over.
 */
using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    public class Bird : MonoBehaviour
    {
        private float force = 1000f;

        private float forwardSpeed = 2f;

        private Rigidbody2D _rigid;

        private bool _jump;

        private bool _isDie;

        private Animator _animator;

        private float _screenHeight;

        public Transform PosLimit;

        private float _posLimitY;

        private float timeScore;

        /// <summary>
        /// Seconds since the last accepted tap. It starts at 0, so taps in the first second are
        /// ignored, and after that at most one tap per second is accepted.
        /// </summary>
        private float timeTouch;

        void Awake()
        {
            _rigid = gameObject.GetComponent<Rigidbody2D>();
            _rigid.isKinematic = true;
            _animator = gameObject.GetComponent<Animator>();
            _animator.SetBool("isDie", false);

            // With no PosLimit assigned the ceiling stays at 0, so the bird is held at y of 0 or
            // below.
            if (PosLimit != null)
            {
                _posLimitY = PosLimit.position.y;
            }
        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetMouseButtonDown(0) && !_isDie && timeTouch >= 1f)
            {
                _jump = true;
                timeTouch = 0;
            }
            timeTouch += Time.deltaTime ;
            if(transform.position.y > _posLimitY)
			{
                Debug.LogError("_posLimitY: " + _posLimitY);
                transform.position = new Vector3(transform.position.x, _posLimitY, transform.position.z);
            }
        }

        void FixedUpdate()
        {
            if (GameController.Instance.gameState == GameState.PLAYING)
            {
                // The remainder is dropped on reset. With a 0.02 s physics step, for example, a
                // point is added every 13 steps (0.26 s) rather than every 12.5.
                if(timeScore >= 0.25f){
                    GameController.Instance.AddScore();
                    timeScore = 0;
                }
                timeScore += Time.fixedDeltaTime;
            }

            if (_jump && GameController.Instance.gameState == GameState.PLAYING)
            {
                _jump = false;
                // Clearing vertical velocity first makes every flap reach the same height however
                // fast the bird was falling, while forward speed is kept.
                _rigid.velocity = new Vector2(_rigid.velocity.x, 0);
                _rigid.AddForce(new Vector2(0, force));
                AudioMinigame.Instance.PlayBirdFlap();
            }
        }

        public void StartJump()
        {
            if (_rigid != null)
            {
                _isDie = false;
                _rigid.isKinematic = false;
                _rigid.velocity = new Vector2(forwardSpeed, 0f);
            }
        }

        public void Die()
        {
            _isDie = true;
            _animator.SetBool("isDie", true);
            GameController.Instance.GameOver();
        }

        void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.name.Equals("BG"))
            {
                Die();
            }
        }

        void OnTriggerEnter2D(Collider2D other)
        {
            if (other.gameObject.name.Equals("MayBlack") || other.gameObject.name.Equals("BG"))
            {
                Die();
            }
        }
    }
}
