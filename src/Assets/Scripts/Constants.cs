/*
 * Holds the square GameObject name and the enums for game states, menu states and field-object
 * types.
 */
namespace PushSquares {

	public static class Constants {
		// name of a square's gameobject
		public const string _nameSquare = "Square";
	}

	public enum GameStates { NonPlay, PreGame, Playing, PostGame }

	public enum MenuStates { PreInGame, InGame, LevelChoose, LevelComplete, Rate }

	public enum FieldObjectTypes { PushedSquare, Target }
}
