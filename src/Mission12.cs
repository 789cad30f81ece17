/*
 * Drives a two-step treatment of one spot. Touching it with Tool1 swaps in the bleed sprite and
 * counts down Tool1's mission entry. Touching it with Tool2 afterwards swaps in cream and starts a
 * fade; when the fade ends, Tool2's entry is counted down, a star is shown and the object is
 * destroyed. Progress is recorded in GameStatic lists so that Start can restore the bleed state
 * when the scene is loaded again.
 */
using UnityEngine;

public class Mission12 : MonoBehaviour
{
	public Sprite bleed;
	public Sprite cream;
	public GameObject Tool1;
	public GameObject Tool2;
	bool _bait;
	bool _done;
	Color _newColor = Color.white;

	DeletedList newDelete;
	public GameObject doneStar;
	// Use this for initialization
	void Start ()
	{
		newDelete = new DeletedList (gameObject.name, 1);
		_bait = false;
		_done = false;
		// A matching name in DeletedObject restores the bleed sprite at full alpha and sets _bait,
		// so only the Tool2 step remains.
		foreach (DeletedList deleted in GameStatic.DeletedObject) {
			if (deleted.NameObject == gameObject.name) {
				_newColor.a = 0f;
				GetComponent<SpriteRenderer> ().color = _newColor;
				if (_newColor.a <= 0f) {
					GetComponent<SpriteRenderer> ().sprite = bleed;
					_newColor.a = 1f;
					GetComponent<SpriteRenderer> ().color = _newColor;
					_bait = true;
				}
			}
		}

		foreach (DeletedList deleted in GameStatic.DeleteObject_2) {
			if (deleted.NameObject == gameObject.name) {
				Debug.Log ("ĐKKKM11");
				if (deleted.isScar) {
					Debug.Log ("ĐKKKM");
					_bait = true;
					GetComponent<SpriteRenderer> ().sprite = bleed;
				}
			}
		}
	}
	// Update is called once per frame
	void Update ()
	{
		// Alpha drops by 0.005 per frame, so a fade from 1 takes about 200 frames before the
		// mission entry is updated.
		if (_done) {
			_newColor.a -= 0.005f;
			GetComponent<SpriteRenderer> ().color = _newColor;
			if (_newColor.a <= 0f) {
				foreach (DataManager data in GameStatic.nhiemvu) {
					if (data.missionName == Tool2.name) {
						
						data.number--;
						GameStatic.DeletedObject.Add (new DeletedList (gameObject.name, 1));
						if (data.number <= 0) {
							GameStatic.Done_mission = true;
						}
						doneStar.GetComponent<DoneStar> ().TimeLife = 0f;
						doneStar.SetActive (true);
						doneStar.transform.position = this.transform.position;
						Debug.Log ("ĐKKKM44");
						newDelete.isScar = false;
						GameStatic.DeletedObject.Add (newDelete);
						Destroy (this.gameObject);
						break;
					}
				}
			}
		}
	}

	void OnTriggerEnter2D (Collider2D colli)
	{
		// Once _bait is set, another Tool1 contact cannot count the mission entry again.
		if (Tool1.name == colli.name && !_bait) {
			_newColor.a = 0f;
			GetComponent<SpriteRenderer> ().color = _newColor;
			if (_newColor.a <= 0f) {
				GetComponent<SpriteRenderer> ().sprite = bleed;
				_newColor.a = 1f;
				GetComponent<SpriteRenderer> ().color = _newColor;
				foreach (DataManager data in GameStatic.nhiemvu) {
					if (data.missionName == Tool1.name) {
						data.number--;
						newDelete.isScar = true;
						Debug.Log ("ĐKKKM22 : " + data.number);
						GameStatic.DeleteObject_2.Add (newDelete);
						if (data.number <= 0) {
							Debug.Log ("ĐKKKM55 : " + data.number);
							GameStatic.Done_mission = true;
						}
						_bait = true;

						break;
					}
				}
			}
		}
		Debug.Log (_bait);
		if (Tool2.name == colli.name && _bait) {
			GetComponent<SpriteRenderer> ().sprite = cream;
			_done = true;

		}
	}
}
