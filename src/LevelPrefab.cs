/*
 * Setup fills one level tile from its arguments and serialized fields: lock overlay, button, cover
 * image and star textures. It then attaches the tile to a GUITableView, both in the transform
 * hierarchy and as the tile's GUIContainer parent.
 */
using UnityEngine;

public class LevelPrefab : MonoBehaviour
{
	public GUITexture2D lockImage;
	public GUITexture2D cover;
	public GUIButton button;
	public GUIContainer starsContainer;
	public Texture2D goldStarTexture;
	public Texture2D silverStarTexture;
	public GUITexture2D[] stars;

	public void Setup(int levelID, Texture2D coverImage, bool isLocked, int starsCount, GUITableView tableView, GameObject handler)
	{
		// The object name becomes the decimal level ID, e.g. levelID 7 gives "7".
		name = string.Empty+levelID;
		
		lockImage.isVisible = isLocked;
		button.isVisible = !isLocked;
		button.handler = handler;
		
		// Stars are hidden on locked tiles, like the button.
		starsContainer.isVisible = !isLocked;

		cover.texture = coverImage;
		
		// starsCount gives the number of gold stars from the left; e.g. 2 gives gold, gold,
		// silver. Values outside 0–3 leave the textures as they were, and stars needs at least
		// three entries.
		switch(starsCount)
		{
			case 0:
			stars[0].texture = silverStarTexture;
			stars[1].texture = silverStarTexture;
			stars[2].texture = silverStarTexture;
			break;
			case 1:
			stars[0].texture = goldStarTexture;
			stars[1].texture = silverStarTexture;
			stars[2].texture = silverStarTexture;
			break;
			case 2:
			stars[0].texture = goldStarTexture;
			stars[1].texture = goldStarTexture;
			stars[2].texture = silverStarTexture;
			break;
			case 3:
			stars[0].texture = goldStarTexture;
			stars[1].texture = goldStarTexture;
			stars[2].texture = goldStarTexture;
			break;	
		}
		
		// Parenting the transform and linking the GUIContainer together place the tile inside the
		// table.
		transform.parent = tableView.transform;
		GUIContainer container = GetComponent<GUIContainer>();
		container.container = tableView;
		container.isVisible = true;
	}
}
