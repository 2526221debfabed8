/*
 * Shows a sliding window of level tiles over the full level list, where the index one past the end
 * stands for the secret room. The serialized tiles show consecutive levels from startPrefabsIndex.
 * MovePrefabsToSide fills the spare tile with the level that enters. Update then slides all tiles
 * by one spacing over moveTime and rotates the array, so the spare becomes visible and the tile
 * that left becomes the new spare.
 */
using UnityEngine;
using EscapeEngine;

namespace EscapeEngine.UILogic
{
	public class WalkthroughsPrefabsController : MonoBehaviour
	{
		[SerializeField]
		private GameObject[] prefabLevelList;
		[SerializeField]
		private GameObject additionalLevelPrefab;
		[SerializeField]
		private bool useAnimation;

		private float leftTime;
		private float currentStep;
		private bool isMoveLeft;
		private bool isMove;
		private bool wasInit;
		private int levelsCount;
		private int startPrefabsIndex;

		[SerializeField]
		private float minXPosition = -250f;
		[SerializeField]
		private float maxXPosition = 250f;
		[SerializeField]
		private float distanceBetweenPrefabs = 250f;
		[SerializeField]
		private float moveTime = 0.5f;

		private int activePrefabsCount = 3;

		public int StartPrefabIndex
		{
			get { return startPrefabsIndex; }
		}

		public void Start()
		{
			// Start is public and may run before Unity's own call, so wasInit turns any second
			// call into a no-op.
			if(wasInit)
				return;

			startPrefabsIndex = MonoSingleton<PackConfigManager>.Instance.GetLastCompletedFullLevelIndex();
			int levelsAfterStart = MonoSingleton<PackConfigManager>.Instance.GetFullLevelList().Count - 1 - startPrefabsIndex;
			// This keeps the window inside the list. With 10 levels and level 8 last completed,
			// only 1 level follows, so with three tiles the start becomes 10 - 3 = 7 and the tiles
			// show 7, 8 and 9.
			if(levelsAfterStart < activePrefabsCount)
			{
				startPrefabsIndex = MonoSingleton<PackConfigManager>.Instance.GetFullLevelList().Count - activePrefabsCount;
			}
			for(int i = 0; i < prefabLevelList.Length; i++)
			{
				LoadLevelInformation(prefabLevelList[i], startPrefabsIndex + i);
			}
			wasInit = true;
		}

		public void MovePrefabsToSide(int nextLevelIndex, bool bMoveToLeft)
		{
			if(isMove)
				return;

			if(bMoveToLeft)
			{
				int maxStartIndex = MonoSingleton<PackConfigManager>.Instance.GetFullLevelList().Count - activePrefabsCount;
				// The limit is one step past Start's, so the window can move on to show the
				// secret-room slot. With 10 levels, left moves stop once the start reaches 8,
				// showing 8, 9 and the secret room.
				maxStartIndex++;
				if(startPrefabsIndex >= maxStartIndex)
					return;

				if(!useAnimation)
				{
					for(int i = 0; i < prefabLevelList.Length; i++)
					{
						LoadLevelInformation(prefabLevelList[i], nextLevelIndex + i);
					}
					startPrefabsIndex = nextLevelIndex;
					return;
				}
				// The spare takes the level entering on the right, nextLevelIndex + 2, which is
				// the last slot of a three-tile window, and is placed one spacing right of the
				// rightmost tile.
				LoadLevelInformation(additionalLevelPrefab, nextLevelIndex + 2);
				startPrefabsIndex = nextLevelIndex;
				additionalLevelPrefab.transform.localPosition = prefabLevelList[prefabLevelList.Length - 1].transform.localPosition + Vector3.right * distanceBetweenPrefabs;
			}
			if(!bMoveToLeft)
			{
				if(startPrefabsIndex == 0)
					return;

				if(!useAnimation)
				{
					for(int i = 0; i < prefabLevelList.Length; i++)
					{
						LoadLevelInformation(prefabLevelList[i], nextLevelIndex + i);
					}
					startPrefabsIndex = nextLevelIndex;
					return;
				}
				// Moving right, the entering level is nextLevelIndex itself, and the spare is
				// placed one spacing left of the first tile.
				LoadLevelInformation(additionalLevelPrefab, nextLevelIndex);
				startPrefabsIndex = nextLevelIndex;
				additionalLevelPrefab.transform.localPosition = prefabLevelList[0].transform.localPosition + Vector3.left * distanceBetweenPrefabs;
			}
			leftTime = moveTime;
			isMoveLeft = bMoveToLeft;
			isMove = true;
		}

