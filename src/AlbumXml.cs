/*
 * Parses the album's XML text once, on Awake, into data: one Stage per stage element in document
 * order, each holding a Level per level element below it with its grid size, shuffle count and
 * photo path.
 */
using UnityEngine;
using System.Xml;

/// <summary>
/// Reads the album XML: stage elements holding level elements with lines, columns, shuffle and
/// photo attributes.
/// </summary>
public class AlbumXml : MonoBehaviour {
	
	public TextAsset xmlFile;
	public Stage[] data;
	
	void Awake(){
		XmlDocument document = new XmlDocument();
		document.LoadXml(xmlFile.text);
		XmlNodeList stages = document.GetElementsByTagName("stage");
		data = new Stage[stages.Count];
		for(int stage = 0;stage < stages.Count;stage++){
			XmlNodeList levels = ((XmlElement)stages[stage]).GetElementsByTagName("level");
			data[stage] = new Stage();
			data[stage].levels = new Level[levels.Count];
			for(int level = 0;level < levels.Count;level++){
				XmlElement element = (XmlElement)levels[level];
				Level aux = new Level();
				// Lines come first in MatrixVector2, matching Level.BuildFase, which sizes its
				// grid as size.line by size.column.
				aux.size = new MatrixVector2(int.Parse(element.GetAttribute("lines")), int.Parse(element.GetAttribute("columns")));
				aux.shuffle = int.Parse(element.GetAttribute("shuffle"));
				aux.photoPath = element.GetAttribute("photo");
				data[stage].levels[level] = aux;
			}
		}
	}
}
