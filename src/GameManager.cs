/*
 * Runs a daily life game and a hero battle game on one MonoBehaviour. The player picks one of nine
 * activities with a marker, then ChangDay advances the day counter and calls the matching event
 * method. Each event rolls a random number, changes four stats through updateJin, updateJie,
 * updateJingli and updateKuaile, appends text to a running log and opens a popup or a trade panel.
 * Those update methods also apply side rules, such as selling a phone when money drops to zero and
 * resting when energy runs out. Separate methods build hero cards under two injected containers,
 * grade their gear by the day count, and cut an army total during a shaking clash. Awake reads the
 * difficulty and seeds the stats before Start shows the stored name, and InToGame fills the stat
 * labels and saves the name that ChangDay later reads.
 */
using Zenject;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Timers;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Background music source; PlayBGMusic fades its volume up and StopSound stops or resumes it
    /// together with audioSource.
    /// </summary>
    public AudioSource Bgaudio;
    /// <summary>
    /// Sound switch that StopSound flips; it decides whether that call stops or resumes the audio.
    /// </summary>
    public bool isaudio = true;

    /// <summary>
    /// Clip table for one-shot effects; every button handler here plays index 0, so the array needs
    /// at least one entry.
    /// </summary>
    public AudioClip[] myaudio;
    public AudioSource audioSource;

    /// <summary>
    /// Icon passed to every notification made by notice and notice2.
    /// </summary>
    public Sprite icon;
    /// <summary>
    /// Second help page; ZhiDaoLe swaps it into howtoplayimage on the first press.
    /// </summary>
    public Sprite howtoplay02;
    public Image howtoplayimage;
    /// <summary>
    /// Help page counter: 0 means the first page is still showing, and ZhiDaoLe hides the image
    /// once it is non-zero.
    /// </summary>
    public int howint;
    /// <summary>
    /// Player name entry; Start pre-fills it from PlayerPrefs "YourName" and InToGame saves it back
    /// there.
    /// </summary>
    public InputField inputField;
    /// <summary>
    /// Object that MakeEnemys deactivates after each enemy card it creates.
    /// </summary>
    public GameObject onEnemy;
    /// <summary>
    /// Parent transform under which notice and notice2 spawn notification objects.
    /// </summary>
    public GameObject notificationParent;


    /// <summary>
    /// Chosen daily activity, 1 to 9, set by the nine button handlers and read by ChangDay; it
    /// starts at 1, so ChangDay runs jiuzhu if nothing was picked.
    /// </summary>
    public int zhengce = 1;
    /// <summary>
    /// Unspent start-screen points to split between yourwuli and yourzhili; begins at 40 and FuWei
    /// restores it.
    /// </summary>
    private int shengyu = 40;
    /// <summary>
    /// Day counter shown in the day label and raised once per ChangDay; it also scales hero gear,
    /// enemy counts, army growth and army losses.
    /// </summary>
    private int yearnum = 1;
    /// <summary>
    /// Phone count, starting at 1; updateJin sells one for 800 whenever money reaches zero or less.
    /// </summary>
    private int phone = 1;
    /// <summary>
    /// ID card count, starting at 1; wangba needs at least one, and huisuo can sell or buy one.
    /// </summary>
    private int shenfenzheng = 1;
    /// <summary>
    /// Direction of the pending trade set by tuanfan: true means the player buys the offered item,
    /// false means a buyer wants it from the player; sold branches on it.
    /// </summary>
    private bool buy = true;

    /// <summary>
    /// Static handle to the instance, assigned in Awake, so other scripts can reach it only after
    /// Awake has run.
    /// </summary>
    public static GameManager I_gameManager;


    /// <summary>
    /// Hero card prefab, replaced in Awake by the asset at Resources path "Prefabs/Hero"; every
    /// Make*Hero method instantiates it.
    /// </summary>
    public GameObject heroPrefab;
    /// <summary>
    /// Activity button positions indexed 0 to 8; each button handler moves the gouzi marker to its
    /// own entry.
    /// </summary>
    public RectTransform[] buttons;
    /// <summary>
    /// Player hero picked for a clash; MoveJianTou and CompareHero read it, and DestroyHero clears
    /// it.
    /// </summary>
    public SetHero whichSelected;
    /// <summary>
    /// Enemy hero picked for a clash, cleared together with whichSelected in DestroyHero.
    /// </summary>
    public SetHero thatSelected;
    /// <summary>
    /// Selection gate: CompareHero sets it false for the clash and DestroyHero sets it true again.
    /// </summary>
    public bool canSelected = true;
    /// <summary>
    /// Zenject fills this and the next three members by their binding Id during injection; this
    /// class never assigns them itself.
    /// </summary>
    [Inject(Id = "JianTou")]
    public RectTransform JianTou;
    [Inject(Id = "HeroMon")]
    public RectTransform myheromon { get; set; }
    [Inject(Id = "ThatMon")]
    public RectTransform thatheromon { get; set; }
    [Inject(Id = "Gou")]
    public RectTransform gouzi { get; set; }

    // Use this for initialization
    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key; only the value 1 changes behaviour, by
        // replacing duplicate hero names with random ones.
        nandu = PlayerPrefs.GetInt("NanDu");
        // Seeds the four stats before Start and the start screen read them.
        InitGame();
        I_gameManager = this;
        // Loading by path at runtime replaces whatever prefab was assigned on the component.
        heroPrefab = Resources.Load("Prefabs/Hero") as GameObject;
    }
    void Start()
    {
        // Starts the volume fade as soon as the object starts.
        PlayBGMusic();
        // Only a name saved by an earlier InToGame is restored; otherwise the field keeps its own
        // text.
        if (PlayerPrefs.HasKey("YourName"))
        {
            inputField.text = PlayerPrefs.GetString("YourName");
        }
        // The day label is built from yearnum here and rebuilt the same way in ChangDay.
        year.text = "三和第" + yearnum + "天";
    }
    /// <summary>
    /// Starting values: hunger 100, energy 100, money and happiness 60 each; the start screen
    /// points then move between money and happiness.
    /// </summary>
    public void InitGame()
    {
        yourjie = 100;
        yourjingli = 100;
        yourwuli = 60;
        yourzhili = 60;
    }
    /// <summary>
    /// Army totals: AddArmy raises myArmyNum and KissArmy lowers it, ending the game below zero;
    /// MakeEnemys sets thatArmyNum.
    /// </summary>
    public int myArmyNum;
    public int thatArmyNum;
    public Text myArmyText;
    public Text thstArmyText;
    /// <summary>
    /// Running log for the current day; ChangDay clears it, and every event appends its message
    /// after a newline.
    /// </summary>
    public Text downShowText;
    public Text jinqiantxt;
    public Text kuailetxt;
    public Text jietxt;
    public Text jinglitxt;
    public Text year;
    public Text wupin;
    /// <summary>
    /// Difficulty read from PlayerPrefs "NanDu" in Awake.
    /// </summary>
    public int nandu;
    //initgame
    public Text yournametytext;
    public Text yourwulitext;
    public Text yourzhilitext;
    /// <summary>
    /// Shown with the money label (金钱) and used as the cash balance by updateJin, every purchase
    /// method and sold.
    /// </summary>
    public int yourwuli;
    /// <summary>
    /// Shown with the happiness label (快乐) and changed through updateKuaile.
    /// </summary>
    public int yourzhili;
    /// <summary>
    /// Energy stat, changed through updateJingli, which gives 100 back when it falls to zero or
    /// below.
    /// </summary>
    public int yourjingli;
    /// <summary>
    /// Hunger stat shown as 饥饿 and changed through updateJie; ChangDay and closePop end the game
    /// once it is below -100.
    /// </summary>
    public int yourjie;
    public Text shengyutext;
    /// <summary>
    /// Start screen root, hidden by InToGame.
    /// </summary>
    public GameObject startmon;
    private int kill;
    /// <summary>
    /// Inventory counters listed by updateWupin; huiyuanka holds a card balance rather than a
    /// count.
    /// </summary>
    private int huiyuanka;
    private int xinglixiang;
    private int huabingxie;
    private int pingpang;
    private int suliaotong;
    private int zixingche;
    private int diandongche;
    private int motuoche;
    /// <summary>
    /// The next three fields describe the offer built by tuanfan: item code, quantity and price;
    /// sold acts on item and price.
    /// </summary>
    private int item;
    private int num;
    private int price;
    /// <summary>
    /// Counters for goods bought at fixed prices by the mai* methods; of these only bt, qiche and
    /// gongyu have sell codes in sold.
    /// </summary>
    private int bt;
    private int youting;
    private int qiche;
    private int bieshu;
    private int shangpu;
    private int gongyu;
    private int jiudian;
    private int canyin;
    private int dianying;
    private int shangshi;
    private int feiji;
    /// <summary>
    /// endpanel is shown by EndPaneShow, poppanel by popup and salepanel by sale.
    /// </summary>
    public GameObject endpanel;
    public GameObject poppanel;
    public GameObject salepanel;
    public Text poptext;
    public Text saletext;
    public Text counttext;
    public Text endreason;
    /// <summary>
    /// Bank panel opened by bianlidian and closed by closeYinhang.
    /// </summary>
    public GameObject yinhangpanel;

    /// <summary>
    /// Joins one random entry from each of two Static name arrays; Unity's integer Random.Range
    /// excludes its upper bound, so every index from 0 to Length-1 can come up.
    /// </summary>
    public string RandomName()
    {
        return Static.name1[UnityEngine.Random.Range(0, Static.name1.Length)] + Static.name2[UnityEngine.Random.Range(0, Static.name2.Length)];
    }
    /// <summary>
    /// Adds a player card with a random name, type "WuJiang" and power 66 to 96, then grows
    /// myheromon by 170 so the new card fits.
    /// </summary>
    public SetHero MakeElseHero()
    {
        SetHero s = Instantiate(heroPrefab, myheromon).GetComponent<SetHero>();
        // The integer Range excludes 97, so the top power here is 96.
        s.InitHero(RandomName(), "WuJiang", UnityEngine.Random.Range(66, 97));
        s.isMyHero = true;
        myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y + 170);
        return s;
    }
    /// <summary>
    /// Same as MakeElseHero, but with the caller's name, type and power.
    /// </summary>
    public SetHero MakeAHero(string _name, string _type, int _num)
    {
        SetHero s = Instantiate(heroPrefab, myheromon).GetComponent<SetHero>();
        s.InitHero(_name, _type, _num);
        s.isMyHero = true;
        myheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, myheromon.sizeDelta.y + 170);
        return s;
    }
    //make thathero
    public SetHero MakeAThatElseHero()
    {
        SetHero s = Instantiate(heroPrefab, thatheromon).GetComponent<SetHero>();
        s.InitHero(RandomName(), "WuJiang", UnityEngine.Random.Range(66, 97));
        s.isMyHero = false;
        thatheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thatheromon.sizeDelta.y + 170);
        return s;
    }
    /// <summary>
    /// Enemy counterpart of MakeAHero.
    /// </summary>
    public SetHero MakeAThatHero(string _name, string _type, int _num)
    {
        SetHero s = Instantiate(heroPrefab, thatheromon).GetComponent<SetHero>();
        s.InitHero(_name, _type, _num);
        s.isMyHero = false;
        thatheromon.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, thatheromon.sizeDelta.y + 170);
        return s;
    }
    /// <summary>
    /// Moves the arrow onto the selected player hero; whichSelected must already be set.
    /// </summary>
    public void MoveJianTou()
    {
        JianTou.transform.position = whichSelected.transform.position;
    }
    /// <summary>
    /// Moves the arrow onto the selected enemy hero; thatSelected must already be set.
    /// </summary>
    public void MoveThatJianTou()
    {
        JianTou.transform.position = thatSelected.transform.position;
    }
    /// <summary>
    /// Reparents the arrow to the main camera and moves it to world x -1000; DestroyHero calls this
    /// before removing a card.
    /// </summary>
    public void HideJiantou()
    {
        JianTou.transform.SetParent(Camera.main.transform);
        JianTou.transform.position = new Vector2(-1000, 0);
    }
    /// <summary>
    /// Ends a clash: hides the arrow, destroys the given card, clears both selections and reopens
    /// selection. Unity's Destroy takes effect at the end of the frame, so the card still exists
    /// for the rest of this call.
    /// </summary>
    public void DestroyHero(SetHero setHero)
    {
        HideJiantou();
        Destroy(setHero.gameObject);
        whichSelected = null;
        thatSelected = null;
        canSelected = true;
    }
    /// <summary>
    /// Coroutine for a clash: it locks selection, shakes both selected cards for 0.5 s, waits 0.75
    /// s so the shake has ended, then applies army losses through KissArmy. Both selections must be
    /// non-null when it starts, and it leaves canSelected false for DestroyHero to reset.
    /// </summary>
    public IEnumerator CompareHero()
    {
        canSelected = false;
        // DOTween shake with strength 40, vibrato 10, randomness 90, no snapping and fade-out.
        whichSelected.transform.DOShakePosition(0.5f, 40, 10, 90, false, true);
        thatSelected.transform.DOShakePosition(0.5f, 40, 10, 90, false, true);
        yield return new WaitForSeconds(0.75f);
        KissArmy();
    }
    /// <summary>
    /// Picks one of seven win phrases; Random.Range(0, 7) yields 0 to 6, so the default branch is
    /// never reached.
    /// </summary>
    public string wujiangString()
    {
        switch (UnityEngine.Random.Range(0, 7))
        {
            case 0:
                return " 击溃 ";
            case 1:
                return " 重创 ";
            case 2:
                return " 大败 ";
            case 3:
                return " 夜袭敌营，大胜 ";
            case 4:
                return " 直捣敌方中军，击败 ";
            case 5:
                return " 小胜 ";
            case 6:
                return " 轻取 ";
            default:
                return "";
        }
    }
    /// <summary>
    /// Seven phrases for the losing side of the same kind of report; cases 5 and 6 return the same
    /// text.
    /// </summary>
    public string beiwujiangString()
    {
        switch (UnityEngine.Random.Range(0, 7))
        {
            case 0:
                return " 击溃";
            case 1:
                return " 重创";
            case 2:
                return " 大败";
            case 3:
                return " 夜袭大营，而败北";
            case 4:
                return " 中军大破 战败";
            case 5:
                return " 击败";
            case 6:
                return " 击败";
            default:
                return "";
        }
    }
    /// <summary>
    /// Seven win phrases for the other hero type, drawn from the same 0 to 6 range.
    /// </summary>
    public string moushiString()
    {
        switch (UnityEngine.Random.Range(0, 7))
        {
            case 0:
                return " 使用火攻之法，击溃 ";
            case 1:
                return " 使离间之计，大败 ";
            case 2:
                return " 使用奇门阵法，击败 ";
            case 3:
                return " 偷袭 大胜";
            case 4:
                return " 利用地形优势，大胜 ";
            case 5:
                return " 强军袭营，胜 ";
            case 6:
                return " 险胜 ";
            default:
                return "";
        }
    }
    /// <summary>
    /// Losing-side phrases matching moushiString, drawn from the same range.
    /// </summary>
    public string beimoushiString()
    {
        switch (UnityEngine.Random.Range(0, 7))
        {
            case 0:
                return " 使用火攻之法，击溃";
            case 1:
                return " 使离间之计，败北";
            case 2:
                return " 使用奇门阵法，击败";
            case 3:
                return " 偷袭,大胜";
            case 4:
                return " 利用地形，大败";
            case 5:
                return " 袭营，败北";
            case 6:
                return " 大败";
            default:
                return "";
        }
    }
    /// <summary>
    /// Types the Static hero at index num: "WuJiang" when HeroType is strictly larger than
    /// HeroType02, otherwise "MouShi", so a tie goes to "MouShi".
    /// </summary>
    public string NiCaiWuY(int num)
    {
        if (Static.HeroType[num] > Static.HeroType02[num])
        {
            return "WuJiang";
        }
        else
        {

            return "MouShi";
        }
    }
    /// <summary>
    /// Returns the larger of the two Static values at num, using the same comparison as NiCaiWuY;
    /// for 80 and 75 it returns 80 while NiCaiWuY gives "WuJiang".
    /// </summary>
    public int wujiangnum(int num)
    {
        if (Static.HeroType[num] > Static.HeroType02[num])
        {
            return Static.HeroType[num];
        }
        else
        {
            return Static.HeroType02[num];
        }
    }
    /// <summary>
    /// Linear scan of both containers, comparing the text on each card's HeroName; every child must
    /// carry a SetHero component.
    /// </summary>
    public bool HasHero(string _name)
    {
        for (int i = 0; i < myheromon.childCount; i++)
        {
            if (_name == myheromon.GetChild(i).GetComponent<SetHero>().HeroName.text)
            {
                return true;
            }
        }
        for (int i = 0; i < thatheromon.childCount; i++)
        {
            if (_name == thatheromon.GetChild(i).GetComponent<SetHero>().HeroName.text)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Adds one player hero whose gear grows with the day count: each level is (yearnum-184)/8 plus
    /// 0 or 1, and power is the Static base from wujiangnum plus 3 per capped gear level. It
    /// returns true once the card is built.
    /// </summary>
    public bool GaoYiGe()
    {
        // Random index into Static.HeroName, drawn with the exclusive upper bound of the integer
        // Range.
        int num = UnityEngine.Random.Range(0, Static.HeroName.Length - 1);
        // C# integer division truncates, so on day 200 the base is 16/8 = 2 and the level becomes
        // 2 or 3.
        int jiaLevel = ((yearnum - 184) / 8 + UnityEngine.Random.Range(0, 2));
        int wuqiLevel = ((yearnum - 184) / 8 + UnityEngine.Random.Range(0, 2));
        int gearLevels = 0;
        // Each level is capped at 9 for the power bonus, and each point of gearLevels adds 3
        // power. For example, levels 4 and 5 give gearLevels 9, which adds 27.
        if (jiaLevel < 10) { gearLevels += jiaLevel; } else { gearLevels += 9; }
        if (wuqiLevel < 10) { gearLevels += wuqiLevel; } else { gearLevels += 9; }
        SetHero s;
        // On difficulty 1 a name already on either side is swapped for a random-named "WuJiang"
        // card, which gets no gear bonus to its power.
        if (HasHero(Static.HeroName[num]) && nandu == 1)
        {
            s = MakeElseHero();
        }
        else
        {
            s = MakeAHero(Static.HeroName[num], NiCaiWuY(num), wujiangnum(num) + (3 * gearLevels));
        }
        // Below 10 the numeric level is shown with an armour or robe word chosen by type; at 10 or
        // more the level is pinned to 10 and a named item from wujiangjia or moushijia is shown
        // instead.
        if (jiaLevel < 10)
        {
            s.jia = jiaLevel;
            if (s._type == "WuJiang")
            {
                // The "(" added here is closed by the label text, or by the ")" at the end of each
                // named-item string.
                s.HeroEquip.text = "(" + s.jia + "级盔甲）";
            }
            else
            {
                s.HeroEquip.text = "(" + s.jia + "级布袍）";
            }
        }
        else
        {
            s.jia = 10;
            if (s._type == "WuJiang")
            {
                s.HeroEquip.text = "(" + wujiangjia();
            }
            else
            {
                s.HeroEquip.text = "(" + moushijia();
            }
        }
        // The weapon follows the same rule as the armour, using wujiangwuqi or moushiwuqi at level
        // 10.
        if (wuqiLevel < 10)
        {
            s.wuqi = wuqiLevel;
            if (s._type == "WuJiang")
            {
                s.HeroWeapen.text = "(" + s.wuqi + "级长枪）";
            }
            else
            {
                s.HeroWeapen.text = "(" + s.wuqi + "级羽扇）";
            }
        }
        else
        {
            s.wuqi = 10;
            if (s._type == "WuJiang")
            {
                s.HeroWeapen.text = "(" + wujiangwuqi();
            }
            else
            {
                s.HeroWeapen.text = "(" + moushiwuqi();
            }
        }
        return true;
    }
    /// <summary>
    /// Recruits a random number of heroes: a roll of 0 to 99 gives one GaoYiGe call 50% of the
    /// time, two calls 40% and three calls 10%.
    /// </summary>
    public void heiwangba()
    {
        int i = UnityEngine.Random.Range(0, 100);
        if (i < 50)
        {
            if (!GaoYiGe())
            {
                // The "nobody recruited" line is appended only when every call in the branch
                // returned false.
                downShowText.text = downShowText.text + "\n谁都没招募到";
            }
        }
        else
        if (i < 90)
        {
            bool first = GaoYiGe();
            bool second = GaoYiGe();
            if (!first && !second)
            {
                downShowText.text = downShowText.text + "\n谁都没招募到";
            }
        }
        else
        {
            bool first = GaoYiGe();
            bool second = GaoYiGe();
            bool third = GaoYiGe();
            if (!first && !second && !third)
            { downShowText.text = downShowText.text + "\n谁都没招募到"; }
        }
    }
    /// <summary>
    /// Each of the nine activity handlers plays the click sound, slides the gouzi marker to its
    /// button over 0.5 s on x and y separately, and stores its code in zhengce; the event itself
    /// runs only on the next ChangDay.
    /// </summary>
    public void jiuzhuButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[0].position.x, .5f);
        gouzi.DOMoveY(buttons[0].position.y, .5f);
        zhengce = 1;
    }
    public void longhuaButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[1].position.x, .5f);
        gouzi.DOMoveY(buttons[1].position.y, .5f);
        zhengce = 2;
    }
    public void wangbaButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[2].position.x, .5f);
        gouzi.DOMoveY(buttons[2].position.y, .5f);
        zhengce = 3;
    }
    public void huisuoButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[3].position.x, .5f);
        gouzi.DOMoveY(buttons[3].position.y, .5f);
        zhengce = 4;
    }
    public void rijieButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[4].position.x, .5f);
        gouzi.DOMoveY(buttons[4].position.y, .5f);
        zhengce = 5;
    }
    public void mianguanButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[5].position.x, .5f);
        gouzi.DOMoveY(buttons[5].position.y, .5f);
        zhengce = 6;
    }
    public void tuanfanButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[6].position.x, .5f);
        gouzi.DOMoveY(buttons[6].position.y, .5f);
        zhengce = 7;
    }
    public void jianlajiButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[7].position.x, .5f);
        gouzi.DOMoveY(buttons[7].position.y, .5f);
        zhengce = 8;
    }
    public void bianlidianButton()
    {
        audioSource.PlayOneShot(myaudio[0]);
        gouzi.DOMoveX(buttons[8].position.x, .5f);
        gouzi.DOMoveY(buttons[8].position.y, .5f);
        // Code 9 makes ChangDay open the bank panel through bianlidian.
        zhengce = 9;
    }
    /// <summary>
    /// Shows a message in the popup panel; closing it through closePop runs the end-of-game checks.
    /// </summary>
    public void popup(string noti)
    {
        poptext.text = noti;
        poppanel.SetActive(true);
    }
    /// <summary>
    /// Shows a trade offer; sold and fail then act on it or close it, using the item and price
    /// already stored by tuanfan.
    /// </summary>
    public void sale(string noti)
    {
        saletext.text = noti;
        salepanel.SetActive(true);
    }
    /// <summary>
    /// Fixed-price purchase: yourwuli must be at least 50000; the price leaves through updateJin
    /// and the inventory text is rebuilt. The other mai* methods follow the same pattern with their
    /// own price and counter.
    /// </summary>
    public void maibt()
    {
        if (yourwuli >= 50000)
        {
            updateJin(-50000);
            bt++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，一比特币卖五万元！");
        }
    }
    /// <summary>
    /// Same pattern at 20,000,000 per unit; maishangshi uses the same price.
    /// </summary>
    public void maiyouting()
    {
        if (yourwuli >= 20000000)
        {
            updateJin(-20000000);
            youting++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为2000万！");
        }
    }
    public void maiqiche()
    {
        if (yourwuli >= 100000)
        {
            updateJin(-100000);
            qiche++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为十万！");
        }
    }
    /// <summary>
    /// Same pattern at 1,000,000 each; maicanguan and maidianying use the same price.
    /// </summary>
    public void maibieshu()
    {
        if (yourwuli >= 1000000)
        {
            updateJin(-1000000);
            bieshu++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为一百万！");
        }
    }
    public void maishangpu()
    {
        if (yourwuli >= 1500000)
        {
            updateJin(-1500000);
            shangpu++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为一百五十万！");
        }
    }
    public void maigongyu()
    {
        if (yourwuli >= 250000)
        {
            updateJin(-250000);
            gongyu++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为二十五万！");
        }
    }
    public void maifeiji()
    {
        if (yourwuli >= 10000000)
        {
            updateJin(-10000000);
            feiji++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为一千万！");
        }
    }
    public void maijiudian()
    {
        if (yourwuli >= 5000000)
        {
            updateJin(-5000000);
            jiudian++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为五百万！");
        }
    }
    public void maicanguan()
    {
        if (yourwuli >= 1000000)
        {
            updateJin(-1000000);
            canyin++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为一百万！");
        }
    }
    public void maidianying()
    {
        if (yourwuli >= 1000000)
        {
            updateJin(-1000000);
            dianying++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为一百万！");
        }
    }
    public void maishangshi()
    {
        if (yourwuli >= 20000000)
        {
            updateJin(-20000000);
            shangshi++;
            updateWupin();
            notice("成功！");
        }
        else
        {
            notice("钱不够，单价为两千万！");
        }
    }
    public void sold()
    {
        if (buy)
        {
            if (yourwuli >= price)
            {
                // Paying exactly the whole balance leaves 0, which makes updateJin sell a phone
                // before the bought item is counted.
                updateJin(-1 * price);
                switch (item)
                {
                    case 1:
                        phone++;
                        break;
                    case 2:
                        shenfenzheng++;
                        break;
                    case 3:
                        huiyuanka += UnityEngine.Random.Range(100, 150);
                        break;
                    case 4:
                        xinglixiang++;
                        break;
                    case 5:
                        huabingxie++;
                        break;
                    case 6:
                        pingpang++;
                        break;
                    case 7:
                        suliaotong++;
                        break;
                    case 8:
                        zixingche++;
                        break;
                    case 9:
                        diandongche++;
                        break;
                    case 10:
                        motuoche++;
                        break;
                    default:
                        break;
                }
                updateWupin();
                notice("购买成功！");
            }
            else
            {
                // A failed purchase closes the sale panel; a successful one leaves the panel as it
                // is.
                salepanel.SetActive(false);
                notice("卖家：钱不够？有花呗没有？支持分期。");
            }
        }
        else
        {
            // Set only when an owned item was actually removed, so money is paid out only after
            // the decrement.
            bool flag = false;
            switch (item)
            {
                case 1:
                    if (phone > 0)
                    {
                        phone--;
                        flag = true;
                    }
                    break;
                case 2:
                    if (shenfenzheng > 0)
                    {
                        shenfenzheng--;
                        flag = true;
                    }
                    break;
                case 4:
                    if (xinglixiang > 0)
                    {
                        xinglixiang--;
                        flag = true;
                    }
                    break;
                case 5:
                    if (huabingxie > 0)
                    {
                        huabingxie--;
                        flag = true;
                    }
                    break;
                case 6:
                    if (pingpang > 0)
                    {
                        pingpang--;
                        flag = true;
                    }
                    break;
                case 7:
                    if (suliaotong > 0)
                    {
                        suliaotong--;
                        flag = true;
                    }
                    break;
                case 8:
                    if (zixingche > 0)
                    {
                        zixingche--;
                        flag = true;
                    }
                    break;
                case 9:
                    if (diandongche > 0)
                    {
                        diandongche--;
                        flag = true;
                    }
                    break;
                case 10:
                    if (motuoche > 0)
                    {
                        motuoche--;
                        flag = true;
                    }
                    break;
                case 11:
                    if (gongyu > 0)
                    {
                        gongyu--;
                        flag = true;
                    }
                    break;
                case 12:
                    if (qiche > 0)
                    {
                        qiche--;
                        flag = true;
                    }
                    break;
                case 13:
                    if (bt > 0)
                    {
                        bt--;
                        flag = true;
                    }
                    break;
                default:

                    break;
            }
            if (flag)
            {
                // Sale proceeds go through updateJin like any other change to money.
                updateJin(price);
                updateWupin();
                notice("交易成功！");
            }
            else
            {
                notice("我没有这个东西。");
                salepanel.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Declines the offer by closing the sale panel; no counters or stats change.
    /// </summary>
    public void fail()
    {
        salepanel.SetActive(false);
    }
    /// <summary>
    /// Raises a notification through the Notification singleton using style 1, sound 0, colours 0
    /// and 1, and this class's icon and parent.
    /// </summary>
    public void notice(string info)
    {
        Notification.Instance.New(Notification.Instance.style[1], Notification.Instance.sound[0],
            notificationParent, Notification.Instance.colors[0], icon,
            info, Notification.Instance.colors[1]);
    }
    /// <summary>
    /// Same notification after 2 s of unscaled time, so a paused or slowed timeScale does not delay
    /// it.
    /// </summary>
    IEnumerator notice2(string info)
    {
        yield return new WaitForSecondsRealtime(2.0f);
        Notification.Instance.New(Notification.Instance.style[1], Notification.Instance.sound[0],
            notificationParent, Notification.Instance.colors[0], icon, info, Notification.Instance.colors[1]);
    }
    /// <summary>
    /// Closing the popup re-runs the three losing checks in the same order as ChangDay: hunger
    /// below -100, then money below -20000, then happiness below -100; only the first that holds is
    /// shown.
    /// </summary>
    public void closePop()
    {
        poppanel.SetActive(false);
        if (yourjie < -100)
        {
            EndPaneShow("不想再过吃了上顿儿没下顿儿的日子了");
            return;
        }
        if (yourwuli < -20000)
        {
            EndPaneShow("有一点债务，但那是欠亲戚的钱");
            return;
        }
        if (yourzhili < -100)
        {
            EndPaneShow("感觉挂壁挂烦了，没有了耐性。");
        }
    }
    public void closeYinhang()
    {
        yinhangpanel.SetActive(false);
    }

    /// <summary>
    /// Activity 1 is a fixed event of hunger +50, energy +50 and happiness -50; updateJie and
    /// updateJingli skip the gains if those stats are already at 100 or more.
    /// </summary>
    public void jiuzhu()
    {
        string noti = "“里面太无聊了，就一台电视，什么娱乐活动都没有……每天除了吃就是睡，餐餐都是吃泡面，吃到想吐。”\n\n饥饿 +50\n精力 +50\n快乐 -50";
        updateJie(50);
        updateJingli(50);
        updateKuaile(-50);
        downShowText.text = downShowText.text + "\n" + noti;
        popup(noti);
    }
    /// <summary>
    /// Rebuilds the inventory text from scratch on each call, resetting the height to 200 and
    /// listing only positive counters in a fixed order; huiyuanka is shown as a remaining balance.
    /// </summary>
    public void updateWupin()
    {
        wupin.text = "";
        wupin.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 200);
        string wupinlist = "\n我拥有：\n";
        if (phone > 0)
        {
            wupinlist += "手机 x " + phone + " ";
        }
        if (shenfenzheng > 0)
        {
            wupinlist += "身份证 x " + shenfenzheng + " ";
        }
        if (suliaotong > 0)
        {
            wupinlist += "塑料手提桶 x " + suliaotong + " ";
        }
        if (huabingxie > 0)
        {
            wupinlist += "滑冰鞋 x " + huabingxie + " ";
        }
        if (pingpang > 0)
        {
            wupinlist += "乒乓球拍 x " + pingpang + " ";
        }
        if (xinglixiang > 0)
        {
            wupinlist += "行李箱 x " + xinglixiang + " ";
        }
        if (zixingche > 0)
        {
            wupinlist += "自行车 x " + zixingche + " ";
        }
        if (diandongche > 0)
        {
            wupinlist += "电动车 x " + diandongche + " ";
        }
        if (motuoche > 0)
        {
            wupinlist += "摩托车 x " + motuoche + " ";
        }
        if (huiyuanka > 0)
        {
            wupinlist += "黑网吧会员卡还剩" + huiyuanka + "元 ";
        }
        if (bt > 0)
        {
            wupinlist += "比特币 x " + bt + " ";
        }
        if (youting > 0)
        {
            wupinlist += "私人游艇 x " + youting + " ";
        }
        if (qiche > 0)
        {
            wupinlist += "座驾 x " + qiche + " ";
        }
        if (bieshu > 0)
        {
            wupinlist += "私人别墅 x " + bieshu + " ";
        }
        if (shangpu > 0)
        {
            wupinlist += "商铺 x " + shangpu + " ";
        }
        if (gongyu > 0)
        {
            wupinlist += "公寓 x " + gongyu + " ";
        }
        if (jiudian > 0)
        {
            wupinlist += "酒店 x " + jiudian + " ";
        }
        if (canyin > 0)
        {
            wupinlist += "餐馆 x " + canyin + " ";
        }
        if (dianying > 0)
        {
            wupinlist += "出品电影 x " + dianying + " ";
        }
        if (shangshi > 0)
        {
            wupinlist += "上市公司 x " + shangshi + " ";
        }
        if (feiji > 0)
        {
            wupinlist += "私人飞机 x " + feiji + " ";
        }
        wupin.text = wupinlist;
    }
    /// <summary>
    /// Adds num to money and refreshes its label. If the result is zero or less and a phone is
    /// left, one phone is sold for 800 by a recursive call, which repeats while money stays at or
    /// below zero and phones remain: from -1000 with two phones, -1000 becomes -200, then 600, and
    /// both phones are gone.
    /// </summary>
    public void updateJin(int num)
    {
        yourwuli += num;
        jinqiantxt.text = "金钱：" + yourwuli;
        if (yourwuli <= 0 && phone > 0)
        {
            phone--;
            updateWupin();
            string noti = "囊中羞涩，把自己手机低价卖给了小卖部\n\n金钱 +800\n手机 -1";
            updateJin(800);
            downShowText.text = downShowText.text + "\n" + noti;
            // Each sale schedules its own notification 2 s later, on top of the log line.
            StartCoroutine(notice2(noti));
        }
    }
    /// <summary>
    /// A hunger change applies when the stat is below 100 or the change is a loss, so 90 + 50 gives
    /// 140, and further gains are refused with a notice until it falls below 100 again. No lower
    /// bound is kept here.
    /// </summary>
    public void updateJie(int num)
    {
        if (yourjie < 100 || num < 0)
        {
            yourjie += num;
        }
        else
        {
            notice("实在吃不下去了~");
        }
        jietxt.text = "饥饿：" + yourjie;
    }
    /// <summary>
    /// Same gate as updateJie. After the change, energy at or below 0 gets +100 and happiness -30:
    /// from 50, a -90 leaves -40, which becomes 60.
    /// </summary>
    public void updateJingli(int num)
    {
        if (yourjingli < 100 || num < 0)
        {
            yourjingli += num;
        }
        else
        {
            notice("感觉精力充沛到极致~");
        }
        if (yourjingli <= 0)
        {
            yourjingli += 100;
            // updateKuaile gates only gains, so this -30 always lands.
            updateKuaile(-30);
            string noti = "太累了，去龙华公园睡了一觉\n\n精力 +100\n快乐 -30";
            downShowText.text = downShowText.text + "\n" + noti;
            StartCoroutine(notice2(noti));
        }

        jinglitxt.text = "精力：" + yourjingli;
    }
    /// <summary>
    /// Same gate as updateJie, applied to yourzhili, which is shown as happiness.
    /// </summary>
    public void updateKuaile(int num)
    {
        if (yourzhili < 100 || num < 0)
        {
            yourzhili += num;
        }
        else
        {
            notice("我就是世界上最快乐的人~");
        }
        kuailetxt.text = "快乐：" + yourzhili;
    }
    /// <summary>
    /// Activity 2, rolled 0 to 99: 50% spends 60 money for happiness, 40% sleeps for energy and 10%
    /// gains food; every branch also costs or gives hunger, logs and opens the popup.
    /// </summary>
    public void longhua()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (n < 50)
        {
            string noti = "遇到三和女神，忍不住为她花了60元\n\n金钱 -60\n快乐 +60\n饥饿 -40";
            updateJin(-60);
            updateJie(-40);
            updateKuaile(60);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (n < 90)
        {
            string noti = "在公园的地上露宿，睡觉做梦变成大老板\n\n精力 +80\n饥饿 -40";
            updateJingli(80);
            updateJie(-40);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        {
            string noti = "遇到湖北商会的人在龙华公园门口派饭\n\n饥饿 +30";
            updateJie(30);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
    }
    /// <summary>
    /// Activity 3, checked in order: no ID card ends the visit; no card balance with at least 100
    /// money buys a card worth 100; no balance and less money is refused; otherwise the roll picks
    /// outcomes of 50%, 10%, 30% and 10%. The roll is taken first, but only the last four branches
    /// use it.
    /// </summary>
    public void wangba()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (shenfenzheng < 1)
        {
            string noti = "网管：没有身份证开不了机~\n\n快乐 -10\n饥饿 -50";
            updateKuaile(-10);
            updateJie(-50);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (huiyuanka < 1 && yourwuli >= 100)
        {
            string noti = "充值100元办了一张会员卡\n\n金钱 -100\n饥饿 -50";
            updateJin(-100);
            updateJie(-50);
            // The balance is set rather than added, which is safe because this branch runs only
            // when it is below 1.
            huiyuanka = 100;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (huiyuanka < 1 && yourwuli < 100)
        {
            string noti = "网管：开会员卡至少要充100元~\n\n快乐 -10\n饥饿 -50";
            updateJie(-50);
            updateKuaile(-10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (n < 50)
        {
            string noti = "砍了一会黑网吧预装的船新版本传奇，在达叔的诱惑下忍不住充了30元会员\n\n金钱 -30\n快乐 +60\n饥饿 -40\n网吧会员卡 -10元";
            updateJin(-30);
            updateJie(-40);
            updateKuaile(60);
            // The balance can fall below zero here; the next visit treats it as no card, because
            // only values below 1 are checked.
            huiyuanka -= 10;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (n < 60)
        {
            string noti = "为了玩大天使X游戏，今晚决定在黑网吧通宵\n\n精力 +80\n快乐 +60\n饥饿 -40\n网吧会员卡 -15元";
            updateJingli(80);
            updateKuaile(60);
            updateJie(-40);
            huiyuanka -= 15;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (n < 90)
        {
            string noti = "最喜欢的游戏是《天龙X部》，我觉得这个游戏很真实，玩上瘾之后充值100元\n\n金钱 -100\n快乐 +60\n饥饿 -50\n网吧会员卡 -10元";
            updateJin(-100);
            updateJie(-50);
            updateKuaile(60);
            huiyuanka -= 10;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        {//  10%
            string noti = "黑网吧搞充值活动，充100送200\n\n金钱 -100\n饥饿 -50\n网吧会员卡 +300元";
            updateJin(-100);
            updateJie(-50);
            // The 10% branch adds 300 to whatever balance is left.
            huiyuanka += 300;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
    }
    /// <summary>
    /// Activity 4. With an ID card: 10% gains 1000, 80% sells the card for 100 and 10% loses 3000.
    /// Without one: more than 200 money buys a card for 200, otherwise happiness drops by 10. Every
    /// branch costs 50 hunger.
    /// </summary>
    public void huisuo()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (shenfenzheng > 0 && n < 10)
        {
            string noti = "中介介绍做法人代表开公司\n\n金钱 +1000\n饥饿 -50";
            updateJie(-50);
            updateJin(1000);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (shenfenzheng > 0 && n < 90)
        {
            string noti = "身份证给了中介，中介给我一百块钱\n\n金钱 +100\n身份证 -1\n饥饿 -50";
            updateJie(-50);
            updateJin(100);
            shenfenzheng--;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (shenfenzheng > 0)
        {
            string noti = "中介介绍做手机分期，拿到1000元的代价是多了4000元的欠款\n\n金钱 -3000\n饥饿 -50";
            updateJie(-50);
            updateJin(-3000);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        if (yourwuli > 200)
        {
            string noti = "从黑妹处购得身份证一张\n\n金钱 -200\n饥饿 -50\n身份证 +1";
            updateJie(-50);
            updateJin(-200);
            shenfenzheng++;
            updateWupin();
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        {
            string noti = "中介：我们是正规中介，没有身份证帮不了你！\n\n饥饿 -50\n快乐 -10";
            updateKuaile(-10);
            updateJie(-50);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
    }
    /// <summary>
    /// Activity 5: five job outcomes of 10% each with different energy costs and pay, and 50% with
    /// no work for energy -10; all cost 50 hunger.
    /// </summary>
    public void rijie()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (n < 10)
        {
            string noti = "因为年前产线缺人，为了保证产量，工厂聘用你作为临时工：一天八十元工作十二小时\n\n精力 -90\n饥饿 -50\n金钱 +80";
            updateJie(-50);
            updateJingli(-90);
            updateJin(80);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 20)
        {
            string noti = "物流公司聘用你去快递仓储点整理搬运货物：一天一百元工作十小时\n\n精力 -90\n饥饿 -50\n金钱 +100";
            updateJingli(-90);
            updateJie(-50);
            updateJin(100);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 30)
        {
            string noti = "因某些活动需要临时保安人员，拉你过去凑数，站个人就行\n\n精力 -50\n饥饿 -50\n金钱 +100";
            updateJie(-50);
            updateJingli(-50);
            updateJin(100);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 40)
        {
            string noti = "因为年前聚餐活动较多，香格里拉大酒店招聘你为临时服务员\n\n精力 -60\n饥饿 -50\n金钱 +200";
            updateJingli(-60);
            updateJie(-50);
            updateJin(200);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 50)
        {
            string noti = "抢到了工地搬钢筋的日结\n\n精力 -90\n金钱 +120\n饥饿 -50";
            updateJingli(-90);
            updateJin(120);
            updateJie(-50);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
        {
            string noti = "起床晚了没抢到日结，这一天又该“挂壁”了！\n\n精力 -10\n饥饿 -50";
            updateJingli(-10);
            updateJie(-50);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
    }
    /// <summary>
    /// Activity 6 costs 4 money for 50 hunger and opens the popup without adding to the log.
    /// </summary>
    public void mianguan()
    {
        string noti = "路过双丰面馆时，里面飘出一股多闻两下便要作呕的香味，老板娘从水桶捞出泡得发胀的猪肉，蹲在地上剁碎，头也不转扔进了锅里。胖厨师从来面无表情，不管你点什么，端上来的都是同一种黏糊糊的面条，4元一碗，十年来从未涨过价，老李说，他们管这叫“孟婆汤”。\n金钱 -4\n饥饿 +50";
        updateJin(-4);
        updateJie(50);
        popup(noti);
    }
    /// <summary>
    /// Activity 7 builds a trade offer. Rolls 0 to 49, in ten 5-point bands, offer items 1 to 10 to
    /// the player; 50 to 94, in nine bands, ask to buy items 1, 2, 4 to 9 and 11; 95 to 96 ask for
    /// code 12, 97 to 98 for code 13 and 99 for code 10. Each branch stores price, buy, num and
    /// item, logs the text and opens the sale panel.
    /// </summary>
    public void tuanfan()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (n < 5)
        {
            // The integer Range excludes its top, so the price here is 800 to 999.
            price = UnityEngine.Random.Range(800, 1000);
            string noti = "奸商：最新款安卓系统手机，预装了史上最全的电子书APP，玩手机比上网吧强，不要钱！。今日清仓价，" + price + "元一部！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 1;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 10)
        {
            price = UnityEngine.Random.Range(50, 100);
            string noti = "奸商：办证不？今日只需" + price + "元！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 2;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 15)
        {
            price = UnityEngine.Random.Range(50, 100);
            string noti = "XX大神：明天就回老家了，网吧卡上还有100多，" + price + "块便宜卖给你了\n饥饿 -50";
            buy = true;
            num = 1;
            item = 3;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 20)
        {
            price = UnityEngine.Random.Range(500, 1000);
            string noti = "奸商：学会带上一只顺手的行李箱，不会被经常搬家累的气喘吁吁。今日清仓价，" + price + "元一个！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 4;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 25)
        {
            price = UnityEngine.Random.Range(50, 100);
            string noti = "奸商：买双滑冰鞋去冰场搭讪厂妹。今日清仓价，" + price + "元一双！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 5;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 30)
        {
            price = UnityEngine.Random.Range(20, 50);
            string noti = "奸商：打乒乓球比上网吧强，不要钱还锻炼身体！。今日清仓价，" + price + "元一副球拍！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 6;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 35)
        {
            price = UnityEngine.Random.Range(20, 30);
            string noti = "奸商：工厂直销22升桶，储水装物利器！今日清仓价，" + price + "元一个！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 7;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 40)
        {
            price = UnityEngine.Random.Range(100, 200);
            string noti = "奸商：不要再骑共享单车了，买一辆不骑时候还可以卖掉，也不担心丢电瓶。今日清仓价，" + price + "元一辆！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 8;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 45)
        {
            price = UnityEngine.Random.Range(1000, 10000);
            string noti = "奸商：小电驴真香，买来跑外卖，充一次电能跑到东莞。今日清仓价，" + price + "元一辆！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 9;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 50)
        {
            price = UnityEngine.Random.Range(3000, 10000);
            string noti = "奸商：骑摩托车回老家，拉风气派不晕车！送美团不跑单。今日清仓价，" + price + "元一辆！\n饥饿 -50";
            buy = true;
            num = 1;
            item = 10;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 55)//求购
        {
            price = UnityEngine.Random.Range(800, 1000);
            string noti = "贴吧有大神" + price + "元求购手机一部！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 1;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 60)
        {
            price = UnityEngine.Random.Range(50, 150);
            string noti = "贴吧有大神想花" + price + "元办证！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 2;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 65)
        {
            price = UnityEngine.Random.Range(500, 1000);
            string noti = "贴吧有大神急需行李箱，" + price + "元求购一个！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 4;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 70)
        {
            price = UnityEngine.Random.Range(50, 100);
            string noti = "贴吧有大神急需滑冰鞋，" + price + "元求购一双！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 5;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 75)
        {
            price = UnityEngine.Random.Range(20, 50);
            string noti = "贴吧有大神急需乒乓球拍，" + price + "元求购一副！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 6;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 80)
        {
            price = UnityEngine.Random.Range(20, 30);
            string noti = "贴吧有大神急需塑料手提桶，" + price + "元求购一个！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 7;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 85)
        {
            price = UnityEngine.Random.Range(100, 200);
            string noti = "贴吧有大神急需自行车，" + price + "元求购一辆！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 8;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 90)
        {
            price = UnityEngine.Random.Range(1000, 10000);
            string noti = "贴吧有大神急需电动车，" + price + "元求购一辆！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 9;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 95)
        {
            price = UnityEngine.Random.Range(200000, 300000);
            string noti = "贴吧有大神急需买房，" + price + "元求购一公寓！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 11;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 97)
        {
            price = UnityEngine.Random.Range(100000, 120000);
            string noti = "贴吧有大神急需买车，" + price + "元求购一辆！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 12;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
            if (n < 99)
        {
            price = UnityEngine.Random.Range(30000, 60000);
            string noti = "贴吧有大神，" + price + "元求购比特币！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 13;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        else
        {
            price = UnityEngine.Random.Range(3000, 10000);
            string noti = "贴吧有大神急需摩托车，" + price + "元求购一辆！\n饥饿 -50";
            buy = false;
            num = 1;
            item = 10;
            downShowText.text = downShowText.text + "\n" + noti;
            sale(noti);
        }
        // Applied once after whichever offer was chosen, matching the hunger -50 shown in each
        // offer text.
        updateJie(-50);
    }
    /// <summary>
    /// Activity 8: nine 10% bands from 0 to 89 give small gains, 90 to 98 (9%) cost 12000 for
    /// hospital care, and 99 gives energy.
    /// </summary>
    public void jianlaji()
    {
        int n = UnityEngine.Random.Range(0, 100);
        if (n < 10)
        {
            string noti = "搞到了两个半杯可乐\n\n精力 +10\n饥饿 -50";
            updateJingli(10);
            updateJie(-50);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 20)
        {
            string noti = "搞到了鸡块米饭若干\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 30)
        {
            string noti = "搞到了剩余的土豆牛腩\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 40)
        {
            string noti = "搞到了半杯价值16元的百香果优格\n\n精力 +10";
            updateJingli(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 50)
        {
            string noti = "搞到了带着余温的炸鸡块\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 60)
        {
            string noti = "搞到了矿泉水半瓶\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 70)
        {
            string noti = "搞到了一些二手烟\n\n快乐 +10";
            updateKuaile(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 80)
        {
            string noti = "搞到了半个没吃完的柠檬\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 90)
        {
            string noti = "翻出了一些薯条\n\n饥饿 +10";
            updateJie(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
        else
            if (n < 99)
        {
            string noti = "垃圾堆里捡吃食物中毒，路过好心人送你到医院，虽然费用昂贵但好歹脱离生命危险\n\n金钱 -12000";
            updateJin(-12000);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
            // The 12000 charge shows the popup and also a notification 2 s later.
            StartCoroutine(notice2(noti));
        }
        else
        {
            string noti = "搞到了半杯咖啡\n\n精力 +10";
            updateJingli(10);
            downShowText.text = downShowText.text + "\n" + noti;
            popup(noti);
        }
    }
    /// <summary>
    /// Activity 9 only opens the bank panel; no stats change.
    /// </summary>
    public void bianlidian()
    {
        yinhangpanel.SetActive(true);

    }
    /// <summary>
    /// Advances one day. The three losing checks come first and return without advancing when one
    /// holds. Otherwise the log is cleared and reset to height 200, yearnum goes up, the day label
    /// is rebuilt, the stored name heads the log, and zhengce selects the event; a value outside 1
    /// to 9 runs no event.
    /// </summary>
    public void ChangDay()
    {
        audioSource.PlayOneShot(myaudio[0]);
        if (yourjie < -100)
        {
            EndPaneShow("不想再过吃了上顿儿没下顿儿的日子了");
            return;
        }
        if (yourwuli < -20000)
        {
            EndPaneShow("有一点债务，但那是欠亲戚的钱");
            return;
        }
        if (yourzhili < -100)
        {
            EndPaneShow("感觉挂壁挂烦了，没有了耐性。");
            return;
        }
        downShowText.text = "";
        downShowText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 200);
        yearnum++;
        year.text = "三和第" + yearnum + "天";
        // The name comes from PlayerPrefs, so it is the one saved by InToGame.
        downShowText.text = "\n" + PlayerPrefs.GetString("YourName") + "大神\n";
        switch (zhengce)
        {
            case 1:
                jiuzhu();
                break;
            case 2:
                longhua();
                break;
            case 3:
                wangba();
                break;
            case 4:
                huisuo();
                break;
            case 5:
                rijie();
                break;
            case 6:
                mianguan();
                break;
            case 7:
                tuanfan();
                break;
            case 8:
                jianlaji();
                break;
            case 9:
                bianlidian();
                break;
        }
    }
    /// <summary>
    /// Leaves the start screen only when the name text is non-empty; it fills all four stat labels,
    /// writes the intro line and saves the name for ChangDay and for later sessions.
    /// </summary>
    public void InToGame()
    {
        audioSource.PlayOneShot(myaudio[0]);
        // Checks the text component yournametytext, not inputField.text, before going on.
        if (yournametytext.text.Length < 1) { return; }

        jinqiantxt.text = "金钱：" + yourwuli;
        kuailetxt.text = "快乐：" + yourzhili;
        jietxt.text = "饥饿：" + yourjie;
        jinglitxt.text = "精力：" + yourjingli;
        downShowText.text = "\n" + inputField.text + "大神\n\n如果欠钱太多，太不快乐，经常挨饿会离开三和";
        startmon.SetActive(false);
        PlayerPrefs.SetString("YourName", inputField.text);
    }

    /// <summary>
    /// Start-screen button. While points remain, one moves into yourwuli. With none left and
    /// yourwuli below 100, one point is taken from yourzhili instead, so the pair keeps the same
    /// total: from 60 and 100 each press gives 61 and 99, up to 100 and 60.
    /// </summary>
    public void Addwuli()
    {
        audioSource.PlayOneShot(myaudio[0]);
        if (shengyu > 0)
        {
            yourwuli++;
            yourwulitext.text = "金钱： " + yourwuli;
            shengyu--;
            shengyutext.text = "剩余点数： " + shengyu;
        }
        else if (yourwuli < 100)
        {
            yourwuli++;
            yourwulitext.text = "金钱： " + yourwuli;
            yourzhili--;
            yourzhilitext.text = "快乐： " + yourzhili;
        }
    }
    /// <summary>
    /// Mirror of Addwuli: spends a free point on yourzhili, or takes one from yourwuli once the
    /// points are gone and yourzhili is below 100.
    /// </summary>
    public void Addzhili()
    {
        audioSource.PlayOneShot(myaudio[0]);
        if (shengyu > 0)
        {
            yourzhili++;
            yourzhilitext.text = "快乐： " + yourzhili;
            shengyu--;
            shengyutext.text = "剩余点数： " + shengyu;
        }
        else if (yourzhili < 100)
        {
            yourwuli--;
            yourwulitext.text = "金钱： " + yourwuli;
            yourzhili++;
            yourzhilitext.text = "快乐： " + yourzhili;
        }
    }
    /// <summary>
    /// Puts all 40 points into money, giving 100 and 60 with nothing left to spend.
    /// </summary>
    public void AllWuLi()
    {
        audioSource.PlayOneShot(myaudio[0]);
        yourwuli = 100;
        yourwulitext.text = "金钱： " + yourwuli;
        yourzhili = 60;
        yourzhilitext.text = "快乐： " + yourzhili;
        shengyu = 0;
        shengyutext.text = "剩余点数： " + shengyu;
    }
    /// <summary>
    /// Puts all 40 points into happiness, giving 60 and 100 with nothing left to spend.
    /// </summary>
    public void AllZhiLi()
    {
        audioSource.PlayOneShot(myaudio[0]);
        yourwuli = 60;
        yourwulitext.text = "金钱： " + yourwuli;
        yourzhili = 100;
        yourzhilitext.text = "快乐： " + yourzhili;
        shengyu = 0;
        shengyutext.text = "剩余点数： " + shengyu;
    }
    /// <summary>
    /// Restores the start values of 60 and 60 and the 40 free points.
    /// </summary>
    public void FuWei()
    {
        audioSource.PlayOneShot(myaudio[0]);
        shengyu = 40;
        shengyutext.text = "剩余点数： " + shengyu;
        yourwuli = 60;
        yourwulitext.text = "金钱： " + yourwuli;
        yourzhili = 60;
        yourzhilitext.text = "快乐： " + yourzhili;
    }
    /// <summary>
    /// Army growth bonus: (yearnum-150)*150 scaled by yearnum/175. On day 175 it is 25*150*1 =
    /// 3750; it is negative before day 150.
    /// </summary>
    public float yearRange()
    {
        return ((yearnum - 150) * 150)*(yearnum/175f);
    }
    public void AddArmy() //军队增加
    {
        // The cast truncates toward zero; on day 175 a roll of 1000 gives 4750.
        int num = UnityEngine.Random.Range(1000, 2000)+(int)yearRange();
        myArmyNum += num;
        myArmyText.text = "我军人数： " + myArmyNum;
        downShowText.text = downShowText.text + "\n" + "军队人数增加+ " + num + " 人";
    }
    /// <summary>
    /// Losses are 0 to 99 plus 20 per day past 180, so day 190 gives 200 to 299. A total below 0
    /// ends the game with an empty reason; below 800 the log adds a recruiting warning.
    /// </summary>
    public void KissArmy() //军队减少
    {
        int num = UnityEngine.Random.Range(0, 100) + (yearnum - 180) * 20;
        myArmyNum -= num;
        myArmyText.text = "我军人数： " + myArmyNum;
        if (myArmyNum < 0)
        {
            EndPaneShow("");
        }
        else if (myArmyNum < 800)
        {
            downShowText.text = downShowText.text + "\n" + "军队人数阵亡 " + num + " 人" +
                " 剩余 " + myArmyNum + " 人" +
                "  士兵数量不足，请尽快征兵！！！";
        }
        else
        {
            downShowText.text = downShowText.text + "\n" + "军队人数阵亡 " + num + " 人";
        }
        // Each loss line grows the log by 82 units; once it is taller than 500 the text moves up
        // 82 over 0.35 s to keep the newest line in view.
        downShowText.rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, downShowText.rectTransform.sizeDelta.y + 82);
        if (downShowText.rectTransform.sizeDelta.y > 500)
        {
            downShowText.transform.DOMoveY(downShowText.transform.position.y + 82, 0.35f);
        }
    }

    /// <summary>
    /// Gives every player hero one UpDateAHero roll, then logs a single line for all of them.
    /// </summary>
    public void AddLevel()
    {
        for (int i = 0; i < myheromon.childCount; i++)
        {
            UpDateAHero(myheromon.GetChild(i).GetComponent<SetHero>());
        }
        downShowText.text = downShowText.text + "\n我军将领装备提升了！";
    }
    /// <summary>
    /// Rolls 0 to 4: 0 to 1 (40%) raise armour, 2 to 3 (40%) raise the weapon, 4 (20%) raises both.
    /// Levels stop at 10, and a single upgrade returns early if its part is already there. Each
    /// level gained adds 3 power and refreshes the number label; reaching 10 swaps the level text
    /// for a named item.
    /// </summary>
    public void UpDateAHero(SetHero setHero)
    {
        int q = UnityEngine.Random.Range(0, 5);
        if (q < 2)
        {
            if (setHero.jia > 9)
            {
                return;
            }
            setHero.jia++;
            if (setHero._type == "WuJiang")
            {
                if (setHero.jia == 10)
                {
                    setHero.HeroEquip.text = "(" + wujiangjia();
                }
                else
                {
                    setHero.HeroEquip.text = "(" + setHero.jia + "级盔甲）";
                }
            }
            else
            {
                if (setHero.jia == 10)
                {
                    setHero.HeroEquip.text = "(" + moushijia();
                }
                else
                {
                    setHero.HeroEquip.text = "(" + setHero.jia + "级布袍)";
                }
            }
            setHero._num += 3;
            setHero.HeroNum.text = setHero._num.ToString();
        }
        else
            if (q < 4)
        {
            if (setHero.wuqi > 9)
            {
                return;
            }
            setHero.wuqi++;
            if (setHero._type == "WuJiang")
            {
                if (setHero.wuqi == 10)
                {
                    setHero.HeroWeapen.text = "(" + wujiangwuqi();
                }
                else
                {
                    setHero.HeroWeapen.text = "(" + setHero.wuqi + "级长枪)";
                }
            }
            else
            {
                if (setHero.wuqi == 10)
                {
                    setHero.HeroWeapen.text = "(" + moushiwuqi();
                }
                else
                {
                    setHero.HeroWeapen.text = "(" + setHero.wuqi + "级羽扇)";
                }
            }
            setHero._num += 3;
            setHero.HeroNum.text = setHero._num.ToString();
        }
        else
        {
            // Nothing is done when both parts are capped; otherwise each part below 10 rises, so a
            // hero with armour 10 and weapon 4 gains only the weapon level.
            if (setHero.jia > 9 && setHero.wuqi > 9)
            {
                return;
            }
            if (setHero.jia <= 9)
            {
                setHero.jia++;
                if (setHero._type == "WuJiang")
                {
                    if (setHero.jia == 10)
                    {
                        setHero.HeroEquip.text = "(" + wujiangjia();
                    }
                    else
                    {
                        setHero.HeroEquip.text = "(" + setHero.jia + "级盔甲)";
                    }
                }
                else
                {
                    if (setHero.jia == 10)
                    {
                        setHero.HeroEquip.text = "(" + moushijia();
                    }
                    else
                    {
                        setHero.HeroEquip.text = "(" + setHero.jia + "级布袍)";
                    }
                }
                setHero._num += 3;
                setHero.HeroNum.text = setHero._num.ToString();
            }
            if (setHero.wuqi <= 9)
            {
                setHero.wuqi++;
                if (setHero._type == "WuJiang")
                {
                    if (setHero.wuqi == 10)
                    {
                        setHero.HeroWeapen.text = "(" + wujiangwuqi();
                    }
                    else
                    {
                        setHero.HeroWeapen.text = "(" + setHero.wuqi + "级长枪)";
                    }
                }
                else
                {
                    if (setHero.wuqi == 10)
                    {
                        setHero.HeroWeapen.text = "(" + moushiwuqi();
                    }
                    else
                    {
                        setHero.HeroWeapen.text = "(" + setHero.wuqi + "级羽扇)";
                    }
                }
                setHero._num += 3;
                setHero.HeroNum.text = setHero._num.ToString();
            }
        }
    }
    /// <summary>
    /// Random named armour for level-10 "WuJiang" cards; each string ends with ")" to close the "("
    /// added by the caller, and the 0 to 8 roll covers every case.
    /// </summary>
    public string wujiangjia()
    {
        switch (UnityEngine.Random.Range(0, 9))
        {
            case 0:
                return "镜铠)";
            case 1:
                return "黄金铠)";
            case 2:
                return "连环铠)";
            case 3:
                return "白银铠)";
            case 4:
                return "龙鳞铠)";
            case 5:
                return "合金铠甲)";
            case 6:
                return "蜻蜓铠)";
            case 7:
                return "藤甲)";
            case 8:
                return "血鳞铠)";
            default:
                return "";
        }
    }
    /// <summary>
    /// Weapon counterpart with nine names, closed the same way.
    /// </summary>
    public string wujiangwuqi()
    {
        switch (UnityEngine.Random.Range(0, 9))
        {
            case 0:
                return "雌雄双剑)";
            case 1:
                return "倚天剑)";
            case 2:
                return "古锭刀)";
            case 3:
                return "青龙偃月刀)";
            case 4:
                return "丈八蛇矛)";
            case 5:
                return "方天画戟)";
            case 6:
                return "吕布之弓)";
            case 7:
                return "李广之弓)";
            case 8:
                return "流星锤)";
            default:
                return "";
        }
    }
    /// <summary>
    /// Five robe names for level-10 cards of the other type, drawn from 0 to 4.
    /// </summary>
    public string moushijia()
    {
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                return "飞龙道袍)";
            case 1:
                return "漆黑道袍)";
            case 2:
                return "凤凰羽衣)";
            case 3:
                return "鹤氅)";
            case 4:
                return "虎皮道袍)";
            default:
                return "";
        }
    }
    /// <summary>
    /// Five weapon names for level-10 cards of the other type, drawn from 0 to 4.
    /// </summary>
    public string moushiwuqi()
    {
        switch (UnityEngine.Random.Range(0, 5))
        {
            case 0:
                return "芭蕉扇)";
            case 1:
                return "五火神焰扇)";
            case 2:
                return "白羽扇)";
            case 3:
                return "七星剑)";
            case 4:
                return "圣者宝剑)";
            default:
                return "";
        }
    }

    /// <summary>
    /// From day 188 on, spawns (yearnum-184)/8 plus 1 to 3 enemy heroes: day 200 gives 2 plus 1 to
    /// 3. The enemy total is recomputed on every pass, so the value left is the one from the last
    /// pass: with a count of 4 on day 200, that is 2000 plus 16 times 0 to 199.
    /// </summary>
    public void MakeEnemys()
    {
        if (yearnum < 188)
        {
            return;
        }
        int count = ((yearnum - 184) / 8) + UnityEngine.Random.Range(1, 4);
        for (int i = 0; i < count; i++)
        {
            thatArmyNum = count * 500 + (yearnum - 184) * UnityEngine.Random.Range(0, 200);
            thstArmyText.text = "敌军人数： " + thatArmyNum;
            MakeAEnemy();
            onEnemy.SetActive(false);
        }
    }
    /// <summary>
    /// Enemy counterpart of GaoYiGe, with levels from (yearnum-184)/6, so enemy gear climbs faster:
    /// day 208 gives 4 or 5 instead of 3 or 4.
    /// </summary>
    void MakeAEnemy()
    {
        int num = UnityEngine.Random.Range(0, Static.HeroName.Length - 1);
        int jiaLevel = ((yearnum - 184) / 6 + UnityEngine.Random.Range(0, 2));
        int wuqiLevel = ((yearnum - 184) / 6 + UnityEngine.Random.Range(0, 2));
        int gearLevels = 0;
        // Each gear level is capped at 9 before it goes into the stat bonus, so gearLevels is
        // at most 18 and adds at most 54 power.
        if (jiaLevel < 10) { gearLevels += jiaLevel; } else { gearLevels += 9; }
        if (wuqiLevel < 10) { gearLevels += wuqiLevel; } else { gearLevels += 9; }
        SetHero s;
        // On difficulty 1 a duplicate name becomes a random-named enemy without the gear bonus.
        if (HasHero(Static.HeroName[num]) && nandu == 1)
        {
            s = MakeAThatElseHero();
        }
        else
        {
            s = MakeAThatHero(Static.HeroName[num], NiCaiWuY(num), wujiangnum(num) + (3 * gearLevels));
        }
        if (jiaLevel < 10)
        {
            s.jia = jiaLevel;
            if (s._type == "WuJiang")
            {
                s.HeroEquip.text = "(" + s.jia + "级盔甲）";
            }
            else
            {
                s.HeroEquip.text = "(" + s.jia + "级布袍）";
            }
        }
        else
        {
            s.jia = 10;
            if (s._type == "WuJiang")
            {
                s.HeroEquip.text = "(" + wujiangjia();
            }
            else
            {
                s.HeroEquip.text = "(" + moushijia();
            }
        }
        if (wuqiLevel < 10)
        {
            s.wuqi = wuqiLevel;
            if (s._type == "WuJiang")
            {
                s.HeroWeapen.text = "(" + s.wuqi + "级长枪）";
            }
            else
            {
                s.HeroWeapen.text = "(" + s.wuqi + "级羽扇）";
            }
        }
        else
        {
            s.wuqi = 10;
            if (s._type == "WuJiang")
            {
                s.HeroWeapen.text = "(" + wujiangwuqi();
            }
            else
            {
                s.HeroWeapen.text = "(" + moushiwuqi();
            }
        }

    }
    /// <summary>
    /// Stops the music, then asks the application to quit; Application.Quit has no effect inside
    /// the editor.
    /// </summary>
    public void Quit()
    {
        Bgaudio.Stop();
        Application.Quit();
    }
    /// <summary>
    /// Reloads the scene at build index 0.
    /// </summary>
    public void BackToManu()
    {
        SceneManager.LoadScene(0);
    }
    /// <summary>
    /// Shows the end panel with the number of days lived and the given reason.
    /// </summary>
    public void EndPaneShow(string reason)
    {
        counttext.text = "在三和生活了" + yearnum + "天";
        endreason.text = "(不继续做大神原因：" + reason + "！)";
        endpanel.SetActive(true);
    }
    /// <summary>
    /// Help screen button: the first press shows the second page and the next one hides the image.
    /// </summary>
    public void ZhiDaoLe()
    {
        audioSource.PlayOneShot(myaudio[0]);
        if (howint == 0)
        {
            howtoplayimage.sprite = howtoplay02;
            howint++;
        }
        else
        {
            howtoplayimage.gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Tweens Bgaudio volume from its current value to 1 over 6 s at a constant rate.
    /// </summary>
    public void PlayBGMusic()
    {
        DOTween.To(() => Bgaudio.volume, x => Bgaudio.volume = x, 1, 6)
           .SetEase(Ease.Linear);
    }
    /// <summary>
    /// Toggles sound: turning it off stops the music and sets effect volume to 0; turning it on
    /// restarts the music from the beginning and restores volume 1.
    /// </summary>
    public void StopSound()
    {
        if (isaudio)
        {
            Bgaudio.Stop();
            audioSource.volume = 0;
            isaudio = false;
        }
        else
        {
            Bgaudio.Play();
            audioSource.volume = 1;
            isaudio = true;
        }
    }
}
