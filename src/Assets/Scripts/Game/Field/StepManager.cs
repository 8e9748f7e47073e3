/*
 * Keeps an undo stack: SaveStep pushes a snapshot of every square with its cell, and the
 * return-step signal pops the newest snapshot and puts each square back; CanStepBack reports
 * whether any snapshot remains.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PushSquares {

	public class StepManager {

		private readonly GameFieldManager gfManager;
		// *the squares' cells before each step
		private readonly Stack<List<(Square square, Vector2 cell)>> steps = new Stack<List<(Square, Vector2)>>();

		public StepManager(GameFieldManager gfManager, ReturnStepSignal signalReturnStep) {
			this.gfManager = gfManager;
			signalReturnStep.Event += ResponseReturnStep;
		}

		public bool CanStepBack {get {return steps.Count > 0;}}

		public void SaveStep() {
			steps.Push(gfManager.Squares.Select(square => (square, square.Cell)).ToList());
		}

		public void ClearSteps() {
			steps.Clear();
		}

		private void ResponseReturnStep() {
			// Pop throws on an empty stack.
			foreach(var step in steps.Pop()) {
				step.square.Cell = step.cell;
			}
		}
	}
}
