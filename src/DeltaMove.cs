/// <summary>
/// Five move values: none, or one of right, left, up and down.
/// </summary>
public enum DeltaMove
{
	none,
	right,
	left,
	up,
	down
}
