// Stand-in for the game's ad service (AdMob): it shows no ad, and logs that one was asked for.
using UnityEngine;

public class AdmobService : MonoBehaviour
{
    public void ShowInterstitial()
    {
        Debug.Log("AdmobService: interstitial asked for (no ad is shown)");
    }
}
