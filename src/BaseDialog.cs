/*
 * Showing or hiding a dialog just toggles its own GameObject's active state.
 */
using UnityEngine;

public class BaseDialog : MonoBehaviour {

	public virtual void OnShow ()
	{
			this.gameObject.SetActive (true);
	}

	public virtual void OnHide ()
	{
			this.gameObject.SetActive (false);
	}
}
