/*
 * Checks the level tiles, the carousel that shows them, the Facebook share popup and touch
 * objects. Captions picks the tiles the carousel shows, those with x from -250 to 250, ordered
 * left to right. A carousel StartPrefabIndex of s shows Level s + 1 to s + 3, and the secret room
 * is the tile after Level 12. Some tests build their objects by hand and set private fields
 * through Scene.SetField; the rest use Given.Scene.
 */
using System.Linq;
using EscapeEngine;
using EscapeEngine.UILogic;
using UnityEngine;
using Xunit;

public class TileTests
{
    private static PackConfigManager Packs
    {
        get { return MonoSingleton<PackConfigManager>.Instance; }
    }

    private static string[] Captions(Scene scene)
    {
        return scene.carousel.gameObject.GetComponentsInChildren<WalkthroughsUIController>()
            .OrderBy(tile => tile.transform.localPosition.x)
            .Where(tile => tile.transform.localPosition.x >= -250 && tile.transform.localPosition.x <= 250)
            .Select(tile => tile.gameObject.GetComponentInChildren<UILabel>().text).ToArray();
    }

    [Fact]
    public void LevelTileStatesSetFrameCaptionColourButtonAndSign()
    {
        var tile = new GameObject("Level");
        var level = tile.AddComponent<LevelUIController>();
        var button = tile.AddComponent<UIButton>();
        UISprite frame = new GameObject("Frame").AddComponent<UISprite>(), image = new GameObject("Image").AddComponent<UISprite>(), sign = new GameObject("Sign").AddComponent<UISprite>();
        UILabel caption = new GameObject("Caption").AddComponent<UILabel>();
        // SetField fills the controller's fields by name; these are the pieces SetItemState
        // changes.
        Scene.SetField(level, "caption_frame", frame);
        Scene.SetField(level, "levelImage", image);
        Scene.SetField(level, "caption", caption);
        Scene.SetField(level, "sign", sign);

        var states = new (UIScrollItemState, string, float, string)[]
        {
            (UIScrollItemState.item_Complete, "frame_done", 1f, "done"),
            (UIScrollItemState.item_Open, "frame_default", 32f / 255, null),
            (UIScrollItemState.item_Close, "frame_locked", 200f / 255, null),
            (UIScrollItemState.item_Lock, "frame_locked", 200f / 255, "lock"),
            (UIScrollItemState.item_Hidden, "frame_locked", 200f / 255, "lock"),
        };
        // Each state sets the frame and the button's normal sprite to the same name and the
        // caption's red channel to a grey level; only complete, lock and hidden turn the sign on.
        foreach (var (state, frameName, grey, signName) in states)
        {
            // Cleared each round so a sprite left by the previous state cannot satisfy the check.
            sign.spriteName = null;
            level.SetItemState(state);
            Assert.Equal((frameName, frameName, grey, signName != null), (frame.spriteName, button.normalSprite, caption.color.r, sign.enabled));
            Assert.Equal(signName, sign.enabled ? sign.spriteName : null);
        }

        image.width = 120;
        image.height = 90;
        // The image takes the named sprite and keeps the 120 by 90 size set above.
        level.SetBackgroundImage("Level5", true);
        Assert.Equal(("Level5", 120, 90), (image.spriteName, image.width, image.height));
    }

    [Fact]
    public void CarouselStartsAtTheLastCompletedLevelClampedNearTheEnd()
    {
        Given.Reset();
        // Completing zero-based level 4 gives start index 4, which shows Levels 5 to 7.
        Packs.GetFullLevelList()[4].CurrentLevelState = LevelState.Level_Complete;
        Scene scene = Scene.Build();
        Assert.Equal(4, scene.carousel.StartPrefabIndex);
        Assert.Equal(new[] { "Level 5", "Level 6", "Level 7" }, Captions(scene));

        Given.Reset();
        Packs.GetFullLevelList()[10].CurrentLevelState = LevelState.Level_Complete;
        scene = Scene.Build();
        // Level 10 completed would give 10, but the start is held at 9 so that the three shown
        // tiles end at Level 12 rather than at the secret room.
        Assert.Equal(9, scene.carousel.StartPrefabIndex);
        Assert.Equal(new[] { "Level 10", "Level 11", "Level 12" }, Captions(scene));
    }

