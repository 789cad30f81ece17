/*
 * Keeps the camera xOffset units right of the target's x while the game is playing, leaving height
 * and depth unchanged; in any other state it stays put.
 */
using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    public class CameraFollow : MonoBehaviour
    {

        public Transform target;

        public float xOffset;

        public bool startFollow;

        void Awake()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (GameController.Instance.gameState == GameState.PLAYING)
            {
                transform.position = new Vector3(target.position.x + xOffset, transform.position.y, transform.position.z);
            }
        }
    }
}
