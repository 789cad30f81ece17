/*
 * Builds the sort-tools board: the homes that tools are sorted into, and a vertical queue of tools
 * whose types come from the homes in play. Start places two homes of distinct random types, then
 * six tools stacked 2.5 units apart, with the sixth hidden as a buffer. When a tool is used up,
 * the caller must call RemoveToolItemQueue first and then NextSpawnToolItem. That reveals the
 * buffer, adds a new hidden one above it, flags the new head and scrolls every queued tool down
 * one slot. SpawnHomItem2 adds more homes mid-game from the types not yet used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Dentist.Minigame.SortTools {
	public class HomItemSpawner : MonoBehaviour
	{
		public static HomItemSpawner Instance = null;
		public Transform[] posHomItem;
		
		public Transform leftContainer;
		public Transform rightContainer;
		
		public GameObject[] itemPrefab;
		
		/// <summary>
		/// _indexItem holds the type indices not yet given a home.
		/// </summary>
		private List<int> _indexItemStore;
		private List<int> _indexItem;
		
		/// <summary>
		/// The types that have a home in play; tool types are drawn only from here, so every tool
		/// has a matching home.
		/// </summary>
		[SerializeField]	private List<TypeItem> _typeItem;
		
		public Queue<GameObject> toolItemQueue;

		private Vector3 _beginItemPos1 = new Vector3(0f, -4.5f, 0f);

		public GameObject lastToolItemInQueue;
		// Use this for initialization
		private void Awake()
		{
			if(Instance == null){
				Instance = this;
			}
			
			toolItemQueue = new Queue<GameObject>();
			_typeItem = new List<TypeItem>();
			_indexItemStore = new List<int>();
			_indexItem = new List<int>();
			// Each index serves both as a TypeItem value and as an itemPrefab index, so the prefab
			// order must follow the enum and the array needs at least four entries.
			for (int i = 0; i < 4; i++) {
				_indexItem.Add (i);
				_indexItemStore.Add (i);
			}
		}
		
		void Start () {
			SpawnHomItem();
			SpawnToolItem();
		}
		
		public void SpawnHomItem()
		{	
			for(int i=0; i<2; i++){
				//Pick random item
				int t_rd = Random.Range (0, _indexItem.Count);	
				TypeItem t_type = (TypeItem)_indexItem[t_rd];
				_typeItem.Add(t_type);
				
				GameObject t_homItem = Instantiate (itemPrefab [ _indexItem [t_rd] ]) as GameObject;
				// Even slots go to the right container and odd slots to the left.
				if (i % 2 == 0) {
					t_homItem.transform.SetParent (rightContainer, false);
				} else {
					t_homItem.transform.SetParent (leftContainer, false);
				}
				t_homItem.transform.localPosition = posHomItem [i].localPosition;
				_indexItem.RemoveAt(t_rd);
			}
		}

		/// <summary>
		/// Needs at least one unused type left in _indexItem; aIndexPos chooses both the slot and
		/// the side.
		/// </summary>
		public void SpawnHomItem2(int aIndexPos){
			//Pick random item
			int t_rd = Random.Range (0, _indexItem.Count);	
			GameObject t_homItem = Instantiate (itemPrefab [ _indexItem [t_rd] ]) as GameObject;
			if (aIndexPos % 2 == 0) {
				t_homItem.transform.SetParent (rightContainer, false);
			} else {
				t_homItem.transform.SetParent (leftContainer, false);
			}
			t_homItem.transform.localPosition = posHomItem [aIndexPos].localPosition;
			TypeItem t_type = (TypeItem)_indexItem[t_rd];
			_typeItem.Add(t_type);
			_indexItem.RemoveAt(t_rd);
		}
		
		public void SpawnToolItem()
		{
			for(int i = 0 ; i<6 ; i++){
				// Sampled with replacement, so several tools in a row can share a type.
				int t_rd = Random.Range(0, _typeItem.Count);
				TypeItem t_type = _typeItem[t_rd];

				GameObject t_toolItem = ToolItemSpawner.Instance.SpawnToolItem(t_type);
				// Local y values run -4.5, -2, 0.5, 3, 5.5 and 8.
				t_toolItem.transform.localPosition = new Vector3(_beginItemPos1.x, _beginItemPos1.y + 2.5f * i, _beginItemPos1.z);
				// The top tool stays inactive as the buffer that NextSpawnToolItem reveals.
				if(i == 5){
					lastToolItemInQueue = t_toolItem;
					t_toolItem.SetActive(false);
				}
				toolItemQueue.Enqueue(t_toolItem);
				// Peek always returns the first queued tool, so only the head is flagged, however
				// often this runs.
				SetFirstToolItemInQueue();
			}
		}
		
		public void NextSpawnToolItem(){
			lastToolItemInQueue.SetActive(true);
			// The buffer's world position is reused as the new tool's local position, 2.5 higher.
			Vector3 t_pos = lastToolItemInQueue.transform.position;
			int t_rd = Random.Range(0, _typeItem.Count);
			TypeItem t_type = _typeItem[t_rd];
			GameObject t_toolItem = ToolItemSpawner.Instance.SpawnToolItem(t_type);
			t_toolItem.transform.localPosition = new Vector3(t_pos.x, t_pos.y + 2.5f, t_pos.z );
			t_toolItem.SetActive(false);
			lastToolItemInQueue = t_toolItem;
			toolItemQueue.Enqueue(t_toolItem);
			SetFirstToolItemInQueue();
			// The new buffer is already queued here, so it scrolls with the others and keeps the
			// 2.5 spacing.
			ScrollAllToolItem();
		}
		//Set first element in queue to be move
		public void SetFirstToolItemInQueue(){	
			GameObject firstItem = toolItemQueue.Peek();
			ToolItem t_item = firstItem.GetComponent<ToolItem>();
			t_item.isFirstElement = true;
		}
		/// <summary>
		/// Only dequeues; ToolItem.DestroyItem returns the object to the pool.
		/// </summary>
		public void RemoveToolItemQueue(){
			toolItemQueue.Dequeue();
		}
		
		private void ScrollAllToolItem(){
			foreach(GameObject t_item in toolItemQueue){
				StartCoroutine(MoveToolItem(t_item.transform));
			}
		}
		
		/// <summary>
		/// Moves the tool down 2.5 units in 10 steps of 0.25, one per frame end.
		/// </summary>
		private IEnumerator MoveToolItem(Transform trans){
			float delta = 2.5f;
			int loop = 10;
			float rate = delta / loop;
			
			for(int i =0 ; i < loop ; i++){
				trans.localPosition = new Vector3(trans.localPosition.x, trans.localPosition.y - rate, trans.localPosition.z);
				yield return new WaitForEndOfFrame();
			}
		}
	}
}
