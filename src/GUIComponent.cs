/*
 * Base for every GUI element here. It stores a position and size as percentages and resolves them
 * into screen pixels against either the screen or a parent container's resolved rectangle, then
 * applies an anchor offset. Subclasses implement Paint and wrap their drawing in
 * ApplyColorModifierBegin and ApplyColorModifierEnd to tint through GUI.color. Components compare
 * by zOrder so a container can sort its children. Containers resolve themselves recursively, so
 * each call walks a chain of nested containers up to the screen.
 */
using UnityEngine;

//classe que representa um componente de interface grafica genérico
[ExecuteInEditMode]
[System.Serializable]
public abstract class GUIComponent : MonoBehaviour, System.IComparable {

	/// <summary>
	/// x and y are always percentages (0-100) of the reference frame; width and height are
	/// percentages too unless the rectangle is resolved with DenormalizeRectPosition, which uses
	/// them as pixels.
	/// </summary>
	public Rect rect;
	/// <summary>
	/// Center is the enum's first value and so the default; the x,y point marks where the anchor
	/// sits, not the top-left corner.
	/// </summary>
	public AnchorType anchor;
	public Color color = Color.white;
	public GUIContainer container;
	public bool isAspectRatioIndependent;
	public int zOrder = 127;
	public bool isVisible = true;
	public bool isVisibleOnEditor;
	/// <summary>
	/// Holds GUI.color between ApplyColorModifierBegin and End; each component has its own copy, so
	/// nested containers restore correctly as long as every Begin is matched by an End.
	/// </summary>
	private Color defaultGuiColor;

	//Metodo a ser implementado pelas subclasses para pintar o objeto
	//na tela(derivado de MonoBehaviour)
	public abstract void Paint();

	/// <summary>
	/// Orders by zOrder only; equal values compare as 0, and ArrayList.Sort does not keep their
	/// original relative order.
	/// </summary>
	int System.IComparable.CompareTo(object obj) {
		GUIComponent componToCompare = (GUIComponent)obj;
		if (zOrder < componToCompare.zOrder) {
			return -1;
		} else if (zOrder > componToCompare.zOrder) {
			return 1;
		} else {
			return 0;
		}
	}

	//retorna retangulo atual do objeto independente da aspect ratio
	public Rect DenormalizeRect() {
		// Scales all four values by the reference frame. For example, on an 800x600 screen with no
		// container, rect (50, 50, 20, 10) gives x 400, y 300, width 160, height 60, and Center
		// then shifts it to (320, 270).
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		if (container) {
			Rect r;
			// The container resolves itself by its own mode, which recurses up through its own
			// container.
			if (container.isAspectRatioIndependent) {
				r = container.DenormalizeRectPosition();
			} else {
				r = container.DenormalizeRect();
			}
			// Percentages are taken of the container's resolved size and then offset by its
			// top-left, so 0,0 is the container's corner.
			newX = rect.x * r.width / 100 + r.x;
			newY = rect.y * r.height / 100 + r.y;
			width = rect.width * r.width / 100;
			height = rect.height * r.height / 100;
		} else {
			newX = rect.x * Screen.width / 100;
			newY = rect.y * Screen.height / 100;
			width = rect.width * Screen.width / 100;
			height = rect.height * Screen.height / 100;
		}
		// Each case subtracts part of the size to turn the anchor point into the top-left corner;
		// TopLeft needs no shift.
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		// MinMaxRect takes the top-left and the far corner, giving a Rect with the same x, y,
		// width and height.
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}
	
	//retorna retangulo atual
	//funcao estatica, rect utilizado como parametro
	public static Rect DenormalizeRect(Rect rect, AnchorType anchor) {
		// Same conversion as the instance version with no container: every value is a screen
		// percentage, for callers holding a bare rect.
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		newX = rect.x * Screen.width / 100;
		newY = rect.y * Screen.height / 100;
		width = rect.width * Screen.width / 100;
		height = rect.height * Screen.height / 100;
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}
	
	//retorna retangulo atual
	//funcao estatica, rect utilizado como parametro
	//valores entre 0-100
	public static Rect DenormalizeRect(Rect rect, AnchorType anchor, GUIContainer container) {
		// Static form of the instance conversion for an explicit rect and container; a null
		// container falls back to the screen.
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		if (container) {
			Rect r;
			if (container.isAspectRatioIndependent) {
				r = container.DenormalizeRectPosition();
			} else {
				r = container.DenormalizeRect();
			}
			newX = rect.x * r.width / 100 + r.x;
			newY = rect.y * r.height / 100 + r.y;
			width = rect.width * r.width / 100;
			height = rect.height * r.height / 100;
		} else {
			newX = rect.x * Screen.width / 100;
			newY = rect.y * Screen.height / 100;
			width = rect.width * Screen.width / 100;
			height = rect.height * Screen.height / 100;
		}
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}

