/*
 * A serializable line and column pair addressing one grid cell; Get reads the coordinate matching
 * a Direction.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MatrixVector2 {
	public int line;
	public int column;

	public MatrixVector2(){
		line = 0;
		column = 0;
	}
	
	public MatrixVector2(int line, int column){
		this.line = line;
		this.column = column;
	}
	
	public int Get(Direction direction){
		switch(direction){
		case Direction.Line:
			return line;
		case Direction.Column:
			return column;
		default:
			// Any other Direction value yields 0.
			return 0;
		}
	}
	
	public override string ToString ()
	{
		return ("( " + line + ", " + column + ")");
	}
	
}
