/*
 * Shifts one row or column of a two-dimensional object grid by one cell with wrap-around, and
 * scrambles a grid with a run of such shifts. When the grid holds Piece objects, Move refuses a
 * shift while any piece in that row or column is still moving, and MoveElement tells each shifted
 * piece its new cell. Shuffle picks random rows or columns and keeps a signed counter per line, so
 * a line keeps turning one way and stops short of passing half its length.
 */
using UnityEngine;
using System;

public class Matrix {
	
	#region Static Methods
	
	public static void Shuffle(ref object[,] matrix, MatrixVector2 sizeMatrix, int shuffle){
		int position;
		Direction direction;
		
		Direction lastDirection = Direction.Column;
		// Counts signed shifts per column or row; it starts sized for columns because
		// lastDirection starts as Column, and it is replaced whenever the direction changes, so
		// counts cover only the current run of one direction.
		int[] verifyVector = new int[sizeMatrix.column];
		
		for(int iterator = 0; iterator < shuffle; iterator++){
			// The second pick is always the opposite of the first, so a shuffle of two or more
			// mixes rows and columns; all other picks are random.
			direction = SelectDirection(iterator, lastDirection);
			
			if(direction != lastDirection)
				verifyVector = NewVerifyVector(direction, sizeMatrix);
			
			position = UnityEngine.Random.Range(0, verifyVector.Length);
			AtualizeVerifyVector(ref verifyVector, position);
			
			// Example: with 4 columns, a counter reaching 3 exceeds 4 / 2, so that shift is
			// dropped and a line of the other direction is picked instead.
			if(IsPastHalfLength(ref verifyVector, position)){
				direction = GetOtherDirection(direction);
				verifyVector = NewVerifyVector(direction, sizeMatrix);
				
				position = UnityEngine.Random.Range(0, verifyVector.Length);
				AtualizeVerifyVector(ref verifyVector, position);
			}
			lastDirection = direction;
			
			// The counter's sign fixes the direction, so repeated picks of one line never undo
			// each other.
			Move(ref matrix, sizeMatrix, direction, position, (verifyVector[position] > 0));
		}
		
	}
	
	private static Direction GetOtherDirection(Direction direction){
		if(direction == Direction.Column)
			return Direction.Line;
		
		return Direction.Column;
	}
	
	private static bool RandBool(){
		return (UnityEngine.Random.Range(0, 2) == 1);
	}
	
	private static Direction SelectDirection(int iterator, Direction lastDirection){
		if(iterator == 1)
			return GetOtherDirection(lastDirection);
		
		if(RandBool()){
			return Direction.Column;
		}
		return Direction.Line;
	}
	
	private static int[] NewVerifyVector(Direction direction, MatrixVector2 size){
		if(direction == Direction.Column)
			return new int[size.column];
		
		return new int[size.line];
	}
	
	/// <summary>
	/// A zero counter gets a random sign; a nonzero one grows further in its own sign.
	/// </summary>
	private static void AtualizeVerifyVector(ref int[] verifyVector, int position){
		if(verifyVector[position] == 0){
			if(Matrix.RandBool())
				verifyVector[position] += 1;
			else
				verifyVector[position] -= 1;
		}		
		else if(verifyVector[position] > 0)
			verifyVector[position] += 1;
		else
			verifyVector[position] -= 1;
	}
	
	private static bool IsPastHalfLength(ref int[] verifyVector, int position){
		return (Mathf.Abs(verifyVector[position]) > (verifyVector.Length / 2f));
	}
	
