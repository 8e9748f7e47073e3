/*
 * Wraps a Transform as a typed, colored field object whose cell is its position; Square is the
 * pushed kind and faces along its transform's up vector.
 */
using UnityEngine;

namespace PushSquares {

	public class FieldObject {

		public FieldObject(Transform transform, FieldObjectTypes type, Color color) {
			Transform = transform;
			Type = type;
			Color = color;
		}

		public Transform Transform {get; private set;}
		public FieldObjectTypes Type {get; private set;}
		public Color Color {get; private set;}
		// *one cell is one world unit
		public Vector2 Cell {
			// Reading drops z and writing sets z to 0, so cells match by x and y.
			get {return Transform.position;}
			set {Transform.position = value;}
		}
	}

	public class Square : FieldObject {

		public Square(Transform transform, Color color) : base(transform, FieldObjectTypes.PushedSquare, color) {}

		public Vector2 Direction {get {return Transform.up;}}
	}
}
