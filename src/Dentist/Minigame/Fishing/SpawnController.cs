/*
 * Places pooled fish at separate lanes inside a container and replaces a fish one at a time. Awake
 * copies the inspector lane array into a private list that SpawnFish draws from and shrinks, so
 * lanes used by one call are not offered again; nothing in this class returns them. Each fish gets
 * a layer and a remembered start position. AddFishAfterDestroy reuses the caller's layer and y for
 * a single random replacement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = System.Random;

namespace Dentist.Minigame.Fishing
{
    public class SpawnController : MonoBehaviour
    {
        /// <summary>
        /// The first instance to wake becomes the shared one; later instances leave it unchanged.
        /// </summary>
        public static SpawnController Instance = null;

        public Transform[] positionFish;
        public Transform container;
        public GameObject[] fishPrefab;
        [SerializeField]
        private List<Transform> _positionList;
        public float minPositionSpawnY = -2.5f;
        public float maxPostitionSpawnY = -8.25f;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            _positionList = new List<Transform>();
            for (int i = 0; i < positionFish.Length; ++i)
            {
                _positionList.Add(positionFish[i]);
            }
        }

        void Start()
        {
        }

        public void SpawnFish()
        {
            // Integer Range excludes the max, so 3 to 5 fish spawn; each takes and removes one
            // lane, e.g. five lanes and four fish leave one.
            int number = UnityEngine.Random.Range(3, 6);
            for (int i = 0; i < number; ++i)
            {
                int rand = UnityEngine.Random.Range(0, _positionList.Count);
                GameObject tempObj = ObjectPool.current.GetObject(fishPrefab[rand]);
                // localPosition is set before SetParent with worldPositionStays false, which keeps
                // these local values under container.
                tempObj.transform.localPosition = new Vector3(-15, _positionList[rand].localPosition.y, 0);
                tempObj.transform.SetParent(container, false);
                tempObj.SetActive(true);
                Fish tempFish = tempObj.GetComponent<Fish>();
                tempFish.SetLayer(i + 1);
                tempFish.cacheBeginPosition = tempObj.transform.localPosition;
                _positionList.RemoveAt(rand);
            }
        }

        public void AddFishAfterDestroy(int aLayer,Vector3 aPosition)
        {
            int rand = UnityEngine.Random.Range(0, fishPrefab.Length);
            GameObject tempObj = ObjectPool.current.GetObject(fishPrefab[rand]);
            tempObj.transform.SetParent(container, true);
            tempObj.transform.localPosition = new Vector3(-15, aPosition.y, 0);
            tempObj.SetActive(true);

            Fish tempFish = tempObj.GetComponent<Fish>();
            tempFish.SetLayer(aLayer);
            tempFish.cacheBeginPosition = aPosition;
        }
    }
}