    [Fact]
    public void CarouselMovesUpToTheSecretRoomAndNoFurther()
    {
        Scene scene = Given.Scene();
        WalkthroughsPrefabsController carousel = scene.carousel;
        // A move left past the first level leaves the index at 0.
        carousel.MovePrefabsToSide(carousel.StartPrefabIndex - 1, false);
        Assert.Equal(0, carousel.StartPrefabIndex);

        carousel.MovePrefabsToSide(1, true);
        carousel.MovePrefabsToSide(2, true);
        // The second move, made before Wait lets the first animation run, leaves the index at 1.
        Assert.Equal(1, carousel.StartPrefabIndex);
        scene.Wait(1);
        Assert.Equal(new[] { -250f, 0f, 250f }, new[] { 1, 2, 3 }.Select(i => scene.tiles[i].transform.localPosition.x));
        Assert.Equal(new[] { "Level 2", "Level 3", "Level 4" }, Captions(scene));

        // Without animation a move takes effect at once, so the following moves need no Wait.
        Scene.SetField(carousel, "useAnimation", false);
        carousel.MovePrefabsToSide(10, true);
        Assert.Equal(new[] { "Level 11", "Level 12", "Secret room" }, Captions(scene));
        Assert.Equal(UIScrollItemState.item_Lock, scene.tiles[3].GetComponent<WalkthroughsUIController>().GetItemState());
        // The secret room follows the last level, full index 11, so its tile holds index 12; it is
        // locked while the item is not collected.
        Assert.Equal(12, scene.tiles[3].GetComponent<WalkthroughsUIClickController>().CurrentLevelIndex);
        carousel.MovePrefabsToSide(11, true);
        // Start 10 is as far as the carousel goes, so a move to 11 is refused.
        Assert.Equal(10, carousel.StartPrefabIndex);

        MonoSingleton<GameManager>.Instance.IsItemCollected = true;
        carousel.MovePrefabsToSide(9, false);
        // Moving away and back redraws the secret room tile, now open.
        carousel.MovePrefabsToSide(10, true);
        Assert.Equal(UIScrollItemState.item_Open, scene.tiles[3].GetComponent<WalkthroughsUIController>().GetItemState());
    }

    [Fact]
    public void FacebookPopupShowsTheResultUnderTheCameraUntilTapped()
    {
        Scene scene = Given.Scene();
        FacebookSharingPrefabController popup = Scene.Share(FacebookSharingPrefabController.FacebookAlertType.alertSuccess);
        Assert.Equal(("Shared on Facebook", "alert_success_tile", "alert_success_side"), (popup.gameObject.GetComponentInChildren<UILabel>().text, popup.GetComponent<UISprite>().spriteName, GameObject.Find("Left").GetComponent<UISprite>().spriteName));
        Assert.Same(scene.camera.transform, popup.transform.parent);
        Assert.Equal(50f, popup.transform.localPosition.y);
        Given.Tap(popup);
        Assert.True(popup.Equals(null));
        Assert.Equal(1, scene.camera.transform.childCount);

        popup = Scene.Share(FacebookSharingPrefabController.FacebookAlertType.alertFaild);
        Assert.Equal(("Sharing on Facebook failed", "alert_error_tile", "alert_error_side"), (popup.gameObject.GetComponentInChildren<UILabel>().text, popup.GetComponent<UISprite>().spriteName, GameObject.Find("Right").GetComponent<UISprite>().spriteName));
    }

    [Fact]
    public void TouchObjectTogglesWidgetColliderAndActiveStateTogether()
    {
        Scene scene = Given.Scene();
        var touch = new GameObject("Touch");
        touch.transform.parent = scene.camera.transform;
        var widget = touch.AddComponent<UIWidget>();
        var tunnel = touch.AddComponent<TouchTonnelObject>();

        // Once added, the tunnel has a BoxCollider and an ID that is the object's path from UI
        // Root.
        Assert.IsType<BoxCollider>(tunnel.ColliderComponent);
        Assert.Equal("UI Root/Camera/Touch", tunnel.ID.Name);
        tunnel.DeactivateObject();
        Assert.Equal((false, false, false, false), (tunnel.IsActive, widget.enabled, tunnel.ColliderComponent.enabled, touch.activeSelf));
        tunnel.ActivateObject();
        Assert.Equal((true, true, true, true), (tunnel.IsActive, widget.enabled, tunnel.ColliderComponent.enabled, touch.activeSelf));
    }
}