		private void LoadLevelInformation(GameObject levelUIObject, int levelIndex)
		{
			levelUIObject.GetComponent<WalkthroughsUIClickController>().CurrentLevelIndex = levelIndex;
			WalkthroughsUIController itemController = levelUIObject.GetComponent<WalkthroughsUIController>();
			// An index equal to the list count is the secret-room slot: it shows as open only when
			// IsItemCollected is set.
			if(levelIndex != MonoSingleton<PackConfigManager>.Instance.GetFullLevelList().Count)
			{
				GameLevel level = MonoSingleton<PackConfigManager>.Instance.GetFullLevelList()[levelIndex];
				// Level states map one-to-one to tile states; a state not listed leaves the tile's
				// look unchanged.
				switch(level.CurrentLevelState)
				{
					case LevelState.Level_Lock:
						itemController.SetItemState(UIScrollItemState.item_Lock);
						break;
					case LevelState.Level_Close:
						itemController.SetItemState(UIScrollItemState.item_Close);
						break;
					case LevelState.Level_Open:
						itemController.SetItemState(UIScrollItemState.item_Open);
						break;
					case LevelState.Level_Complete:
						itemController.SetItemState(UIScrollItemState.item_Complete);
						break;
					case LevelState.Level_Hidden:
						itemController.SetItemState(UIScrollItemState.item_Hidden);
						break;
				}
				string imageName = level.LevelSceneName;
				itemController.SetBackgroundImage(imageName, true);
				itemController.SetItemCaption(Localization.Get(level.LevelName));
			}
			else
			{
				if(MonoSingleton<GameManager>.Instance.IsItemCollected)
				{
					itemController.SetItemState(UIScrollItemState.item_Open);
				}
				else
				{
					itemController.SetItemState(UIScrollItemState.item_Lock);
				}
				itemController.SetBackgroundImage("SecretRoom", true);
				itemController.SetItemCaption(Localization.Get("secretRoom"));
			}
		}

		void Update()
		{
			if(!isMove)
				return;

			// The step is the spacing spread over moveTime. With spacing 250, a moveTime of 0.5
			// and a 0.02 s frame, each tile moves 10 units.
			currentStep = Time.deltaTime / moveTime * distanceBetweenPrefabs;
			leftTime -= Time.deltaTime;
			for(int i = 0; i < prefabLevelList.Length; i++)
			{
				if(isMoveLeft)
					prefabLevelList[i].transform.localPosition += Vector3.left * currentStep;
				else
					prefabLevelList[i].transform.localPosition += Vector3.right * currentStep;
			}
			if(isMoveLeft)
				additionalLevelPrefab.transform.localPosition += Vector3.left * currentStep;
			else
				additionalLevelPrefab.transform.localPosition += Vector3.right * currentStep;

			// The last frame can overshoot, so the visible tiles are snapped after the rotation.
			// With the defaults and three tiles they sit at -250, 0 and 250, and the new spare
			// stays where it slid.
			if(leftTime <= 0f)
			{
				isMove = false;
				GameObject releasedPrefab;
				Vector3 position;
				if(isMoveLeft)
				{
					releasedPrefab = prefabLevelList[0];
					for(int i = 0; i < prefabLevelList.Length - 1; i++)
					{
						prefabLevelList[i] = prefabLevelList[i + 1];
					}
					prefabLevelList[prefabLevelList.Length - 1] = additionalLevelPrefab;
					additionalLevelPrefab = releasedPrefab;
				}
				else
				{
					releasedPrefab = prefabLevelList[prefabLevelList.Length - 1];
					for(int i = prefabLevelList.Length - 1; i > 0; i--)
					{
						prefabLevelList[i] = prefabLevelList[i - 1];
					}
					prefabLevelList[0] = additionalLevelPrefab;
					additionalLevelPrefab = releasedPrefab;
				}
				position = prefabLevelList[0].transform.localPosition;
				position.x = minXPosition;
				for(int i = 0; i < prefabLevelList.Length - 1; i++)
				{
					prefabLevelList[i].transform.localPosition = position;
					position.x += distanceBetweenPrefabs;
				}
				position.x = maxXPosition;
				prefabLevelList[prefabLevelList.Length - 1].transform.localPosition = position;
			}
		}
	}
}
