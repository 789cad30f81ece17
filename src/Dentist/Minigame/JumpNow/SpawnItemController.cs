/*
 * Builds the collectible layout for the jump minigame. Item prefabs are picked at random, taken
 * from the pool and arranged into square, line or triangle groups under parentItem. Whole group
 * prefabs are stacked 8 units apart in a first-in, first-out queue. Start fills the queue with
 * five groups, and each RemoveItemGroupFromQueue call takes the oldest off and adds one above the
 * newest, so removals alone keep five queued. Awake must create the queue before Start or any
 * other caller touches it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 

namespace Dentist.Minigame.JumpNow {
	
	public class SpawnItemController : MonoBehaviour {

		/// <summary>
		/// Candidates for single items; each slot picks one uniformly at random, so the array must
		/// be non-empty.
		/// </summary>
		public GameObject[] itemPrefabs;

		/// <summary>
		/// Common container for every spawned group, so group positions are local to it.
		/// </summary>
		public Transform parentItem;


		// ====== spawn group

		public GameObject[] itemGroupPrefabs;



		/// <summary>
		/// Live groups, oldest first; the front is the one RemoveItemGroupFromQueue takes.
		/// </summary>
		public Queue<GameObject> itemGroupQueue;

		/// <summary>
		/// Holds the removed group's GroupPosition.groupIndex, which is passed on to
		/// AddItemGroupToQueue.
		/// </summary>
		private int indexItemGroupRemoved;
		/// <summary>
		/// Newest group and the stacking anchor; AddItemGroupToQueue reads its y, so SpawnItemGroup
		/// must have set it first.
		/// </summary>
		private GameObject lastItemGroupInQueue;

		// ====== singleton ====== //
		public static SpawnItemController Instance = null;

		/// <summary>
		/// Creates the queue and claims the singleton; a later instance keeps its own queue but
		/// does not replace Instance.
		/// </summary>
		void Awake () {
			itemGroupQueue = new Queue<GameObject> ();

			if (Instance == null) {
				Instance = this;
			}
		}

		void Start ()
		{		
			SpawnItemGroup ();
		}


		/// <summary>
		/// Lays totalItem random items in rows of nColum, 0.5 units apart across and 1.2 units down
		/// per row. With nColum 3 and totalItem 7 the rows hold 3, 3 and 1. An nColum of 0 makes
		/// the modulo throw.
		/// </summary>
		public void SpawnGroupSquare(int nRow, int nColum, int totalItem)
		{
			// An empty GameObject becomes the group root; passing false keeps local coordinates
			// instead of preserving world position.
			GameObject parentGroup = new GameObject ();
			parentGroup.name = "Square";
			parentGroup.transform.SetParent (parentItem, false);
			Vector3 tempPosition = Vector3.zero;
			int arrayLenght = itemPrefabs.Length;
			int tempRow = 0;
			int tempColum = 0;
			// Counting from 1 lets i % nColum reach zero right after each full row, which starts
			// the next row at column 0.
			for (int i = 1; i <= totalItem; i++) {
				// random
				int indexRandom = Random.Range(0, arrayLenght);
				GameObject itemObj = ObjectPool.current.GetObject(itemPrefabs[indexRandom]);
				itemObj.transform.SetParent(parentGroup.transform, false);
				itemObj.SetActive(true);

				itemObj.transform.localPosition = new Vector3 (tempPosition.x + 0.5f *  tempColum, tempPosition.y - 1.2f * tempRow, 
				                                                tempPosition.z);
				tempColum++;
				if (i % nColum == 0) {
					tempRow++;
					tempColum = 0;
				}
			}
		}

		/// <summary>
		/// Row j holds 2j+1 items, running right from x 0 one unit apart, with each row 1.5 units
		/// lower. With aLayer 3 the rows hold 1, 3 and 5 items, 9 in total, in a right-angled
		/// shape.
		/// </summary>
		public void SpawnGroupTriangle(int aLayer)
		{
			GameObject parentGroup = new GameObject ();
			parentGroup.name = "Triangle";
			parentGroup.transform.SetParent (parentItem, false);
			Vector3 tempPosition = Vector3.zero;
			int arrayLenght = itemPrefabs.Length;
			int tempColum = 0;
			int tempRow = 0;
			for (int j = 0; j < aLayer; j++) {
				tempColum = 0;
				for (int i = 0; i <= j * 2; i++) {
						// random
					int indexRandom = Random.Range(0, arrayLenght);
					GameObject itemObj = ObjectPool.current.GetObject(itemPrefabs[indexRandom]);
					itemObj.transform.SetParent(parentGroup.transform, false);
					itemObj.SetActive(true);
					itemObj.transform.localPosition = new Vector3 (tempPosition.x + 1f *tempColum, tempPosition.y - 1.5f *tempRow, 
					                                               tempPosition.z);
					tempColum++;
				}
				tempRow++;				
			}
		}

		/// <summary>
		/// Same row counts as SpawnGroupTriangle, but the columns run leftwards from x 0.
		/// </summary>
		public void SpawnGroupTriangle2(int aLayer)
		{
			GameObject parentGroup = new GameObject ();
			parentGroup.name = "Triangle2";
			parentGroup.transform.SetParent (parentItem, false);
			Vector3 tempPosition = Vector3.zero;
			int arrayLenght = itemPrefabs.Length;
			int tempColum = 0;
			int tempRow = 0;
			for (int j = 0; j < aLayer; j++) {
				tempColum = 0;
				for (int i = 0; i <= j * 2; i++) {
					// random
					int indexRandom = Random.Range(0, arrayLenght);
					GameObject itemObj = ObjectPool.current.GetObject(itemPrefabs[indexRandom]);
					itemObj.transform.SetParent(parentGroup.transform, false);
					itemObj.SetActive(true);
					itemObj.transform.localPosition = new Vector3 (tempPosition.x - 1f *tempColum, tempPosition.y - 1.5f *tempRow, 
					                                               tempPosition.z);
					tempColum++;
				}
				tempRow++;				
			}
		}

		/// <summary>
		/// Vertical column with 1.2 units between items; the inclusive bound places totalItem + 1
		/// items, so 4 gives 5.
		/// </summary>
		public void SpawnGroupLine(int totalItem)
		{
			GameObject parentGroup = new GameObject ();
			parentGroup.name = "Line";
			parentGroup.transform.SetParent (parentItem, false);
			Vector3 tempPosition = Vector3.zero;
			int arrayLenght = itemPrefabs.Length;
			for (int i = 0; i <= totalItem; i++) {
				// random
				int indexRandom = Random.Range(0, arrayLenght);
				GameObject itemObj = ObjectPool.current.GetObject(itemPrefabs[indexRandom]);
				itemObj.transform.SetParent(parentGroup.transform, false);
				itemObj.SetActive(true);
				itemObj.transform.localPosition = new Vector3 (tempPosition.x, tempPosition.y - 1.2f *i, 
				                                               tempPosition.z);
			}			
		}

		/// <summary>
		/// Each layer starts one unit further left, so rows of 2*layer+1 items stay centred on x 0;
		/// layer 2 spans x -2 to 2.
		/// </summary>
		public void SpawnGroupIsoscelesTriangle(int aLayer)
		{
			GameObject parentGroup = new GameObject ();
			parentGroup.name = "IsoscelesTriangle";
			parentGroup.transform.SetParent (parentItem, false);
			Vector3 tempPosition = Vector3.zero;
			int arrayLenght = itemPrefabs.Length;
			int tempColum = 0;
			int tempRow = 0;			
			for (int layer = 0; layer < aLayer; layer++) {
				Vector3 tempGroupPosition = new Vector3 (tempPosition.x - 1f * layer, tempPosition.y, tempPosition.z);
				tempColum = 0;
				for (int i = 0; i <= layer * 2; i++) {
					// random
					int indexRandom = Random.Range(0, arrayLenght);
					GameObject itemObj = ObjectPool.current.GetObject(itemPrefabs[indexRandom]);
					itemObj.transform.SetParent(parentGroup.transform, false);
					itemObj.SetActive(true);
					itemObj.transform.localPosition = new Vector3 (tempGroupPosition.x + 1f *tempColum, tempGroupPosition.y - 1.5f *tempRow, 
					                                               tempGroupPosition.z);
					tempColum++;
				}
				tempRow++;				
			}
		}

		public void SpawnGroupZicRac()
		{
		}

		/// <summary>
		/// Places five random group prefabs from y 3 upward, 8 units apart (3, 11, 19, 27, 35).
		/// Each group's groupIndex is set to its spawn order, and the fifth becomes the anchor.
		/// Every group prefab needs a GroupPosition with a non-empty positionX.
		/// </summary>
		public void SpawnItemGroup()
		{
			Vector3 tempPosition = new Vector3 (0f, 3f, 0f);
			int arrayLenght = itemGroupPrefabs.Length;



			for (int i = 0; i < 5; i++) {
				// random
				int indexRandom = Random.Range(0, arrayLenght);
				GameObject groupObj = ObjectPool.current.GetObject(itemGroupPrefabs[indexRandom]);
				groupObj.transform.SetParent(parentItem.transform, false);
				groupObj.SetActive(true);
				GroupPosition gPosition = groupObj.GetComponent<GroupPosition>();
				float[] position = gPosition.positionX;

				// position object
				int index = Random.Range(0, position.Length);
				gPosition.groupIndex = i;
				groupObj.transform.localPosition = new Vector3 (position[0], tempPosition.y + 8f *i, 
				                                               tempPosition.z);

				itemGroupQueue.Enqueue(groupObj);	
				if (i== 4) {
					lastItemGroupInQueue = groupObj;
				}
			}			
		}


		/// <summary>
		/// Appends one random group 8 units above the current newest, at a random x from that
		/// prefab's positionX, and makes it the new anchor.
		/// </summary>
		public void AddItemGroupToQueue(int index)
		{
			Vector3 tempPosition = lastItemGroupInQueue.transform.position;

			int arrayLenght = itemGroupPrefabs.Length;
			

			// random
			int indexRandom = Random.Range(0, arrayLenght);
			GameObject groupObj = ObjectPool.current.GetObject(itemGroupPrefabs[indexRandom]);
			groupObj.transform.SetParent(parentItem.transform, false);
			groupObj.SetActive(true);
			GroupPosition gPosition = groupObj.GetComponent<GroupPosition>();
			float[] position = gPosition.positionX;
		
			// position object
			int positionIndex = Random.Range(0, position.Length);
			groupObj.transform.localPosition = new Vector3 (position[positionIndex], tempPosition.y + 8f, 
			                                                tempPosition.z);			
			itemGroupQueue.Enqueue(groupObj);
			lastItemGroupInQueue = groupObj;
		}

		
		/// <summary>
		/// Takes the oldest group off and at once adds a replacement above the newest, so the stack
		/// keeps climbing. Dequeue throws InvalidOperationException when the queue is empty.
		/// </summary>
		public void RemoveItemGroupFromQueue()
		{
			GameObject groupObj = itemGroupQueue.Dequeue();
			GroupPosition gPosition = groupObj.GetComponent<GroupPosition>();
			indexItemGroupRemoved = gPosition.groupIndex;
			ObjectPool.current.GetObject(groupObj);
			Destroy (groupObj);
			AddItemGroupToQueue (indexItemGroupRemoved);		
		}

		/// <summary>
		/// Returns the group's position counted from the oldest (0), or -1 when it is not queued;
		/// each call copies the queue into a new array.
		/// </summary>
		public int GetIndexItemGroupQueue(GameObject itemGroup)
		{
			return System.Array.IndexOf (itemGroupQueue.ToArray (), itemGroup);
		}


	}
}
