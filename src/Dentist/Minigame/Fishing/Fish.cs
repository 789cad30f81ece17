using UnityEngine;

namespace Dentist.Minigame.Fishing
{
    public class Fish : MonoBehaviour
    {
        public Vector3 cacheBeginPosition;

        public void SetLayer(int aLayer)
        {
        }
    }
}
