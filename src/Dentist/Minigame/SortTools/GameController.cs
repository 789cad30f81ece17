using UnityEngine;

namespace Dentist.Minigame.SortTools
{
	public class GameController : MonoBehaviour
	{
		public static GameController Instance = null;

		public delegate void MoveItemDelegate (TypeItem aType, bool isFirstElement, bool isLeft);
		public MoveItemDelegate onMoveItem;

		public delegate void ToolItemMoveDelegate (Vector3 aPosition, TypeItem aType, bool isFirstElement);
		public ToolItemMoveDelegate onToolItemMove;

		public delegate void WarningToolItemDelegate (bool isFirstElement);
		public WarningToolItemDelegate onWarningToolItem;

		public GameState gameState;

		public GameChoseItemDialog gameChoseItemDialog;

		public string keyScore = "sorttool_score";

		public void GameResume ()
		{
		}

		public void AddScore (int aScore)
		{
		}

		public void OnMoveItem (TypeItem aType, bool isFirstElement, bool isLeft)
		{
		}

		public void OnMoveToolItem (Vector3 aPosition, TypeItem aType, bool isFirstElement)
		{
		}

		public void OnWarningToolItem (bool isFirstElement)
		{
		}
	}
}
