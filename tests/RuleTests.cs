/*
 * Checks, one at a time, the rules the game rests on: the shuffled start, cyclic row and column
 * moves, piece movement, the star formula, saved bests and the state machine's call order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Zenrotor.Environment;

// The rules that the jobs rest on.
public class RuleTests
{
	[Fact]
	public void BuildFaseGivesAShuffledPermutationOfTheCells()
	{
		// A fixed seed makes the shuffle repeatable.
		UnityEngine.Random.seed = 3;
		Level level = new Level();
		level.size = new MatrixVector2(3, 4);
		level.shuffle = 6;
		MatrixVector2[,] fase = level.BuildFase();
		List<string> cells = fase.Cast<MatrixVector2>().Select(cell => cell.ToString()).ToList();
		Assert.Equal(12, cells.Distinct().Count());
		Assert.All(fase.Cast<MatrixVector2>(), cell => Assert.True(cell.line < 3 && cell.column < 4));
		// Index i maps to row i / 4 and column i % 4, so 5 is cell (1, 1); at least one cell must
		// hold a tile other than its own.
		Assert.Contains(Enumerable.Range(0, 12), i => fase[i / 4, i % 4].line != i / 4 || fase[i / 4, i % 4].column != i % 4);
	}

	[Fact]
	public void MatrixMoveShiftsRowsAndColumnsCyclically()
	{
		object[,] matrix = { { 1, 2, 3 }, { 4, 5, 6 } };
		MatrixVector2 size = new MatrixVector2(2, 3);
		Assert.True(Matrix.Move(ref matrix, size, Direction.Line, 0, true));
		Assert.True(Matrix.Move(ref matrix, size, Direction.Line, 1, false));
		Assert.True(Matrix.Move(ref matrix, size, Direction.Column, 2, true));
		// true shifts forward by one: row 0 becomes 3 1 2, row 1 shifted back becomes 5 6 4, and
		// column 2 moved down turns 2, 4 into 4, 2.
		Assert.Equal(new object[] { 3, 1, 4, 5, 6, 2 }, matrix.Cast<object>());
	}

	[Fact]
	public void PiecesSlideToTheirCellRefuseAMovingRowAndKnowTheirSolvedCell()
	{
		new Game().ToMenu().IntoLevel(0, 0);
		MatrixGame matrix = Game.Find<MatrixGame>();
		Piece piece = UnityEngine.Object.FindObjectsOfType(typeof(Piece)).Cast<Piece>().First(p => p.GetCurrentPosition().ToString() == "( 0, 0)");
		matrix.Move(new MatrixVector2(0, 0), DeltaMove.right);
		Assert.True(piece.IsInMove());
		Assert.Equal("( 0, 1)", piece.GetCurrentPosition().ToString());
		// The left move comes while row 0 is still sliding and is refused, so only one move is
		// counted.
		matrix.Move(new MatrixVector2(0, 0), DeltaMove.left);
		Assert.Equal(1, Game.Find<MovesController>().GetTotalMoves());
		// Fifteen frames of 0.02 s, 0.3 s in all, let the piece come to rest on cell (0, 1).
		for (int i = 0; i < 15; i++)
			Engine.RunFrame(0.02f);
		Assert.False(piece.IsInMove());
		Assert.Equal(0, Vector3.Distance(matrix.GetPosition(0, 1), piece.transform.position), 3);
		foreach (Piece each in UnityEngine.Object.FindObjectsOfType(typeof(Piece)))
		{
			MatrixVector2 cell = each.GetCurrentPosition();
			// VerifyPosition is true exactly where the tile shown at a cell is that cell's own.
			Assert.Equal(Player.TileAt(cell.line, cell.column).ToString() == cell.ToString(), each.VerifyPosition());
		}
	}

	[Theory]
	[InlineData(120, 25, 3)]
	[InlineData(240, 35, 2)]
	[InlineData(360, 45, 1)]
	[InlineData(361, 46, 0)]
	[InlineData(100, 40, 2)]
	[InlineData(361, 25, 2)]
	public void ScoreAveragesTimeAndMoveStarsRoundingUp(float time, int moves, int stars)
	{
		// Read as the average of time stars and move stars, rounded up: (361, 25) earns no time
		// stars, 25 moves earn 3, so 1.5 rounds up to 2.
		Assert.Equal(stars, Score.CalculateStars(time, moves, 10));
	}

	[Fact]
	public void GameEnvironmentKeepsTheBestAndReadsMissingLocksAsLocked()
	{
		Engine.Reset();
		Application.persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "slide-puzzle-tests", System.Guid.NewGuid().ToString());
		// The same score with fewer stars keeps the 3; a higher score replaces both, even with
		// fewer stars; stars registered alone only go up.
		GameEnvironment.RegisterHighscore(0, 0, 100, 3);
		GameEnvironment.RegisterHighscore(0, 0, 100, 1);
		Assert.Equal(3, GameEnvironment.GetLevelStars(0, 0));
		GameEnvironment.RegisterHighscore(0, 0, 200, 2);
		Assert.Equal(200, GameEnvironment.GetLevelHighscore(0, 0));
		Assert.Equal(2, GameEnvironment.GetLevelStars(0, 0));
		GameEnvironment.RegisterStars(0, 1, 2);
		GameEnvironment.RegisterStars(0, 1, 1);
		Assert.Equal(2, GameEnvironment.GetLevelStars(0, 1));
		// Keys never written read as locked.
		Assert.True(GameEnvironment.IsStageLocked(5));
		Assert.True(GameEnvironment.IsLevelLocked(0, 5));
		GameEnvironment.UnlockLevel(0, 5);
		Assert.False(GameEnvironment.IsLevelLocked(0, 5));
	}

	[Fact]
	public void StateMachineExitsAtOnceThenEntersOnTheNextUpdate()
	{
		List<string> calls = new List<string>();
		Zenrotor.StateMachine.StateMachine machine = new Zenrotor.StateMachine.StateMachine();
		machine.SetOnEnterMethod(() => calls.Add("enter"));
		machine.SetOnLoopMethod(() => calls.Add("loop"));
		machine.SetOnExitMethod(() => calls.Add("exit"));
		// The first Update enters and the second loops; a state change runs exit at once, and
		// enter waits for the next Update.
		machine.Update();
		machine.Update();
		machine.SendStateChange();
		calls.Add("changed");
		machine.Update();
		machine.Update();
		Assert.Equal(new string[] { "enter", "loop", "exit", "changed", "enter", "loop" }, calls);
	}
}
