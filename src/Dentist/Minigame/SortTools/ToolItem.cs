/*
 * A draggable tool in the sort-tools queue. Dragging past world x -1.1 or 1.2 calls
 * GameController.OnMoveItem with the side. HomItem, which listens on onMoveItem, answers through
 * OnMoveToolItem or OnWarningToolItem, and this class listens on onToolItemMove and
 * onWarningToolItem. Only the queue head, flagged isFirstElement, reacts. While playing it glides
 * and shrinks toward the home's position. On arrival, DestroyItem pools it, advances the spawner's
 * queue and adds a point, and at saved scores 6 and 12 it adds a third and then a fourth home.
 */
using UnityEngine;
using UnityEngine.EventSystems;
namespace Dentist.Minigame.SortTools {
	public class ToolItem: MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler {
		public TypeItem type;
		public bool isFirstElement;
		private Transform _trans;
		private Camera _mainCamera;

		private bool _isMove;
		private Vector3 _targetPos;
		private Vector3 _velocity = Vector3.zero;
		
		//Target data scale for element
		private Vector3 _targetScale = new Vector3(0.4f, 0.4f, 1f);
		
		//Play warning when move wrong
		private Animation _anim;

		// Use this for initialization
		private void Awake () {
			_trans = gameObject.transform;
			_mainCamera = Camera.main;
			_anim = gameObject.GetComponent<Animation>();
		}
		
		private void Start () {
			GameController.Instance.onToolItemMove += HandleToolItemMove;
			GameController.Instance.onWarningToolItem += HandleWarningToolItem;
		}
		
		// Update is called once per frame
		private void Update () {
			if(GameController.Instance != null){
				if(GameController.Instance.gameState == GameState.PLAYING){
					
					if(_isMove){
						// The smooth time is five frame lengths, so the tool closes in within a
						// few frames.
						_trans.position = Vector3.SmoothDamp(_trans.position, _targetPos, ref _velocity, Time.deltaTime*5f);
					
						//Scaling nen tool item 
						_trans.localScale = Vector3.Lerp(_trans.localScale, _targetScale, Time.deltaTime*5f);
						
						// Within 0.01 units counts as arrived.
						if(Vector3.Distance(_trans.position, _targetPos)<= 0.01)
						{
							DestroyItem ();
							_isMove = false;
						}
					}
				}
			}
		}
		
		//Interface

		public void OnBeginDrag (PointerEventData eventData)
		{
		}

		public void OnDrag (PointerEventData eventData)
		{
			if(GameController.Instance != null && GameController.Instance.gameState != GameState.PLAYING){
				return;
			}

			// Between -1.1 and 1.2 nothing is sent; OnDrag fires on every pointer move, so a drag
			// past the edge sends repeated requests.
			Vector3 temp_worldPos = _mainCamera.ScreenToWorldPoint(Input.mousePosition);
			
			if(temp_worldPos.x < -1.1f){
				GameController.Instance.OnMoveItem(type, isFirstElement, true);
				return;
			}
			
			if(temp_worldPos.x > 1.2f){
				GameController.Instance.OnMoveItem(type, isFirstElement, false);
				return;
			}
		}

		public void OnEndDrag (PointerEventData eventData)
		{
		}
		
		//Handle Move event Item
		private void HandleToolItemMove(Vector3 aPosition, TypeItem aType, bool isFirstElement){
			//Only move first tool item in queue
			if(type == aType && this.isFirstElement && !_isMove){
				// The !_isMove check ignores repeated requests once the glide has started.
				_isMove = true;
				_targetPos = aPosition;
				
				//Play sond event
				AudioMinigame.Instance.PlayAudioSortTool();
			}
		}
		
		//Destroy
		public void DestroyItem(){
			
			// Restores full scale and drops the head flag before pooling, so a reused object
			// starts fresh.
			_trans.localScale = Vector3.one;
			isFirstElement = false;

			ObjectPool.current.PoolObject(this.gameObject);

			// Dequeue must come first so that NextSpawnToolItem flags the next tool as head.
			HomItemSpawner.Instance.RemoveToolItemQueue();
			HomItemSpawner.Instance.NextSpawnToolItem();
			
			GameController.Instance.AddScore(1);

			// Read right after AddScore(1); 6 adds a home in slot 2 on the right, and 12 adds one
			// in slot 3 on the left.
			int _temScore = PlayerPrefs.GetInt(GameController.Instance.keyScore);

			if(_temScore == 6)
			{
				HomItemSpawner.Instance.SpawnHomItem2(2);
			}else if(_temScore == 12){
				HomItemSpawner.Instance.SpawnHomItem2(3);
			}
		}
		
		private void HandleWarningToolItem(bool isFirstElement){
			// Skipping while the animation plays keeps the repeated drag requests from restarting
			// the warning.
			if(this.isFirstElement && !_anim.isPlaying){
				//Play warning
				_anim.Play();
				
				//Play Sound Error
				AudioMinigame.Instance.PlayAudioSortToolError();
			}
		}
	}
}
