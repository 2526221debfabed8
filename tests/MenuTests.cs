/*
 * Drives the menu UI of a scene from Given.Scene or Scene.Build and checks alert texts and
 * sprites, the blackout, pack and bundle tiles, saved pack settings and level loads. Taps go
 * through Given.Tap, which sends OnClick to the tapped object. GameManager and PackConfigManager
 * are singletons shared by every test. Given.Reset empties the scene so both are created afresh,
 * which is why pack changes made before Scene.Build show up in the built tiles.
 */
using System.IO;
using System.Linq;
using EscapeEngine;
using EscapeEngine.UILogic;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// Reads the alert's active flag, then the text of its first two labels, taken as caption and
    /// message, so the alert must hold at least two labels.
    /// </summary>
    private static (bool, string, string) Alert(Scene scene)
    {
        UILabel[] labels = scene.alert.gameObject.GetComponentsInChildren<UILabel>();
        return (scene.alert.gameObject.activeSelf, labels[0].text, labels[1].text);
    }

    /// <summary>
    /// Looked up on each use rather than kept, so after Given.Reset destroys the scene it yields
    /// the new instance.
    /// </summary>
    private static GameManager Game
    {
        get { return MonoSingleton<GameManager>.Instance; }
    }

    private static PackConfigManager Packs
    {
        get { return MonoSingleton<PackConfigManager>.Instance; }
    }

    [Fact]
    public void AlertStatesSetTheirLookAndOnlyResultAlertsCloseOnTap()
    {
        Scene scene = Given.Scene();
        var background = scene.alert.GetComponent<UISprite>();
        UILabel caption = scene.alert.gameObject.GetComponentsInChildren<UILabel>()[0];

        // Set before SetAlertState because the success message names the bought pack: Pack2 gives
        // "bonus pack 2".
        scene.alert.purchaseType = PurchaseIDType.Pack2;
        scene.alert.SetAlertState(UIMiniMenuState.state_Purchased);
        Assert.Equal((true, "Purchase successful", "You just bought bonus pack 2"), Alert(scene));
        // A result alert uses the larger 300 by 242 frame with the caption raised to 65; the
        // loading alert below shrinks to 240 by 120 with the caption back at 0.
        Assert.Equal(("alert_success", 300, 242, 65f), (background.spriteName, background.width, background.height, caption.transform.localPosition.y));
        Given.Tap(scene.alert);
        Assert.False(scene.alert.gameObject.activeSelf);

        scene.alert.SetAlertState(UIMiniMenuState.state_Loading);
        Assert.Equal((true, "Loading...", ""), Alert(scene));
        Assert.Equal(("base_alert", 240, 120, 0f), (background.spriteName, background.width, background.height, caption.transform.localPosition.y));
        Given.Tap(scene.alert);
        Assert.True(scene.alert.gameObject.activeSelf);

        scene.alert.SetAlertState(UIMiniMenuState.state_Error);
        Assert.Equal((true, "Purchase failed", ""), Alert(scene));
        Assert.Equal(("alert_failed", 300, 242), (background.spriteName, background.width, background.height));
        scene.alert.SetAlertState(UIMiniMenuState.state_InternetError);
        Assert.Equal((true, "Internet is not available", ""), Alert(scene));
        Given.Tap(scene.alert);
        Assert.False(scene.alert.gameObject.activeSelf);
    }

    [Fact]
    public void BlackoutIsBuiltUnderTheCameraAndStaysOnWhileEnablesOutnumberDisables()
    {
        Scene scene = Given.Scene();
        // Called before the lookup; the assertions below expect the blackout to sit in a
        // BlackoutPanel clone under the camera.
        BlackoutController.SetEnableBlackout(false);
        UISprite blackout = GameObject.Find("Blackout").GetComponent<UISprite>();
        Assert.Equal("BlackoutPanel(Clone)", blackout.transform.parent.gameObject.name);
        Assert.Same(scene.camera.transform, blackout.transform.parent.parent);
        // Alerts left open by other tests still count.
        while (blackout.enabled)
        {
            BlackoutController.SetEnableBlackout(false);
        }

        // A result alert that replaces the loading alert holds the blackout once.
        scene.alert.SetAlertState(UIMiniMenuState.state_Loading);
        scene.alert.SetAlertState(UIMiniMenuState.state_Error);
        Given.Tap(scene.alert);
        // The tap that closes the error alert is the single release that turns the blackout off.
        Assert.False(blackout.enabled);

        // Given an object, the blackout is moved under it. Enables and disables are counted: these
        // two calls raise the count to 2 and the next drops it to 1, so the blackout stays on.
        BlackoutController.SetEnableBlackout(true, scene.alert.gameObject);
        BlackoutController.SetEnableBlackout(true);
        BlackoutController.SetEnableBlackout(false);
        Assert.Same(scene.alert.transform, blackout.transform.parent);
        Assert.True(blackout.enabled);

        BlackoutController.SetEnableBlackout(false);
        // This extra disable does not take the count below zero, since the single enable that
        // follows turns the blackout back on.
        BlackoutController.SetEnableBlackout(false);
        Assert.False(blackout.enabled);
        BlackoutController.SetEnableBlackout(true);
        Assert.True(blackout.enabled);
    }

    [Fact]
    public void PackTileShowsItsPackAndBuysOrOpensIt()
    {
        // Pack 2 is unlocked before Scene.Build so its tile, packs[1], is drawn as purchased; tile
        // packs[i] shows pack index i + 1.
        Given.Reset();
        Packs.UnlockPack(2);
        Scene scene = Scene.Build();
        PackUIController pack = scene.packs[0];
        var frame = pack.GetComponent<UISprite>();
        Assert.Equal(("Bonus pack 1", "frame_bonus", "frame_bonus"), (pack.caption.text, frame.spriteName, pack.GetComponent<UIButton>().normalSprite));
        Assert.Equal(("Purchased", "frame_bonus_purchased"), (scene.packs[1].caption.text, scene.packs[1].GetComponent<UISprite>().spriteName));

        Given.Tap(pack);
        Assert.Equal((true, "Purchase failed", ""), Alert(scene));
        Assert.Equal(UIPackState.pack_Lock, pack.GetPackState());
        Given.Tap(scene.alert);

        Application.internetReachability = NetworkReachability.NotReachable;
        Given.Tap(pack);
        Assert.Equal((true, "Internet is not available", ""), Alert(scene));
        Given.Tap(scene.alert);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Pack 3 is opened without a purchase; its tile, packs[2], is expected to read Purchased
        // once the purchase of pack 1 succeeds.
        Packs.UnlockPack(3);
        Game.PurchaseHelper.answerPaidForTests = true;
        Given.Tap(pack);
        Assert.Equal((true, "Purchase successful", "You just bought bonus pack 1"), Alert(scene));
        Assert.Equal(("Purchased", "Purchased"), (pack.caption.text, scene.packs[2].caption.text));
        // The purchase is written to PackConfig.json under the temporary data folder. Packs[1]
        // there is bonus pack 1, because Packs[0] is the base pack.
        string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "UserSettings", "PackConfig.json"));
        Assert.True(JsonConvert.DeserializeObject<GamePacks>(saved).Packs[1].IsPackOpen);

        Given.Tap(pack);
        // An open pack loads the level menu at its first level: with three levels a pack, bonus
        // pack 1 starts at full index 3.
        Assert.Equal(("SelectLevelMenu", 3), (Application.loadedLevelName, Game.forcedUIStartLevelIndex));
    }

    [Fact]
    public void BundleTileBuysAllPacksAndRestoresWhatTheStoreHas()
    {
        Scene scene = Given.Scene();
        var bundle = scene.bonusMenu.gameObject.GetComponentInChildren<AllInPackageUIClickController>();
        bool[] PacksOpen() => new[] { 1, 2, 3 }.Select(i => Packs.GetPackByIndex(i).IsPackOpen).ToArray();

        Given.Tap(bundle);
        Assert.Equal((true, "Purchase failed", ""), Alert(scene));
        Assert.Equal(new[] { false, false, false }, PacksOpen());
        Given.Tap(scene.alert);

        Game.PurchaseHelper.answerPaidForTests = true;
        Given.Tap(bundle);
        Assert.Equal((true, "Purchase successful", "You just bought all bonus packs"), Alert(scene));
        Assert.Equal(new[] { true, true, true }, PacksOpen());
        Assert.False(Game.bIsAdsEnabled);
        Assert.Equal("Purchased", scene.packs[2].caption.text);
        Given.Tap(scene.alert);

        // With the bundle already bought, a tap restores what the store has: no alert opens and
        // the tile that was relocked by hand is purchased again.
        scene.packs[0].SetPackState(UIPackState.pack_Lock);
        Given.Tap(bundle);
        Assert.False(scene.alert.gameObject.activeSelf);
        Assert.Equal(UIPackState.pack_Purchased, scene.packs[0].GetPackState());

        scene = Given.Scene();
        bundle = scene.bonusMenu.gameObject.GetComponentInChildren<AllInPackageUIClickController>();
        Game.PurchaseHelper.answerPaidForTests = true;
        // After a fresh scene the bundle is bought straight through the helper. With
        // answerPaidForTests back to false, the tap below can open the packs only by restoring
        // that purchase.
        Game.PurchaseHelper.MakePurchase(PurchaseIDType.AllPacks, () => { }, () => { }, () => { });
        Game.PurchaseHelper.answerPaidForTests = false;
        Given.Tap(bundle);
        Assert.False(scene.alert.gameObject.activeSelf);
        Assert.Equal(new[] { true, true, true }, PacksOpen());
        Assert.False(Game.bIsAdsEnabled);
    }

    [Fact]
    public void SecretRoomTileGoesToTheRoomOnlyWithTheItemCollected()
    {
        Given.Scene();
        var tile = GameObject.Find("SecretRoom").GetComponent<SecretRoomUIClickController>();
        Given.Tap(tile);
        // Without the collected item the tile leads to the item status screen rather than the
        // room.
        Assert.Equal(("ItemCollectionStatus", false), (Application.loadedLevelName, Game.IsSecretRoom));
        Assert.Equal("BonusMenu", Game.lastTransition[TransitionMenuType.transition_SecretRoom]);

        Application.LoadLevel("BonusMenu");
        new GameObject("Menu").AddComponent<GameMenuController>();
        Given.Tap(tile);
        Assert.Equal("ItemCollectionStatus", Application.loadedLevelName);

        Game.IsItemCollected = true;
        // Cleared so that the assertion below proves this tap records the transition again.
        Game.lastTransition.Clear();
        Given.Tap(tile);
        Assert.Equal(("SecretRoom", true), (Application.loadedLevelName, Game.IsSecretRoom));
        Assert.Equal("BonusMenu", Game.lastTransition[TransitionMenuType.transition_SecretRoom]);
    }
}
