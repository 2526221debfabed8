/*
 * Draws a scroll list tile in one of five states and holds its caption and level image.
 * SetItemState sets the caption frame, caption color, button normal sprite and sign together, so
 * the look always follows the last state passed in.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
	public class ScrollItemUIController : MonoBehaviour
	{
		[SerializeField]
		private UISprite frame;
		[SerializeField]
		private UISprite caption_frame;
		[SerializeField]
		private UISprite levelImage;
		[SerializeField]
		private UILabel caption;
		[SerializeField]
		private UISprite sign;

		/// <summary>
		/// A new tile counts as closed until SetItemState runs.
		/// </summary>
		private UIScrollItemState itemState = UIScrollItemState.item_Close;

		public void SetItemState(UIScrollItemState currentState)
		{
			itemState = currentState;
			UIButton btn = gameObject.GetComponent<UIButton>();
			switch (itemState)
			{
				case UIScrollItemState.item_Complete:
					caption_frame.spriteName = "frame_done";
					caption.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
					btn.normalSprite = "frame_done";
					sign.spriteName = "done";
					sign.enabled = true;
					break;
				case UIScrollItemState.item_Open:
					caption_frame.spriteName = "frame_default";
					// Open tiles get dark gray text (32/255), closed and locked ones light gray
					// (200/255), and complete ones white; the three-argument colors have alpha 1.
					caption.color = new Color( 32.0f / 255, 32.0f / 255, 32.0f / 255 );
					btn.normalSprite = "frame_default";
					sign.enabled = false;
					break;
				case UIScrollItemState.item_Close:
					caption_frame.spriteName = "frame_locked";
					caption.color = new Color(200.0f / 255, 200.0f / 255, 200.0f / 255);
					btn.normalSprite = "frame_locked";
					sign.enabled = false;
					break;
				case UIScrollItemState.item_Lock:
					caption_frame.spriteName = "frame_locked";
					caption.color = new Color(200.0f / 255, 200.0f / 255, 200.0f / 255);
					btn.normalSprite = "frame_locked";
					sign.spriteName = "lock";
					sign.enabled = true;
					break;
					
				// Hidden is drawn exactly like Lock, and Close is Lock without the sign.
				case UIScrollItemState.item_Hidden:
					caption_frame.spriteName = "frame_locked";
					caption.color = new Color(200.0f / 255, 200.0f / 255, 200.0f / 255);
					btn.normalSprite = "frame_locked";
					sign.spriteName = "lock";
					sign.enabled = true;
					break;
			}
		}

		public UIScrollItemState GetItemState()
		{
			return itemState;
		}

		public void SetItemCaption(string strCaption)
		{
			caption.text = strCaption;
		}

		public void SetBackgroundImage(string imgAtlasName, bool bSizeAsInPrefab)
		{
			// The size is read before the sprite swap so it can be put back when bSizeAsInPrefab
			// is true, keeping the prefab's dimensions whatever the new sprite is.
			int prefab_width = levelImage.width;
			int prefab_height = levelImage.height;
			
			levelImage.spriteName = imgAtlasName;
			
			if(bSizeAsInPrefab == true)
			{
				levelImage.width = prefab_width;
				levelImage.height = prefab_height;
			}
		}
	}
}
