using System;
using UnityEngine;

public class Path 
{
	
	/// <summary>
	/// Returns the text after the first occurrence of referencePath, or null when path is null or
	/// lacks it; "Assets/Resources/Img/a.png" with "Resources/" gives "Img/a.png".
	/// </summary>
	public static string GetRelativePathTo (string path, string referencePath)
	{
		if (path != null) 
		{
			int index = path.IndexOf(referencePath) + referencePath.Length;
			if (path.Contains(referencePath)) 
			{
				return path.Substring(index);
			} 
			else 
			{
				path = null;
			}
		}
		
		return path;
	}
	
	public static string RemoveExtension (string path)
	{
		if(path != null)
		{			
			int dotIndex = path.LastIndexOf('.');
			int barIndex = path.LastIndexOf('/');
			
			// Only a dot after the last slash counts: "dir.v2/file" stays whole and "Img/a.png"
			// becomes "Img/a".
			if(dotIndex > barIndex)
			{
				path = path.Substring(0, dotIndex);
			}
		}
		

		return path;
	}
}
