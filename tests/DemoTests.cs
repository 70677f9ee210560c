/*
 * Loads the notices demo scene and presses each of its three buttons by reflection. It checks the
 * spawned notice's prefab, colour, icon, text and text colour, and the sound played, then checks
 * that the notice is gone once its animation has run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The notices demo scene.
public class DemoTests : SceneTest
{
    [Theory]
    [InlineData("CallNotification1", 0, 1, 0, "New notification", true)]
    [InlineData("CallNotification2", 1, 0, 1, "New achievement", false)]
    [InlineData("CallNotification3", 2, 2, 2, "New notification", true)]
    public void EachButton_ShowsItsNotice_UntilItsAnimationEnds(string button, int style, int colour, int icon, string text, bool whiteText)
    {
        // Scene 1 is the demo scene; Settle runs its startup before any button is pressed.
        Scene.Load(1);
        Scene.Settle();
        DemoNotifications demo = (DemoNotifications)Scene.current.script;
        typeof(DemoNotifications).GetMethod(button).Invoke(demo, null);
        Transform notice = demo.notificationParent.transform.GetChild(0);
        // Style 0 spawns Notice1(Clone), so the prefab number is one above the style index.
        Assert.Equal("Notice" + (style + 1) + "(Clone)", notice.gameObject.name);
        Assert.Equal(Notification.Instance.colors[colour], notice.GetComponent<Image>().color);
        Assert.Same(demo.icons[icon], notice.Find("Icon").GetComponent<Image>().sprite);
        Assert.Equal(text, notice.Find("Text").GetComponent<Text>().text);
        Assert.Equal(whiteText ? Color.white : Color.black, notice.Find("Text").GetComponent<Text>().color);
        Assert.Same(Notification.Instance.sound[0], Notification.Instance.GetComponent<AudioSource>().played[0]);
        // A second Settle lets the notice's animation finish, after which the notice is removed
        // from its parent.
        Scene.Settle();
        Assert.Equal(0, demo.notificationParent.transform.childCount);
    }
}
