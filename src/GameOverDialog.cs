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
		// Reads saved values, so a score never written shows as 0.
		int tempCurrentScore = PlayerPrefs.GetInt(keyScore);
		int tempHightScore = PlayerPrefs.GetInt(keyHightScore);
		score.text = tempCurrentScore.ToString();
		hightScore.text = tempHightScore.ToString();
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
