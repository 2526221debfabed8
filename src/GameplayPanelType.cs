/*
 * Marks a panel's GameObject with the gameplay menu type chosen in the Inspector and exposes it
 * read-only. Default is 0, so an unset serialized field reads as Default.
 */
using UnityEngine;

public class GameplayPanelType: MonoBehaviour
{
    [SerializeField] private GameplayType _gameplayType;
    
    public GameplayType CurrentGameplayType
    {
        get
        {
            return _gameplayType;
        }
    }
    
    public enum GameplayType
    {
        Default = 0,
        GameplayOptionsMenu,
        BonusMenu,
        HelpMenu,
        HowToPlayMenu,
        ItemCollectionsStatus,
        MoreGamesMenu,
        RateMenu,
        WalkthroughsMenu
    }
}
