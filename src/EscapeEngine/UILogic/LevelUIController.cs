/*
 * A level tile that reuses all scroll-item state and image handling.
 */
using UnityEngine;


namespace EscapeEngine.UILogic
{
	public class LevelUIController : ScrollItemUIController
	{
	}
}
