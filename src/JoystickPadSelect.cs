/*
 * Lets four directional buttons step a cursor through rows of menu items. TransformList holds the
 * rows, and the static JoystickPadSelect instance forwards each button to the current list, which
 * places the cursor on the chosen item's collider through AO.cursor. Building a TransformList
 * needs a live instance, because its constructor registers itself as the current list. Each button
 * also sets InputManagerRenvevik.joystickMode.
 */
using UnityEngine;
using System.Collections.Generic;

public class JoystickPadSelect : MonoBehaviour {

	private static JoystickPadSelect instance = null;
	public static JoystickPadSelect Instance {
		get { return instance; }
	}

	void Awake () {
		instance = this;
	}
	void OnDisable () {
		instance = null;
	}

	public TransformList currentList;
	public void SetCurrentList (TransformList newList) {
		currentList = newList;
	}

	void RightButton () {
		InputManagerRenvevik.joystickMode = true;
		currentList.cyclePosX();
	}
	void LeftButton () {
		InputManagerRenvevik.joystickMode = true;
		currentList.cycleNegX();
	}
	void TopButton () {
		InputManagerRenvevik.joystickMode = true;
		currentList.cyclePosY();
	}
	void BottomButton () {
		InputManagerRenvevik.joystickMode = true;
		currentList.cycleNegY();
	}

	public class TransformList {

		private List<List<Transform>> transformsList = new List<List<Transform>>();
		/// <summary>
		/// When set, the vertical buttons step along the row instead of between rows.
		/// </summary>
		public bool singleDimension;

		public TransformList (Transform parentTrans, string names) {
			AddTransformsByName(0, parentTrans, names);
			instance.SetCurrentList(this);
			currentPlace = new Vector2Int(0, -1);

			if (InputManagerRenvevik.joystickMode) {
				cyclePosX();
			}
		}

		public void AddTransformsByName(int listNum, Transform parentTrans, string names) {
			// Pads the outer list with empty rows so listNum is a valid index; adding to row 2 of
			// an empty list creates rows 0, 1 and 2.
			while (transformsList.Count - 1 < listNum) {
				transformsList.Add(new List<Transform>());
			}

			// Names are not trimmed and Find searches only direct children, so "A, B" looks up a
			// child literally named " B".
			string[] tempStrs = names.Split(new char[]{','});
			foreach (string ni in tempStrs) {
				transformsList[listNum].Add(parentTrans.Find(ni));
			}
		}

		private Transform currentTrans;
		/// <summary>
		/// x selects the row and y the item in it; y starts at -1 so the first cyclePosX lands on
		/// item 0.
		/// </summary>
		private Vector2Int currentPlace;

		/// <summary>
		/// Wraps past the last item back to 0; DecreaseX wraps below 0 to the last item.
		/// </summary>
		private Transform IncreaseX () {
			currentPlace = new Vector2Int(currentPlace.x, (currentPlace.y + 1));
			if (currentPlace.y > transformsList[currentPlace.x].Count -1) {
				currentPlace = new Vector2Int(currentPlace.x, 0);
			}
			return transformsList[currentPlace.x][currentPlace.y];
		}
		private Transform DecreaseX () {
			currentPlace = new Vector2Int(currentPlace.x, (currentPlace.y - 1));
			if (currentPlace.y < 0) {
				currentPlace = new Vector2Int(currentPlace.x, transformsList[currentPlace.x].Count -1);
			}
			return transformsList[currentPlace.x][currentPlace.y];
		}
		/// <summary>
		/// Moves to the next row, wrapping to row 0, and keeps the item index, which must also
		/// exist in that row; a y of -1 is lifted to 0.
		/// </summary>
		private Transform IncreaseY () {
			currentPlace.x++;
			if (currentPlace.x > transformsList.Count -1) {
				currentPlace.x = 0;
			}
			if (currentPlace.y < 0) {
				currentPlace.y = 0;
			}
			return transformsList[currentPlace.x][currentPlace.y];
		}
		private Transform DecreaseY () {
			currentPlace.x--;
			if (currentPlace.x < 0) {
				currentPlace.x = transformsList.Count -1;
			}
			if (currentPlace.y < 0) {
				currentPlace.y = 0;
			}
			return transformsList[currentPlace.x][currentPlace.y];
		}

		public bool DirectSetCurs (Transform trans) {
			// Needs a BoxCollider or MeshCollider, and then checks that the object's collider is
			// enabled.
			if (trans.GetComponent<BoxCollider>() || trans.GetComponent<MeshCollider>()) {
				if (trans.collider.enabled == true) {
					// The cursor goes to the collider's bounds centre at a fixed height of 22.
					Vector3 tempVec = new Vector3 (trans.collider.bounds.center.x, 22, trans.collider.bounds.center.z);
					AO.cursor.DirectlySetWorldScreenPosFromMenuPos(tempVec);
					return true;
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}

		public void cyclePosX () {
			// Rejected items are skipped by recursing to the next one, so the row needs at least
			// one usable item for the recursion to end.
			if (DirectSetCurs(IncreaseX()) == false) {
				cyclePosX();
			}
		}
		public void cycleNegX () {
			if (DirectSetCurs(DecreaseX()) == false) {
				cycleNegX();
			}
		}
		public void cyclePosY () {
			// Up steps back along the row and down steps forward.
			if (singleDimension) {
				cycleNegX();
				return;
			}
			if (DirectSetCurs(IncreaseY()) == false) {
				cyclePosY();
			}
		}
		public void cycleNegY () {
			if (singleDimension) {
				cyclePosX();
				return;
			}
			if (DirectSetCurs(DecreaseY()) == false) {
				cycleNegY();
			}
		}
	}
}
