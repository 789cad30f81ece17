/*
 * Places pooled items on free slots taken from a shared list. Awake copies the inspector positions
 * into _listPos. Each spawn removes its slot and hands it to the Item, and Item.DestroyItem gives
 * it back through ReuseTransformPosition, so a slot is not reused until its item is gone.
 * SpawnItem may add one DONGHO first and then fills slots with random non-DONGHO types.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Dentist.Minigame.HitIt
{
    public class ItemSpawner : MonoBehaviour
    {
        /// <summary>
        /// The first instance to wake becomes the shared one.
        /// </summary>
        public static ItemSpawner Instance = null;

        public Transform[] positionItem;
        public GameObject[] itemPrefabs;
        public Transform itemContainer;


        [SerializeField]
        private List<Transform> _listPos;

        void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }
            SetListPositionForItem();
        }

        void Start()
        {

        }

        public void SpawnItem(int number)
        {
            #region Spawn Donghoat
            // Range(0, 10) yields 0 to 9, so matching 2 gives a DONGHO one time in ten.
            int randomDongHo = UnityEngine.Random.Range(0, 10);

            if (randomDongHo == 2)
            {
                TypeItem type = TypeItem.DONGHO;
                GameObject item = null;
                // Takes the first prefab whose Item type matches, so prefab order decides ties.
                for (int i = 0, length = itemPrefabs.Length; i < length; ++i)
                {
                    Item temp = itemPrefabs[i].GetComponent<Item>();
                    if (temp.typeItem == type)
                    {
                        item = itemPrefabs[i];
                        break;
                    }
                }
                int randomTemp = UnityEngine.Random.Range(0, _listPos.Count);
                Vector3 tempPosition = _listPos[randomTemp].localPosition;

                GameObject tempObj = ObjectPool.current.GetObject(item);
                tempObj.transform.SetParent(itemContainer, false);
                tempObj.transform.localPosition = tempPosition;
                tempObj.SetActive(true);

                Item tempItem = tempObj.GetComponent<Item>();
                tempItem.transformPosition = _listPos[randomTemp];
                _listPos.RemoveAt(randomTemp);
            }

            #endregion

            // The bound is inclusive, so number+1 draws are made. For example, number 2 gives
            // three draws, and any DONGHO draw is skipped, so fewer items may appear.
            for (int j = 0; j <= number; ++j)
            {
                // Draws an index below the count of TypeItem names and casts it to the enum, so
                // DONGHO can be drawn here too.
                int random = UnityEngine.Random.Range(0, System.Enum.GetNames(typeof(TypeItem)).Length);
                TypeItem type = (TypeItem)random;
                if (type == TypeItem.DONGHO)
                {
                    continue;
                }
                GameObject item = null;
                for (int i = 0, length = itemPrefabs.Length; i < length; ++i)
                {
                    Item temp = itemPrefabs[i].GetComponent<Item>();
                    if (temp.typeItem == type)
                    {
                        item = itemPrefabs[i];
                        break;
                    }
                }
                int randomTemp = UnityEngine.Random.Range(0, _listPos.Count);
                Vector3 tempPosition = _listPos[randomTemp].localPosition;

                GameObject tempObj = ObjectPool.current.GetObject(item);
                // The slot's localPosition is applied after parenting, so it is read as a position
                // within itemContainer.
                tempObj.transform.SetParent(itemContainer, false);
                tempObj.transform.localPosition = tempPosition;
                tempObj.SetActive(true);

                Item tempItem = tempObj.GetComponent<Item>();
                // The item keeps its slot so that it can return it when destroyed.
                tempItem.transformPosition = _listPos[randomTemp];
                _listPos.RemoveAt(randomTemp);
            }
        }

        void SetListPositionForItem()
        {
            _listPos = new List<Transform>();

            for (int i = 0; i < positionItem.Length; ++i)
            {
                _listPos.Add(positionItem[i]);
            }
        }
        /// <summary>
        /// Duplicates are not checked, so each caller must return a slot only once.
        /// </summary>
        public void ReuseTransformPosition(Transform aTransPos)
        {
            _listPos.Add(aTransPos);
        }
    }
}
