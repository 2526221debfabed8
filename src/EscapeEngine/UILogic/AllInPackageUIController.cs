/*
 * Keeps the all-packs tile's recorded purchase state, which the click controller sets after a
 * successful purchase, and an optional caption label that SetCaption writes only when one is
 * assigned.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
public class AllInPackageUIController : MonoBehaviour {

		[SerializeField]
		public UILabel caption;
		UIPackageInState packageInState;
		
		void Start()
		{
		}
		
		public void SetAllInPackageState(UIPackageInState newState)
		{
				packageInState = newState;
		switch (newState)
		{
		case UIPackageInState.packageIn_Lock:
			
			break;
				
			case UIPackageInState.packageIn_Purchased:
				break;
		}

	}

		public UIPackageInState GetPackageInState()
		{
				return packageInState;
		}

		public void SetCaption(string strCaption)
		{
				if(caption!=null)
						caption.text = strCaption;
		}
}
}