	/// <summary>
	/// Returns false when the shift is refused or the direction is unknown. positiveMove sends
	/// columns toward higher line indices and lines toward higher column indices.
	/// </summary>
	public static bool Move(ref object[,] matrix, MatrixVector2 sizeMatrix, Direction direction, int position, bool positiveMove){
		
		//Se a matriz esta sendo usada para pecas, verificar se esta atualmente em movimento (interropendo o movimento atual)
		if(matrix[0, 0] is Piece)
			if(Matrix.VerifyMovimetPieces(ref matrix, sizeMatrix, direction, position))
				return false;

		switch(direction){
		case Direction.Column:
			//Andar uma posicao em column
			if(positiveMove)
				MoveColumnDown(ref matrix, sizeMatrix, position);
			else
				MoveColumnUp(ref matrix, sizeMatrix, position);
			return true;
			
		case Direction.Line:
			//Andar uma posicao em line
			if(positiveMove)
				MoveLineRight(ref matrix, sizeMatrix, position);
			else
				MoveLineLeft(ref matrix, sizeMatrix, position);
			return true;
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Each element moves to the previous line and the first wraps to the last; aux holds it
	/// because its cell is overwritten during the loop.
	/// </summary>
	private static void MoveColumnUp(ref object[,] matrix, MatrixVector2 sizeMatrix, int column){
		object aux = matrix[0, column];
		object obj;
		for(int line = 1;line < sizeMatrix.line;line++){
			obj = matrix[line, column];
			MoveElement(ref matrix, ref obj, line - 1, column, Direction.Column);
		}
		MoveElement(ref matrix, ref aux, sizeMatrix.line - 1, column, Direction.Column);
	}
	
	private static void MoveColumnDown(ref object[,] matrix, MatrixVector2 sizeMatrix, int column){
		object aux = matrix[sizeMatrix.line - 1, column];
		object obj;
		for(int line = sizeMatrix.line - 1;line > 0;line--){
			obj = matrix[line - 1, column];
			MoveElement(ref matrix, ref obj, line, column, Direction.Column);
		}
		MoveElement(ref matrix, ref aux, 0, column, Direction.Column);
	}
	
	private static void MoveLineRight(ref object[,] matrix, MatrixVector2 sizeMatrix, int line){
		object aux = matrix[line, sizeMatrix.column - 1];
		object obj;
		for(int column = sizeMatrix.column - 1;column > 0;column--){
			obj = matrix[line, column - 1];
			MoveElement(ref matrix, ref obj, line, column, Direction.Line);
		}
		MoveElement(ref matrix, ref aux, line, 0, Direction.Line);
	}
	
	private static void MoveLineLeft(ref object[,] matrix, MatrixVector2 sizeMatrix, int line){
		object aux = matrix[line, 0];
		object obj;
		for(int column = 1;column < sizeMatrix.column;column++){
			obj = matrix[line, column];
			MoveElement(ref matrix, ref obj, line, column - 1, Direction.Line);
		}
		MoveElement(ref matrix, ref aux, line, sizeMatrix.column - 1, Direction.Line);
	}
	
	/// <summary>
	/// Non-Piece elements are only stored; a Piece is also given its destination and the
	/// perpendicular Direction value.
	/// </summary>
	private static void MoveElement(ref object[,] matrix, ref object obj, int lineDestiny, int columnDestiny, Direction direction){
		if(obj is Piece){
			((Piece)obj).Move(new MatrixVector2(lineDestiny, columnDestiny), GetOtherDirection(direction));
		}
		matrix[lineDestiny, columnDestiny] = obj;
	}
	
	/// <summary>
	/// Casts every cell of the row or column to Piece, so it is for piece grids only; returns true
	/// as soon as one of them is moving.
	/// </summary>
	public static bool VerifyMovimetPieces(ref object[,] matrix, MatrixVector2 sizeMatrix, Direction direction, int position){
		switch(direction){
		case Direction.Column:
			for(int line = 0;line < sizeMatrix.line;line++){
				if(((Piece)(matrix[line, position])).IsInMove())
					return true;
			}
			break;
		case Direction.Line:
			for(int column = 0;column < sizeMatrix.column;column++){
				if(((Piece)(matrix[position, column])).IsInMove())
					return true;
			}
			break;
		}
		
		return false;
	}
	#endregion
}
