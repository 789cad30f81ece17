/*
 * Follows the target upward by changing only the camera's y.
 */
using UnityEngine;

namespace Dentist.Minigame.JumpNow
{
    public class CameraFollow : MonoBehaviour
    {
        public Transform target;
        public float yOffset;
        public bool startFollow;

        void Awake()
        {

        }

        void Update()
        {
            // && binds tighter than ||, so the camera follows in PLAYING regardless of
            // startFollow, and in GAMEOVER only once SetCameraFollow has run.
            if (GameController.Instance.gameState == GameState.PLAYING || GameController.Instance.gameState == GameState.GAMEOVER && startFollow)
            {
                // Targets below y 0 leave the camera where it is.
                if (target.position.y >= 0)
                {
                    this.transform.position = new Vector3(this.transform.position.x, target.position.y + yOffset, this.transform.position.z);
                }
            }
        }

        public void SetCameraFollow()
        {
            startFollow = true;
        }
    }
}
