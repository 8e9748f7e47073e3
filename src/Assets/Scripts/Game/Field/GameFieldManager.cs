/*
 * Keeps the loaded level's field objects in one list; squares and targets are lazy filters of it,
 * Clear destroys every GameObject before emptying it, and lookups go by transform and type or by
 * cell.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PushSquares {

	public class GameFieldManager {

		private readonly List<FieldObject> fieldObjects = new List<FieldObject>();

		public IEnumerable<Square> Squares {get {return fieldObjects.OfType<Square>();}}
		public IEnumerable<FieldObject> Targets {get {return fieldObjects.Where(obj => obj.Type == FieldObjectTypes.Target);}}

		public void Add(FieldObject fieldObj) {
			fieldObjects.Add(fieldObj);
		}

		public void Clear() {
			foreach(FieldObject fieldObj in fieldObjects) {
				Object.Destroy(fieldObj.Transform.gameObject);
			}
			fieldObjects.Clear();
		}

		public FieldObject DefineFieldObj(Transform transform, FieldObjectTypes type) {
			return fieldObjects.Find(obj => obj.Transform == transform && obj.Type == type);
		}

		public Square SquareAt(Vector2 cell) {
			// Gives null for an empty cell; when several squares share a cell, the first one added
			// wins.
			return Squares.FirstOrDefault(square => square.Cell == cell);
		}
	}
}
