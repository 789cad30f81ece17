/*
 * Loads the "GameFishing" scene asynchronously when OnClickPlay is invoked.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Dentist.Minigame.Fishing
{
    public class Button : MonoBehaviour
    {
        public void OnClickPlay()
        {
            Application.LoadLevelAsync("GameFishing");
        }
    }
}
