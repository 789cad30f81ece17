/*
 * Any 2D trigger contact returns this item to the pool and plays the jump sound.
 */
using UnityEngine;

namespace Dentist.Minigame.JumpNow {
	public class ItemScript : MonoBehaviour {

		void OnTriggerEnter2D (Collider2D other)
		{
			ObjectPool.current.PoolObject (gameObject);

            AudioMinigame.Instance.PlayAudioJump();
        }

	}
}
