using UnityEngine;


namespace EscapeEngine.UILogic
{
	/// <summary>
	/// Walkthrough tile that takes every behaviour from ScrollItemUIController.
	/// </summary>
	public class WalkthroughsUIController : ScrollItemUIController
	{
	}
}
