/*
 * Shows one bonus pack tile as locked or purchased. Start maps the serialized purchase id to pack
 * number 1 to 3 and reads whether that pack is open. SetPackState changes the caption, frame
 * sprite and button normal sprite together and toggles the sign. PackUIClickController reads the
 * stored state to choose between opening levels and buying.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
public class PackUIController : MonoBehaviour
	{
		[SerializeField]
		private UISprite frame_tile;
		[SerializeField]
		private UISprite sign;
		[SerializeField]
		public UISprite packImage;
		[SerializeField]
		public UILabel caption;
		
		public PurchaseIDType purchaseType;
		UIPackState packState;

		void Start()
		{
				// packID stays 0 for any id other than Pack1 to Pack3, and then no state is set at
				// all.
				int packID = 0;
				switch(purchaseType)
				{
						case PurchaseIDType.Pack1:
								packID =1;
						break;
						case PurchaseIDType.Pack2:
								packID =2;
								break;
						case PurchaseIDType.Pack3:
								packID =3;
								break;
				}
				if(packID !=0)
				{
						if(MonoSingleton<PackConfigManager>.Instance.GetPackByIndex(packID).IsPackOpen)
						{
								SetPackState(UIPackState.pack_Purchased);
						}
						else
						{
								SetPackState(UIPackState.pack_Lock);
						}
				}
		}

		public void SetPackState(UIPackState newState)
		{
		packState = newState;
				// The frame and the UIButton's normal sprite are changed together so the button's
				// resting look matches the frame; the GameObject must carry a UIButton.
				UIButton btn = gameObject.GetComponent<UIButton>();
		switch (newState)
		{
		case UIPackState.pack_Lock:
						switch(purchaseType)
						{
								case PurchaseIDType.Pack1:

										caption.text = Localization.Get("bonus_pack_1");
										break;
								case PurchaseIDType.Pack2:
										caption.text = Localization.Get("bonus_pack_2");
										break;
								case PurchaseIDType.Pack3:
										caption.text = Localization.Get("bonus_pack_3");
										break;
						}
						
				frame_tile.spriteName = "frame_bonus";
						btn.normalSprite = "frame_bonus";
				sign.enabled = false;
			break;

				case UIPackState.pack_Purchased:
						// A purchased tile shows a single shared caption instead of the pack's own
						// name.
						caption.text = Localization.Get("purchased");
				frame_tile.spriteName = "frame_bonus_purchased";
						btn.normalSprite = "frame_bonus_purchased";
				sign.enabled = true;
				break;
		}

	}

		public UIPackState GetPackState()
		{
				return packState;
		}

		public void SetCaption(string strCaption)
		{
				caption.text = strCaption;
		}

		
		private void SetBackgroundImage(string imgAtlasName, bool bSizeAsInPrefab)
		{
				int prefab_width = packImage.width;
				int prefab_height = packImage.height;
				
				packImage.spriteName = imgAtlasName;
				
				if(bSizeAsInPrefab == true)
				{
						packImage.width = prefab_width;
						packImage.height = prefab_height;
				}
		}
}
}
