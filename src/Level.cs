using UnityEngine;

/// <summary>
/// A level of the album: the grid size, how many shifts shuffle it and the asset path of its photo.
/// </summary>
[System.Serializable]
public class Level {
	public MatrixVector2 size;
	public int shuffle;
	public string photoPath;
	
	//Carrega a foto pelo caminho relativo a pasta Resources, sem extensao.
	public Texture2D LoadTexture(){
		return (Texture2D)Resources.Load(Path.RemoveExtension(Path.GetRelativePathTo(photoPath, "Resources/")));
	}
	
	/// <summary>
	/// Each cell starts with its own coordinate and is then shuffled, so a cell holds the solved
	/// coordinate of the piece that starts in it.
	/// </summary>
	public MatrixVector2[,] BuildFase(){
		MatrixVector2[,] fase = new MatrixVector2[size.line, size.column];
		for(int line = 0;line < size.line;line++){
			for(int column = 0;column < size.column;column++){
				fase[line, column] = new MatrixVector2(line, column);
			}
		}
		object[,] matrix = fase;
		Matrix.Shuffle(ref matrix, size, shuffle);
		return fase;
	}
}
