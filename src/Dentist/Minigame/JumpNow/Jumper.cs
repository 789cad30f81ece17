using UnityEngine;

namespace Dentist.Minigame.JumpNow
{
	/// <summary>
	/// The one who climbs: still until play starts, then it falls under gravity, each item it
	/// touches sends it up again, and the mouse steers it sideways.
	/// </summary>
	public class Jumper : MonoBehaviour
	{
		/// <summary>
		/// Upward speed of every jump; 13 under gravity 9.81 climbs about 8.6 units, a little more
		/// than the 8 between item groups.
		/// </summary>
		public float jumpSpeed = 13f;

		public int itemScore = 10;

		private Rigidbody2D _rigid;
		private float _highest;

		void Awake ()
		{
			_rigid = gameObject.GetComponent<Rigidbody2D> ();
			// Kinematic until StartJump so it does not fall during the countdown.
			_rigid.isKinematic = true;
		}

		void Update ()
		{
			if (GameController.Instance.gameState != GameState.PLAYING) {
				return;
			}

			Camera cam = Camera.main;
			// While the mouse is held the jumper eases sideways to it; paused, deltaTime is 0.
			if (Input.GetMouseButton (0)) {
				Vector3 mouse = cam.ScreenToWorldPoint (Input.mousePosition);
				transform.position = Vector3.Lerp (transform.position, new Vector3 (mouse.x, transform.position.y, transform.position.z), 10f * Time.deltaTime);
			}

			// A screen's height below its highest point it has missed all it climbed: the game is
			// over, and the camera follows the fall.
			if (transform.position.y > _highest) {
				_highest = transform.position.y;
			}
			if (transform.position.y < _highest - 2f * cam.orthographicSize) {
				GameController.Instance.GameOver ();
			}
		}

		public void StartJump ()
		{
			_rigid.isKinematic = false;
			Jump ();
			AudioMinigame.Instance.PlayAudioJumping ();
		}

		private void Jump ()
		{
			_rigid.velocity = new Vector2 (_rigid.velocity.x, jumpSpeed);
		}

		void OnTriggerEnter2D (Collider2D other)
		{
			if (other.GetComponent<ItemScript> () == null || GameController.Instance.gameState != GameState.PLAYING) {
				return;
			}
			Jump ();
			GameController.Instance.AddScore (itemScore);

			// An item of any group above the lowest means the lowest has been passed: it leaves
			// the queue and a new group is added on top.
			if (SpawnItemController.Instance.GetIndexItemGroupQueue (other.transform.parent.gameObject) > 0) {
				SpawnItemController.Instance.RemoveItemGroupFromQueue ();
			}
		}
	}
}
