namespace EscapeEngine
{
    public enum PurchaseIDType
    {
        Pack1,
        Pack2,
        Pack3,
        RemoveAds,
        AllPacks,
        BuyItem
    }

    public enum UIMiniMenuState
    {
        state_Close,
        state_Loading,
        state_Purchased,
        state_Error,
        state_InternetError
    }

    public enum UIPackState
    {
        pack_Lock,
        pack_Purchased
    }

    public enum UIPackageInState
    {
        packageIn_Lock,
        packageIn_Purchased
    }

    public enum UIScrollItemState
    {
        item_Close,
        item_Open,
        item_Complete,
        item_Lock,
        item_Hidden
    }

    public enum LevelState
    {
        Level_Lock,
        Level_Close,
        Level_Open,
        Level_Complete,
        Level_Hidden
    }

    public enum TransitionMenuType
    {
        transition_SecretRoom
    }
}
