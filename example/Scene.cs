// The engine's part: builds each scene as its inspector and prefabs hold it (blank placeholder art
// and sounds with names), injects, wakes it, and lets time run.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Zenject;

/// <summary>
/// Holds one built scene: the root objects the host walks, the script whose public methods act as
/// buttons, and the input field and hero lists the host clicks. Load swaps in a new one and Settle
/// lets it run.
/// </summary>
public class Scene
{
    /// <summary>
    /// One frame of game time that Settle steps by; ten minutes at this rate are 18000 frames, and
    /// Program stamps a change with its time only when it came more than 1.5 frames in.
    /// </summary>
    public const float frame = 1 / 30f;
    /// <summary>
    /// Replaced on every Load, including one that a scene script starts through SceneManager, so
    /// the host tells a fresh scene by comparing this reference before and after a command.
    /// </summary>
    public static Scene current;

    /// <summary>
    /// Holds only objects made by Add without a parent; Load wakes each of them, while the Hero and
    /// notice templates never land here.
    /// </summary>
    public readonly List<GameObject> roots = new List<GameObject>();
    // The script whose public methods the scene's buttons call.
    public MonoBehaviour script;
    /// <summary>
    /// Set by BuildGame only; in the demo scene these three stay null, and Settle's list != null
    /// test skips the hero lists there.
    /// </summary>
    public InputField nameField;
    public RectTransform myHeroes;
    public RectTransform thatHeroes;

    /// <summary>
    /// Scene 0 is the game, scene 1 the notices demo. Zenject fills its fields, then every Awake
    /// runs; every Start runs on the first frame.
    /// </summary>
    public static Scene Load(int index)
    {
        // Registered again on each load so that SceneManager.LoadScene from a scene script comes
        // back here and builds that scene anew.
        SceneManager.loader = i => Load(i);
        // Must come before building: without it the old scene's tweens, coroutines and pending
        // Start calls would keep running and keep Busy true.
        EngineLoop.Clear();
        current = new Scene();
        DiContainer container = new DiContainer();
        // Any index but 0 builds the demo.
        if (index == 0)
        {
            current.BuildGame(container);
        }
        else
        {
            current.BuildDemo();
        }
        // Only the scene script is injected, and before waking, so its Awake already sees the
        // bound fields.
        container.Inject(current.script);
        foreach (GameObject root in current.roots)
        {
            EngineLoop.Wake(root);
        }
        return current;
    }

    /// <summary>
    /// Lets time run until nothing waits, ten minutes of game time at the most; then the hero
    /// lists lay out their cards, 170 apart.
    /// </summary>
    public static void Settle(Action<float> afterFrame = null)
    {
        // Stops at the first of: nothing left running, a quit, or t reaching 600. For example,
        // with only a 3-second animation left the loop runs about 90 frames, calling afterFrame
        // with the elapsed t after each.
        for (float t = frame; EngineLoop.Busy && !EngineLoop.quitRequested && t < 600; t += frame)
        {
            EngineLoop.Frame(frame);
            if (afterFrame != null)
            {
                afterFrame(t);
            }
        }
        foreach (RectTransform list in new[] { current.myHeroes, current.thatHeroes })
        {
            for (int i = 0; list != null && i < list.childCount; i++)
            {
                // Card i sits 170 below the list's own position: with HeroMon at (-300, 200), the
                // third card (i = 2) goes to (-300, -140).
                list.GetChild(i).position = new Vector3(list.position.x, list.position.y - 170 * i);
            }
        }
    }

    GameObject Add(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        if (parent == null)
        {
            roots.Add(go);
        }
        else
        {
            go.transform.SetParent(parent.transform);
        }
        return go;
    }

    /// <summary>
    /// Ui&lt;RectTransform&gt; names RectTransform twice, yet the GameObject constructor adds it
    /// once, as the object's transform.
    /// </summary>
    T Ui<T>(string name, GameObject parent = null)
    {
        return Add(name, parent, typeof(RectTransform), typeof(T)).GetComponent<T>();
    }

    static T Asset<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// The name must match a public instance field of the target's type; otherwise GetField gives
    /// null and SetValue throws.
    /// </summary>
    static void Wire(object target, string field, object value)
    {
        target.GetType().GetField(field).SetValue(target, value);
    }

