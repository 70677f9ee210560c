using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The hero card, the script on the Hero prefab. Its button calls ClickHero: a card of each side
/// picked starts the fight.
/// </summary>
public class SetHero : MonoBehaviour
{
    public Text HeroName;
    public Text HeroNum;
    public Text HeroEquip;
    public Text HeroWeapen;
    public bool isMyHero;
    public int jia;
    public int wuqi;
    public int _num;
    public string _type;

    public void InitHero(string name, string type, int num)
    {
        _type = type;
        _num = num;
        HeroName.text = name;
        HeroNum.text = num.ToString();
    }
    public void ClickHero()
    {
        GameManager gameManager = GameManager.I_gameManager;
        if (!gameManager.canSelected)
        {
            return;
        }
        if (isMyHero)
        {
            gameManager.whichSelected = this;
            gameManager.MoveJianTou();
        }
        else
        {
            gameManager.thatSelected = this;
            gameManager.MoveThatJianTou();
        }
        if (gameManager.whichSelected != null && gameManager.thatSelected != null)
        {
            gameManager.StartCoroutine(Fight(gameManager));
        }
    }
    /// <summary>
    /// My hero wins only with the greater power; the report is logged and the loser removed.
    /// </summary>
    IEnumerator Fight(GameManager gameManager)
    {
        yield return gameManager.StartCoroutine(gameManager.CompareHero());
        SetHero mine = gameManager.whichSelected;
        SetHero that = gameManager.thatSelected;
        if (mine._num > that._num)
        {
            string won = mine._type == "WuJiang" ? gameManager.wujiangString() : gameManager.moushiString();
            gameManager.downShowText.text = gameManager.downShowText.text + "\n" + mine.HeroName.text + won + that.HeroName.text;
            gameManager.DestroyHero(that);
        }
        else
        {
            string lost = that._type == "WuJiang" ? gameManager.beiwujiangString() : gameManager.beimoushiString();
            gameManager.downShowText.text = gameManager.downShowText.text + "\n" + mine.HeroName.text + " 被 " + that.HeroName.text + lost;
            gameManager.DestroyHero(mine);
        }
    }
}
