/// <summary>
/// A stage of the album: its levels in order.
/// </summary>
[System.Serializable]
public class Stage {
	public Level[] levels;
}
