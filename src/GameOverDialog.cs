/*
 * Final score dialog: OnShow fills its labels from PlayerPrefs using the keys GameController
 * assigns in Awake. Done shows an interstitial, then loads GamePlay when LuckyBoxOk is true and
 * the minigame menu otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverDialog : BaseDialog {

	public Text score;
	public Text hightScore;

	public string keyScore = string.Empty;
	public string keyHightScore = string.Empty;
	
	public override void OnShow ()
	{
		base.OnShow ();
		score.text = PlayerPrefs.GetInt(keyScore).ToString();
		hightScore.text = PlayerPrefs.GetInt(keyHightScore).ToString();
	}

	public void OnlickDone ()
	{

		GameObject.Find("GameServices").transform.GetComponent<AdmobService>().ShowInterstitial();

		//trung luckybox
		if (GameStatic.LuckyBoxOk == true) {
			Application.LoadLevel ("GamePlay");
	
		} else {
			Application.LoadLevel ("miniGameManager");
		}

	}
}
