/*
 * Exercises the life-sim part of the game scene by calling GameManager's button handlers directly
 * and reading back its fields, labels, panels and notices. yourwuli holds money and yourzhili
 * holds happiness, as the labels they feed show; yourjie is hunger and yourjingli is energy. Day
 * changes run the picked place's event, and chance events are steered with Roll. Delayed notices
 * are checked by advancing time with Wait.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The life-sim jobs of the game scene, through GameManager's handlers as its buttons call them.
public class GameTests : SceneTest
{
    [Fact]
    public void Start_ShowsSavedName_FirstDay_AndFadesMusicIn()
    {
        // The name is saved before the scene loads, so Start reads it from PlayerPrefs.
        PlayerPrefs.SetString("YourName", "老李");
        Scene.Load(0);
        GameManager game = (GameManager)Scene.current.script;
        // The music starts silent right after Load and reaches full volume once Settle has run the
        // fade.
        Assert.Equal(0, game.Bgaudio.volume);
        Scene.Settle();
        Assert.Equal("老李", game.yournametytext.text);
        Assert.Equal("三和第1天", game.year.text);
        Assert.Equal(1, game.Bgaudio.volume);
    }

    [Fact]
    public void StartingPoints_ShareTheFortyPointPool()
    {
        GameManager game = Game();
        // The two stats start at 60 and draw on a pool of 40; one Addwuli gives 61 and leaves 39.
        game.Addwuli();
        Assert.Equal((61, 60, "剩余点数： 39"), (game.yourwuli, game.yourzhili, game.shengyutext.text));
        game.AllWuLi();
        Assert.Equal((100, 60, "剩余点数： 0"), (game.yourwuli, game.yourzhili, game.shengyutext.text));
        // Once the pool is empty, Addwuli does nothing, while Addzhili moves a point from money to
        // happiness, giving 99 and 61.
        game.Addwuli();
        Assert.Equal(100, game.yourwuli);
        game.Addzhili();
        Assert.Equal((99, 61, "快乐： 61"), (game.yourwuli, game.yourzhili, game.yourzhilitext.text));
        game.FuWei();
        // After FuWei, AllZhiLi gives 60 and 100.
        game.AllZhiLi();
        Assert.Equal((60, 100, "金钱： 60"), (game.yourwuli, game.yourzhili, game.yourwulitext.text));
    }

    [Fact]
    public void InToGame_RefusesAnEmptyName_ThenShowsStatsAndSavesIt()
    {
        GameManager game = Game();
        // An empty name keeps the start panel open and saves nothing.
        game.InToGame();
        Assert.True(game.startmon.activeSelf);
        Assert.False(PlayerPrefs.HasKey("YourName"));
        game.inputField.text = "阿伟";
        game.InToGame();
        Assert.False(game.startmon.activeSelf);
        Assert.Equal(new[] { "金钱：60", "快乐：60", "饥饿：100", "精力：100" }, new[] { game.jinqiantxt.text, game.kuailetxt.text, game.jietxt.text, game.jinglitxt.text });
        Assert.StartsWith("\n阿伟大神", game.downShowText.text);
        Assert.Equal("阿伟", PlayerPrefs.GetString("YourName"));
    }

    [Fact]
    public void PlaceButtons_PlayTheClick_MoveTheHook_AndSetThePlace()
    {
        GameManager game = Game();
        string[] places = { "jiuzhu", "longhua", "wangba", "huisuo", "rijie", "mianguan", "tuanfan", "jianlaji", "bianlidian" };
        for (int i = 0; i < places.Length; i++)
        {
            // Calls the handler named after the i-th place, such as jiuzhuButton; the i-th place
            // sets zhengce to i + 1 and moves the hook onto buttons[i].
            typeof(GameManager).GetMethod(places[i] + "Button").Invoke(game, null);
            Scene.Settle();
            Assert.Equal(i + 1, game.zhengce);
            Assert.Equal(game.buttons[i].position, game.gouzi.position);
            // Each press plays one click, so the played list grows by one per button.
            Assert.Equal(i + 1, game.audioSource.played.Count);
        }
    }

    [Fact]
    public void ChangDay_AdvancesTheDay_AndRunsThePlacesEvent()
    {
        GameManager game = Game();
        PlayerPrefs.SetString("YourName", "阿伟");
        // With no place picked, the day's event costs 50 happiness, taking it from 60 to 10 and
        // leaving hunger and energy at 100.
        game.ChangDay();
        Assert.Equal("三和第2天", game.year.text);
        Assert.True(game.poppanel.activeSelf);
        Assert.EndsWith("快乐 -50", game.poptext.text);
        Assert.StartsWith("\n阿伟大神\n\n“里面太无聊了", game.downShowText.text);
        Assert.Equal((100, 100, 10), (game.yourjie, game.yourjingli, game.yourzhili));
    }

    [Theory]
    [InlineData(-101, -20001, 0, "不想再过吃了上顿儿没下顿儿的日子了")]
    [InlineData(0, -20001, -101, "有一点债务，但那是欠亲戚的钱")]
    [InlineData(0, 0, -101, "感觉挂壁挂烦了，没有了耐性。")]
    public void ChangDay_ChecksTheWaysToLoseFirst_InOrder(int hunger, int money, int happiness, string reason)
    {
        GameManager game = Game();
        (game.yourjie, game.yourwuli, game.yourzhili) = (hunger, money, happiness);
        game.ChangDay();
        Assert.True(game.endpanel.activeSelf);
        Assert.Equal("(不继续做大神原因：" + reason + "！)", game.endreason.text);
        Assert.Equal("在三和生活了1天", game.counttext.text);
        // A lost game ends before the day advances, so the counters still read day 1.
        Assert.Equal("三和第1天", game.year.text);
    }

    [Fact]
    public void StatGains_AreRefusedAt100_WithANotice()
    {
        GameManager game = Game();
        // A gain is refused only when the stat is already at 100 or more: hunger at 100 ignores
        // +10, while happiness at 60 accepts +50, reaching 110, and then refuses the next +50.
        game.updateJie(10);
        game.updateKuaile(50);
        game.updateKuaile(50);
        Assert.Equal((100, 110), (game.yourjie, game.yourzhili));
        Assert.Equal(new[] { "实在吃不下去了~", "我就是世界上最快乐的人~" }, Notices(game.notificationParent));
        // Losses still apply at the cap: 100 - 10 shows 90.
        game.updateJie(-10);
        Assert.Equal("饥饿：90", game.jietxt.text);
    }

    [Fact]
    public void EmptyEnergy_IsRefilledForHappiness_WithADelayedNotice()
    {
        GameManager game = Game();
        game.yourjingli = 20;
        // Energy falling from 20 by 90 is refilled to 30 at the cost of happiness, 60 to 30.
        game.updateJingli(-90);
        Assert.Equal((30, 30), (game.yourjingli, game.yourzhili));
        Assert.Contains("太累了，去龙华公园睡了一觉", game.downShowText.text);
        // The notice arrives between 1.9 and 2.1 seconds, not at once.
        Wait(1.9f);
        Assert.Empty(Notices(game.notificationParent));
        Wait(0.2f);
        Assert.StartsWith("太累了", Notices(game.notificationParent).Single());
    }

    [Fact]
    public void NoMoney_SellsAPhoneOnce_WithADelayedNotice()
    {
        GameManager game = Game();
        game.yourwuli = 10;
        // Money going from 10 to -10 sells the phone for 800, so the label shows 790.
        game.updateJin(-20);
        Assert.Equal("金钱：790", game.jinqiantxt.text);
        Assert.DoesNotContain("手机", game.wupin.text);
        // With no phone left, 790 - 1000 simply gives -210, and only one delayed notice appears.
        game.updateJin(-1000);
        Assert.Equal(-210, game.yourwuli);
        Wait(2.1f);
        Assert.StartsWith("囊中羞涩", Notices(game.notificationParent).Single());
    }

    [Fact]
    public void ClosePop_ShowsTheEndPanelOnlyOnALosingStat()
    {
        GameManager game = Game();
        game.popup("x");
        game.closePop();
        Assert.False(game.poppanel.activeSelf);
        Assert.False(game.endpanel.activeSelf);
        // -20001 is one past the debt threshold.
        game.yourwuli = -20001;
        game.closePop();
        Assert.Equal("(不继续做大神原因：有一点债务，但那是欠亲戚的钱！)", game.endreason.text);
        Assert.True(game.endpanel.activeSelf);
    }

    [Fact]
    public void StreetMarket_BuysAndSells_OrSaysWhatIsMissing()
    {
        GameManager game = Game();
        game.zhengce = 7;
        // zhengce 7 is the street market; pinning its first Range(0, 100) to 0–4 brings a phone
        // offer.
        Roll(0, 5);
        game.ChangDay();
        Assert.True(game.salepanel.activeSelf);
        Assert.Contains("手机", game.saletext.text);
        game.yourwuli = 1000;
        game.sold();
        Assert.Contains("手机 x 2", game.wupin.text);
        // A purchase costs at least 800 and keeps the panel open, so with 200 left the second sold
        // is refused and closes the panel.
        Assert.True(game.yourwuli <= 200 && game.salepanel.activeSelf);
        game.sold();
        Assert.False(game.salepanel.activeSelf);
        Assert.Equal(new[] { "购买成功！", "卖家：钱不够？有花呗没有？支持分期。" }, Notices(game.notificationParent));

        // Rolls of 50–54 bring an offer that sold answers with at least 800 money for a phone;
        // 60–64 bring one for an item not held.
        Roll(50, 55);
        game.ChangDay();
        int money = game.yourwuli;
        game.sold();
        Assert.True(game.yourwuli >= money + 800);
        Assert.Contains("手机 x 1", game.wupin.text);
        Roll(60, 65);
        game.ChangDay();
        game.sold();
        Assert.Equal("我没有这个东西。", Notices(game.notificationParent).Last());
        Assert.False(game.salepanel.activeSelf);
        // fail closes the panel without a trade.
        game.sale("x");
        game.fail();
        Assert.False(game.salepanel.activeSelf);
    }

    [Fact]
    public void Shop_BuysWithAnExactBalance_OrSaysTheMoneyIsShort()
    {
        GameManager game = Game();
        // zhengce 9 opens the shop panel on ChangDay.
        game.zhengce = 9;
        game.ChangDay();
        Assert.True(game.yinhangpanel.activeSelf);
        game.yourwuli = 50000;
        game.maibt();
        // Buying from 50000 leaves exactly 800, and a bitcoin joins the inventory line.
        Assert.Equal(800, game.yourwuli);
        Assert.Equal("\n我拥有：\n身份证 x 1 比特币 x 1 ", game.wupin.text);
        // With 800 left, the car at 100000 is refused with its price in the notice.
        game.maiqiche();
        Assert.Equal(new[] { "成功！", "钱不够，单价为十万！" }, Notices(game.notificationParent));
        game.closeYinhang();
        Assert.False(game.yinhangpanel.activeSelf);
    }

    [Fact]
    public void BackToManu_LoadsTheSceneAfresh_AndQuitStopsTheMusic()
    {
        GameManager game = Game();
        game.EndPaneShow("x");
        // BackToManu reloads scene 0, so after Settle a new GameManager has replaced the old one,
        // including in the static I_gameManager, and the end panel is hidden again.
        game.BackToManu();
        Scene.Settle();
        GameManager fresh = (GameManager)Scene.current.script;
        Assert.NotSame(game, fresh);
        Assert.Same(fresh, GameManager.I_gameManager);
        Assert.False(fresh.endpanel.activeSelf);
        // Quit stops the music and sets EngineLoop.quitRequested, which the SceneTest constructor
        // resets for each test.
        fresh.Quit();
        Assert.False(fresh.Bgaudio.isPlaying);
        Assert.True(EngineLoop.quitRequested);
    }

    [Fact]
    public void ZhiDaoLe_ShowsTheSecondPage_ThenHidesHelp()
    {
        GameManager game = Game();
        // The first press turns the help to its second page; the second press hides it.
        game.ZhiDaoLe();
        Assert.Same(game.howtoplay02, game.howtoplayimage.sprite);
        game.ZhiDaoLe();
        Assert.False(game.howtoplayimage.gameObject.activeSelf);
    }

    [Fact]
    public void StopSound_TogglesMusicAndEffects()
    {
        GameManager game = Game();
        // While muted, a ZhiDaoLe press plays no click; a second StopSound restarts the music with
        // effects at volume 1.
        game.StopSound();
        game.ZhiDaoLe();
        Assert.False(game.Bgaudio.isPlaying);
        Assert.Empty(game.audioSource.played);
        game.StopSound();
        Assert.True(game.Bgaudio.isPlaying);
        Assert.Equal(1, game.audioSource.volume);
    }

    [Fact]
    public void FoodPoisoning_ShowsItsNoticeAfterThePopup()
    {
        GameManager game = Game();
        // zhengce 8 with a first roll of 90–98 gives food poisoning, whose notice follows the
        // popup about 2 seconds later.
        game.zhengce = 8;
        Roll(90, 99);
        game.ChangDay();
        Assert.Contains("食物中毒", game.poptext.text);
        Wait(2.1f);
        Assert.Contains(Notices(game.notificationParent), n => n.Contains("食物中毒"));
    }
}