    void BuildGame(DiContainer container)
    {
        GameManager gameManager = Add("GameManager", null, typeof(GameManager)).GetComponent<GameManager>();
        script = gameManager;
        // The music plays on awake at volume 0; the game fades it in.
        gameManager.Bgaudio = Add("Bgaudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
        gameManager.Bgaudio.clip = Asset<AudioClip>("music");
        gameManager.Bgaudio.volume = 0;
        gameManager.Bgaudio.Play();
        gameManager.audioSource = Add("audioSource", null, typeof(AudioSource)).GetComponent<AudioSource>();
        gameManager.myaudio = new[] { Asset<AudioClip>("click") };
        gameManager.icon = Asset<Sprite>("icon");
        gameManager.howtoplay02 = Asset<Sprite>("howtoplay02");
        gameManager.howtoplayimage = Ui<Image>("howtoplayimage");
        gameManager.howtoplayimage.sprite = Asset<Sprite>("howtoplay01");
        foreach (string panel in new[] { "startmon", "endpanel", "poppanel", "salepanel", "yinhangpanel" })
        {
            GameObject shown = Add(panel, null, typeof(RectTransform));
            shown.SetActive(panel == "startmon");
            Wire(gameManager, panel, shown);
        }
        (string, GameObject)[] texts =
        {
            ("yourwulitext", gameManager.startmon), ("yourzhilitext", gameManager.startmon), ("shengyutext", gameManager.startmon),
            ("poptext", gameManager.poppanel), ("saletext", gameManager.salepanel), ("counttext", gameManager.endpanel), ("endreason", gameManager.endpanel),
            ("myArmyText", null), ("thstArmyText", null), ("downShowText", null), ("jinqiantxt", null), ("kuailetxt", null),
            ("jietxt", null), ("jinglitxt", null), ("year", null), ("wupin", null)
        };
        // The tuples were built after the panel loop, so their parents are the wired panels; a
        // null parent makes the text a root of its own.
        foreach ((string field, GameObject parent) in texts)
        {
            Wire(gameManager, field, Ui<Text>(field, parent));
        }
        // Typing sets the field's text, which the stub InputField copies into this Text, so the
        // name also shows as yournametytext.
        nameField = gameManager.inputField = Ui<InputField>("inputField", gameManager.startmon);
        nameField.textComponent = gameManager.yournametytext = Ui<Text>("Text", nameField.gameObject);
        gameManager.onEnemy = Add("onEnemy", null, typeof(RectTransform));
        gameManager.notificationParent = Add("Notifications", null, typeof(RectTransform));
        string[] places = { "jiuzhu", "longhua", "wangba", "huisuo", "rijie", "mianguan", "tuanfan", "jianlaji", "bianlidian" };
        gameManager.buttons = new RectTransform[places.Length];
        for (int i = 0; i < places.Length; i++)
        {
            gameManager.buttons[i] = Ui<RectTransform>(places[i] + "Button");
            // Spaced 100 apart along y = -300: the first at x = -400, the ninth at x = 400.
            gameManager.buttons[i].position = new Vector3(100 * i - 400, -300);
        }
        myHeroes = Ui<RectTransform>("HeroMon");
        myHeroes.position = new Vector3(-300, 200);
        thatHeroes = Ui<RectTransform>("ThatMon");
        thatHeroes.position = new Vector3(300, 200);
        // JianTou and Gou are handed to the script through these id bindings, not by field
        // assignment.
        container.BindInstance(Ui<RectTransform>("JianTou")).WithId("JianTou");
        container.BindInstance(myHeroes).WithId("HeroMon");
        container.BindInstance(thatHeroes).WithId("ThatMon");
        container.BindInstance(Ui<RectTransform>("Gou")).WithId("Gou");
        Camera.main = Add("Main Camera", null, typeof(Camera)).GetComponent<Camera>();

        // Built outside Add, so the template is neither a root nor woken; each Instantiate copy
        // gets its own four Texts, since Instantiate points copied fields at the copied children.
        GameObject hero = new GameObject("Hero", typeof(RectTransform), typeof(SetHero));
        foreach (string label in new[] { "HeroName", "HeroNum", "HeroEquip", "HeroWeapen" })
        {
            GameObject text = new GameObject(label, typeof(RectTransform), typeof(Text));
            text.transform.SetParent(hero.transform);
            Wire(hero.GetComponent<SetHero>(), label, text.GetComponent<Text>());
        }
        Resources.Add("Prefabs/Hero", hero);
        AddNotification();
    }

    void BuildDemo()
    {
        DemoNotifications demo = Add("DemoNotifications", null, typeof(DemoNotifications)).GetComponent<DemoNotifications>();
        script = demo;
        demo.icons = new[] { Asset<Sprite>("bell"), Asset<Sprite>("trophy"), Asset<Sprite>("star") };
        demo.notificationParent = Add("Notifications", null, typeof(RectTransform));
        AddNotification();
    }

    /// <summary>
    /// The Notification object: three colours, one sound, and three notice styles. A style is a
    /// prefab: an Image with Events at its root, and two children, "Icon" and "Text".
    /// </summary>
    void AddNotification()
    {
        Notification notification = Add("Notification", null, typeof(Notification), typeof(AudioSource)).GetComponent<Notification>();
        notification.colors = new[] { new Color(0.17f, 0.34f, 0.59f), new Color(0.94f, 0.77f, 0.1f), new Color(0.75f, 0.22f, 0.17f) };
        notification.sound = new[] { Asset<AudioClip>("ding") };
        notification.style = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each style carries NoticeAnimation, so a copy, once started, calls Events.Finish
            // after its length.
            GameObject style = new GameObject("Notice" + (i + 1), typeof(RectTransform), typeof(Image), typeof(Events), typeof(NoticeAnimation));
            new GameObject("Icon", typeof(RectTransform), typeof(Image)).transform.SetParent(style.transform);
            new GameObject("Text", typeof(RectTransform), typeof(Text)).transform.SetParent(style.transform);
            notification.style[i] = style;
        }
    }
}

/// <summary>
/// Stands in for a notice prefab's animation: when it has played, its animation event calls
/// Events.Finish.
/// </summary>
public class NoticeAnimation : MonoBehaviour
{
    public const float length = 3;

    void Start()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        // Start runs on the first frame after waking, so Finish comes on the first frame at which
        // game time has reached 3 s past that one.
        yield return new WaitForSeconds(length);
        GetComponent<Events>().Finish();
    }
}
