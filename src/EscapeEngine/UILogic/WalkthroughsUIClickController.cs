using UnityEngine;

namespace EscapeEngine.UILogic
{
	/// <summary>
	/// Holds the full-list index of the level that its walkthrough tile shows.
	/// </summary>
	public class WalkthroughsUIClickController : MonoBehaviour
	{
		public int CurrentLevelIndex;
	}
}
