/*
 * Spawns rows of pooled pickups ahead of the camera for the flappy game. Each call picks one
 * random ItemType and uses the first prefab whose ItemBird has that type. It places 2 to 5 copies,
 * starting just off the right screen edge, at random heights. listItem tracks the current row, and
 * ItemBird removes entries as items are collected or scroll away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Dentist.Minigame.FlappyBird
{
    /// <summary>
    /// Spawns a new row of items when fewer than two remain.
    /// </summary>
    public class ItemSpawner : MonoBehaviour
    {
        public static ItemSpawner Instance = null;

        public GameObject[] itemPrefabs;

        public Transform itemContainer;

        private Camera _mainCamera;

        private float _heightScreen;

        private float _widthScreen;

        private float _minPositionY = -4.5f;

        private float _maxPositionY = 5f;

        public List<GameObject> listItem ;

        void Awake()
        {
            if(Instance == null){
                Instance = this;
            }
            listItem = new List<GameObject>();
            _mainCamera = Camera.main;
            _heightScreen = _mainCamera.orthographicSize * 2;
            _widthScreen = _mainCamera.aspect * _heightScreen;
        }

        void Start()
        {
            SpawnItem();
        }

        void Update()
        {
            // Count under 2 triggers a new group of 2 to 5, so up to 1 old item is dropped from
            // the list without being recycled.
            if (listItem != null && listItem.Count < 2)
            {
                SpawnItem();
            }
        }

        /// <summary>
        /// Sinh ra những items
        /// </summary>
        public void SpawnItem()
        {
            if (listItem != null)
            {
                // Clearing only drops the references; any leftover item stays active and pools
                // itself once it passes the left edge.
                listItem.Clear();
            }
            Vector3 position = Vector3.zero;
            // x is advanced before each placement, so with width 15 and camera at local x 10 the
            // first non-MAYBLACK item lands at 10 + 7.5 + 2 + 3 = 22.5.
            position.x = _mainCamera.transform.localPosition.x + _widthScreen / 2 + 2;

            Array enumArray = Enum.GetValues(typeof(ItemType));
            // The random index is cast straight to the enum, so ItemType values must run from 0
            // upward in declaration order.
            int randomItemType = UnityEngine.Random.Range(0, enumArray.Length);
            ItemType itemType = (ItemType)randomItemType;

            int randomItemNumber = UnityEngine.Random.Range(2, 6);

            GameObject itemSelected = null;

            // Every ItemType that can be drawn needs a matching prefab here, and every prefab must
            // carry an ItemBird.
            for (int i = 0; i < itemPrefabs.Length; i++)
            {
                ItemBird item = itemPrefabs[i].GetComponent<ItemBird>();
                if (item.itemType == itemType)
                {
                    itemSelected = itemPrefabs[i];
                    break;
                }
            }

            for (int i = 0; i < randomItemNumber; i++)
            {
                GameObject item = ObjectPool.current.GetObject(itemSelected);
                item.transform.SetParent(itemContainer, false);
                item.SetActive(true);
                if (itemType == ItemType.TEETHBLUE || itemType == ItemType.TEETHPINK)
                {
                    position.y = UnityEngine.Random.Range(_minPositionY, _maxPositionY);
                }
                else
                {
                    position.y = UnityEngine.Random.Range(_minPositionY, _maxPositionY);
                }

                // MAYBLACK items are spaced 5 units apart and others 3, so a row of five MAYBLACK
                // items spans 20 units from first to last.
                if (itemType == ItemType.MAYBLACK)
                {
                    position.x += 5f;
                }
                else
                {
                    position.x += 3f;
                }

                item.transform.localPosition = position;
                listItem.Add(item);
            }
        }
    }
}
