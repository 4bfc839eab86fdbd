/// <summary>
/// Enum with exactly two values, Line and Column, and no others.
/// </summary>
public enum Direction
{
  Line,
  Column
}
