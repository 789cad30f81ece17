/*
 * A home target for one TypeItem, sitting left or right of x = 0. On a move request for its type,
 * it either sends its position to GameController or asks for a warning.
 */
using UnityEngine;

namespace Dentist.Minigame.SortTools {
	public class HomItem : MonoBehaviour {
		public TypeItem type;
		private Transform _trans;
		
		private void Awake(){
			_trans = gameObject.transform;
		}
		private void Start () {
			GameController.Instance.onMoveItem += HandleMoveItem;
		}
		
		
		private void HandleMoveItem(TypeItem aType, bool isFirstElement, bool isLeft){
			
			if(type == aType){	
				// && binds tighter than ||, so a home left of 0 accepts left drags and one right
				// of 0 accepts right drags; exactly at 0, neither matches.
				if(_trans.position.x < 0 && isLeft || (_trans.position.x > 0 && !isLeft)){
					GameController.Instance.OnMoveToolItem(_trans.position, aType, isFirstElement);
				}else{
					GameController.Instance.OnWarningToolItem(isFirstElement);
				}
			}
		}	
	}
}
