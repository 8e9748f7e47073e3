/*
 * Moves squares and applies the transparency signal. Move gathers the unbroken row of squares
 * ahead of the moved square and saves every square's cell for undo. It then shifts the row one
 * cell and fires the step signal. It fires level complete when each target holds a square of its
 * color. The constructor subscribes ResponseSquaresTrn to the transparency signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PushSquares {

	public class SquareManager {

		[Serializable]
		public class Settings {
			[Tooltip("Alpha channel of squares, when transparency mode is on")]
			[Range(0f, 1f)]
			[SerializeField] private float alphaTransparent;
			public float AlphaTransparent {get {return alphaTransparent;}}
		}

		private readonly Settings settings;
		private readonly GameFieldManager gfManager;
		private readonly StepManager stepManager;
		private readonly MakeStepSignal.Trigger triggerMakeStep;
		private readonly CompleteLevelSignal.Trigger triggerCompleteLvl;

		public SquareManager(Settings settings, GameFieldManager gfManager, StepManager stepManager, MakeStepSignal.Trigger triggerMakeStep,
			CompleteLevelSignal.Trigger triggerCompleteLvl, SquaresTransparentSignal signalSquaresTrn) {

			this.settings = settings;
			this.gfManager = gfManager;
			this.stepManager = stepManager;
			this.triggerMakeStep = triggerMakeStep;
			this.triggerCompleteLvl = triggerCompleteLvl;
			signalSquaresTrn.Event += ResponseSquaresTrn;
		}

		// *the square goes one cell in its direction and pushes the squares, which stand in a row before it
		public void Move(Square square) {

			var row = new List<Square>();
			// Every step uses the first square's direction: a square at (0,0) facing right, with
			// squares at (1,0) and (2,0), moves a row of three onto (1,0), (2,0) and (3,0).
			for(Square next = square; next != null; next = gfManager.SquareAt(next.Cell + square.Direction)) {
				row.Add(next);
			}

			// Saving before the shift lets undo restore the cells as they were before the move.
			stepManager.SaveStep();
			foreach(Square pushed in row) {
				pushed.Cell += square.Direction;
			}
			triggerMakeStep.Fire();

			// With no targets, All is true, so the level completes on any move.
			if(gfManager.Targets.All(target => gfManager.Squares.Any(sq => sq.Cell == target.Cell && sq.Color == target.Color))) {
				triggerCompleteLvl.Fire();
			}
		}

		private void ResponseSquaresTrn(bool isTransparent) {
			foreach(Square square in gfManager.Squares) {
				var sr = square.Transform.GetComponent<SpriteRenderer>();
				// Only alpha changes, to the setting or back to 1.
				sr.color = sr.color.RetungWithAlpha(isTransparent ? settings.AlphaTransparent : 1f);
			}
		}
	}
}
