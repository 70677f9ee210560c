/*
 * Drives the hero battle through GameManager: recruiting and naming heroes, enemies from day 188,
 * army growth and losses, equipment upgrades, and fights picked by clicking cards. Each test loads
 * a fresh game scene through SceneTest.Game. Where the outcome depends on chance, Roll pins the
 * next random draw first. Results are read back from card children, labels and the last line of
 * the bottom log.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The hero battle mode of the game scene.
public class BattleTests : SceneTest
{
    // Days pass with no place picked, so no event changes the stats.
    static GameManager GameOnDay(int day)
    {
        GameManager game = Game();
        game.zhengce = 0;
        // The game starts on day 1, so reaching a given day takes one fewer ChangDay call;
        // GameOnDay(187) calls it 186 times.
        for (int i = 1; i < day; i++)
        {
            game.ChangDay();
        }
        return game;
    }

    static SetHero Card(RectTransform list, int index)
    {
        // Cards are the children of a list transform in order, so index 0 is the first card in
        // that list.
        return list.GetChild(index).GetComponent<SetHero>();
    }

    [Fact]
    public void Heiwangba_RecruitsFromTheHeroTable_TypeAndPowerFromOneColumn()
    {
        GameManager game = Game();
        // Pins the first Random.Range(0, 100) that heiwangba draws to 90–99, the case in which
        // three cards appear.
        Roll(90, 100);
        game.heiwangba();
        Assert.Equal(3, game.myheromon.childCount);
        for (int i = 0; i < 3; i++)
        {
            SetHero hero = Card(game.myheromon, i);
            // The card's row in the hero tables is found by its shown name, so names in
            // Static.HeroName are taken to be unique.
            int row = Array.IndexOf(Static.HeroName, hero.HeroName.text);
            Assert.Equal(game.NiCaiWuY(row), hero._type);
            // Power is the higher of the two table columns plus 3 per armour and weapon level; for
            // example, columns 90 and 60 with levels 1 and 1 give 96.
            Assert.Equal(Math.Max(Static.HeroType[row], Static.HeroType02[row]) + 3 * (hero.jia + hero.wuqi), hero._num);
            Assert.Equal(hero._num.ToString(), hero.HeroNum.text);
            Assert.Equal("(" + hero.jia + (hero._type == "WuJiang" ? "级盔甲）" : "级布袍）"), hero.HeroEquip.text);
            Assert.True(hero.isMyHero);
        }
    }

    [Fact]
    public void OnDifficultyOne_ATakenName_GivesARandomNamedHero()
    {
        GameManager game = Game();
        // On difficulty 1, with every table name already used by an enemy card, GaoYiGe gives a
        // WuJiang with a random name and a power of 66 to 96 inclusive.
        game.nandu = 1;
        foreach (string name in Static.HeroName)
        {
            game.MakeAThatHero(name, "MouShi", 1);
        }
        game.GaoYiGe();
        SetHero hero = Card(game.myheromon, 0);
        Assert.DoesNotContain(hero.HeroName.text, Static.HeroName);
        Assert.Equal("WuJiang", hero._type);
        Assert.InRange(hero._num, 66, 96);
    }

    [Fact]
    public void RandomNames_UseEveryPartOfBothLists()
    {
        GameManager game = Game();
        // A fixed seed keeps the 400 names the same on each run, and 400 draws are enough to meet
        // every prefix in name1 and every suffix in name2.
        UnityEngine.Random.InitState(1);
        string[] names = Enumerable.Range(0, 400).Select(i => game.RandomName()).ToArray();
        Assert.All(Static.name2, part => Assert.Contains(names, n => n.EndsWith(part)));
        Assert.All(Static.name1, part => Assert.Contains(names, n => n.StartsWith(part)));
    }

    [Fact]
    public void MakeEnemys_FromDay188_MakesEnemyCardsAndTheirArmy()
    {
        GameManager game = GameOnDay(187);
        // On day 187 MakeEnemys makes no cards; one ChangDay later, on day 188, it makes 1 to 3.
        game.MakeEnemys();
        Assert.Equal(0, game.thatheromon.childCount);
        game.ChangDay();
        game.MakeEnemys();
        int count = game.thatheromon.childCount;
        Assert.InRange(count, 1, 3);
        // The army is at least 500 per enemy card and at most 796 more; for 2 cards that gives
        // 1000 to 1796.
        Assert.InRange(game.thatArmyNum, count * 500, count * 500 + 4 * 199);
        Assert.Equal("敌军人数： " + game.thatArmyNum, game.thstArmyText.text);
        Assert.False(game.onEnemy.activeSelf);
        Assert.False(Card(game.thatheromon, 0).isMyHero);
    }

    [Fact]
    public void Army_Grows_ShrinksWithAWarning_AndEndsTheGameBelowZero()
    {
        GameManager game = GameOnDay(200);
        // On day 200 a single AddArmy brings the army into 9571–10570.
        game.AddArmy();
        Assert.InRange(game.myArmyNum, 1000 + 8571, 1999 + 8571);
        Assert.Equal("我军人数： " + game.myArmyNum, game.myArmyText.text);
        game.myArmyNum = 1000;
        // From 1000, KissArmy leaves 501–600 and appends the low-army warning to the log; from 100
        // it ends the game, with an empty reason between the colon and "！".
        game.KissArmy();
        Assert.InRange(game.myArmyNum, 501, 600);
        Assert.EndsWith("士兵数量不足，请尽快征兵！！！", game.downShowText.text);
        game.myArmyNum = 100;
        game.KissArmy();
        Assert.True(game.endpanel.activeSelf);
        Assert.Equal("(不继续做大神原因：！)", game.endreason.text);
    }

    [Fact]
    public void AddLevel_UpgradesMyHeroes_WithNamedItemsAtTen_AndStopsThere()
    {
        GameManager game = Game();
        SetHero hero = game.MakeAHero("关羽", "WuJiang", 95);
        (hero.jia, hero.wuqi) = (9, 9);
        // Pins the first Range(0, 5) to 0 or 1; with that roll only the armour rises, taking the
        // power from 95 to 98.
        Roll(0, 2, 5);
        game.AddLevel();
        Assert.Equal((10, 9, 98), (hero.jia, hero.wuqi, hero._num));
        Assert.EndsWith(")", hero.HeroEquip.text);
        Assert.DoesNotContain("级", hero.HeroEquip.text);
        Assert.EndsWith("我军将领装备提升了！", game.downShowText.text);
        Roll(0, 2, 5);
        // The same roll again leaves the power at 98, because the armour is already at 10.
        game.AddLevel();
        Assert.Equal(98, hero._num);
        // A roll of 4 raises the weapon instead, from 9 to 10, for a power of 101.
        Roll(4, 5, 5);
        game.AddLevel();
        Assert.Equal((10, 10, 101), (hero.jia, hero.wuqi, hero._num));
        Assert.Equal("101", hero.HeroNum.text);
    }

    [Fact]
    public void Fight_RemovesTheWeakerHero_LogsIt_AndOpensPickingAgain()
    {
        GameManager game = GameOnDay(200);
        game.myArmyNum = 5000;
        game.MakeAHero("关羽", "WuJiang", 120);
        game.MakeAThatHero("司马懿", "MouShi", 110);
        game.MakeAThatHero("吕布", "WuJiang", 130);
        // Settle runs the pending frames so that the cards have their positions before the arrow
        // is compared against them.
        Scene.Settle();
        Card(game.myheromon, 0).ClickHero();
        Assert.Equal(Card(game.myheromon, 0).transform.position, game.JianTou.position);
        // Picking an enemy closes picking, so the later click on enemy 1 leaves thatSelected on
        // enemy 0.
        Card(game.thatheromon, 0).ClickHero();
        Assert.False(game.canSelected);
        Card(game.thatheromon, 1).ClickHero();
        Assert.Same(Card(game.thatheromon, 0), game.thatSelected);
        Scene.Settle();
        // My 120 beats 司马懿's 110, so that card is removed and 吕布 moves up to index 0.
        Assert.Equal(("吕布", 1), (Card(game.thatheromon, 0).HeroName.text, game.myheromon.childCount));
        string report = game.downShowText.text.Split('\n').Last();
        Assert.True(report.StartsWith("关羽 ") && report.EndsWith(" 司马懿"), report);
        // The won fight costs my army 400–499 men.
        Assert.InRange(game.myArmyNum, 5000 - 499, 5000 - 400);
        Assert.True(game.canSelected);
        Assert.Same(Camera.main.transform, game.JianTou.parent);

        // A second round, 120 against 吕布's 130, removes my only hero, and the log reads "关羽 被 吕布
        // …".
        Card(game.myheromon, 0).ClickHero();
        Card(game.thatheromon, 0).ClickHero();
        Scene.Settle();
        Assert.Equal(0, game.myheromon.childCount);
        Assert.StartsWith("关羽 被 吕布 ", game.downShowText.text.Split('\n').Last());
    }
}