	//retorna retangulo atual do objeto (porem apenas a posicao e independente da aspect ratio)
	//valores entre 0-100
	public Rect DenormalizeRectPosition() {
		// Only the position is scaled; width and height pass through as pixels, so the element
		// keeps its pixel size when the screen or container changes shape. With rect (50, 50, 200,
		// 100) on 800x600 and Center, the result is (300, 250, 200, 100).
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		if (container) {
			Rect r;
			if (container.isAspectRatioIndependent) {
				r = container.DenormalizeRectPosition();
			} else {
				r = container.DenormalizeRect();
			}
			newX = rect.x * r.width / 100 + r.x;
			newY = rect.y * r.height / 100 + r.y;
			width = rect.width;
			height = rect.height;
		} else {
			newX = rect.x * Screen.width / 100;
			newY = rect.y * Screen.height / 100;
			width = rect.width;
			height = rect.height;
		}
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}
	
	//retorna retangulo atual do objeto (porem apenas a posicao e independente da aspect ratio)
	//funcao estatica, rect utilizado como parametro
	public static Rect DenormalizeRectPosition(Rect rect, AnchorType anchor) {
		// Screen-only static form of DenormalizeRectPosition for a bare rect.
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		newX = rect.x * Screen.width / 100;
		newY = rect.y * Screen.height / 100;
		width = rect.width;
		height = rect.height;
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}
	
	//retorna retangulo atual do objeto (porem apenas a posicao e independente da aspect ratio)
	//funcao estatica, rect utilizado como parametro
	public static Rect DenormalizeRectPosition(Rect rect, AnchorType anchor, GUIContainer container) {
		// Static form of DenormalizeRectPosition with an explicit container, falling back to the
		// screen when it is null.
		float newX = 0;
		float newY = 0;
		float width = 0;
		float height = 0;
		if (container) {
			Rect r;
			if (container.isAspectRatioIndependent) {
				r = container.DenormalizeRectPosition();
			} else {
				r = container.DenormalizeRect();
			}
			newX = rect.x * r.width / 100 + r.x;
			newY = rect.y * r.height / 100 + r.y;
			width = rect.width;
			height = rect.height;
		} else {
			newX = rect.x * Screen.width / 100;
			newY = rect.y * Screen.height / 100;
			width = rect.width;
			height = rect.height;
		}
		switch (anchor) {
		case AnchorType.Center:
			newX -= width / 2;
			newY -= height / 2;
			break;
		case AnchorType.Top:
			newX -= width / 2;
			break;
		case AnchorType.Left:
			newY -= height / 2;
			break;
		case AnchorType.Right:
			newX -= width;
			newY -= height / 2;
			break;
		case AnchorType.Bottom:
			newX -= width / 2;
			newY -= height;
			break;
		case AnchorType.TopLeft:
			break;
		case AnchorType.TopRight:
			newX -= width;
			break;
		case AnchorType.BottomLeft:
			newY -= height;
			break;
		case AnchorType.BottomRight:
			newX -= width;
			newY -= height;
			break;
		}
		return Rect.MinMaxRect (newX, newY, newX + width, newY + height);
	}

	/// <summary>
	/// Multiplies the current GUI.color by this component's color channel by channel, so inside a
	/// container with alpha 0.5 a child with alpha 0.5 draws at 0.25.
	/// </summary>
	public void ApplyColorModifierBegin () {
		Color newColor;
		newColor.r = GUI.color.r * color.r;
		newColor.g = GUI.color.g * color.g;
		newColor.b = GUI.color.b * color.b;
		newColor.a = GUI.color.a * color.a;
		// Saved before being overwritten, so End restores what the caller had and siblings painted
		// afterward are not tinted by this one.
		defaultGuiColor = GUI.color;
		GUI.color = newColor;
	}

	public void ApplyColorModifierEnd () {
		// Must follow a matching Begin on the same component; otherwise it writes whatever
		// defaultGuiColor last held.
		GUI.color = defaultGuiColor;
	}


	//tipos de ancoragem
	public enum AnchorType {
		Center,
		Top,
		Left,
		Right,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
}
