/*
 * Lets a UI Image take clicks only where its sprite is visibly opaque. The UI raycaster calls
 * IsRaycastLocationValid for each pointer test, and that method maps the screen point into the
 * sprite's texture and reads the alpha there. Start caches the Image and checks that the texture's
 * pixels can be read, logging an error if they cannot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AlphaButtonClickMask : MonoBehaviour, ICanvasRaycastFilter
{
	protected Image _image;

	public void Start()
	{
		_image = GetComponent<Image>();
		Texture2D texture = _image.sprite.texture;
		bool invalid = false;
		if (texture != null)
		{
			try
			{
				// The pixel data is discarded; the call only probes readability, because it throws
				// UnityException when the texture is not readable.
				texture.GetPixels32();
			}
			catch (UnityException e)
			{
				Debug.LogError(e.Message);
				invalid = true;
			}

		}
		else
		{
			invalid = true;
		}

		if (invalid)
		{
			Debug.LogError("This script need an Image with a readbale Texture2D to work.");
		}
	}

	public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		Vector2 local;
		// The local point is measured from the pivot, so adding the pivot fraction gives a 0–1
		// position: pivot 0.5, width 200 and local.x -100 give 0.5 - 0.5 = 0, the left edge.
		RectTransformUtility.ScreenPointToLocalPointInRectangle(_image.rectTransform, sp, eventCamera, out local);

		//normalise the coordinates
		Vector2 pivotCoord = new Vector2(_image.rectTransform.pivot.x + (local.x)  / _image.rectTransform.rect.width, _image.rectTransform.pivot.y + (local.y) / _image.rectTransform.rect.height);

		//get the absolute coordinates in the Texture2D
		Vector2 textCoord = new Vector2(_image.sprite.rect.x + pivotCoord.x * (_image.sprite.rect.width), _image.sprite.rect.y + pivotCoord.y * (_image.sprite.rect.height));

		//get the relative coordinates in the Texture 2D
		textCoord.x /= _image.sprite.texture.width;
		textCoord.y /= _image.sprite.texture.height;

		// Pixels with alpha of 0.1 or less reject the hit, so the click passes to whatever lies
		// behind.
		return _image.sprite.texture.GetPixelBilinear(textCoord.x, textCoord.y).a > 0.1f;
	}
}
