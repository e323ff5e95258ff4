// The engine's part: builds the game's three scenes in code and plays them from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Soomla.Store;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.SceneUtils;

public static class Game
{
    static void Main()
    {
        Play();
        // Stops once a script calls Application.Quit, which sets HasQuit, or when ReadLine returns
        // null at the end of input.
        for (string line; !Engine.HasQuit && (line = Console.ReadLine()) != null;) Run(line);
    }

    public static void Play()
    {
        // Clears the store's items, MarketPays and both event handlers first, so handlers
        // subscribed in an earlier play cannot fire in this one.
        SoomlaStore.Reset();
        Engine.Play(("Splash", Splash), ("MainMenu", MainMenu), ("Level_00", Level));
    }

    public static void Run(string line)
    {
        // Only the first space splits, so "touch FrontWheel, Car body" gives the argument
        // "FrontWheel, Car body", which the comma split below turns into "FrontWheel" and "Car
        // body".
        var words = line.Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        var pair = arg.Split(", ");
        try
        {
            // The switch runs before Engine.Frame, so a bad name or number throws here and no
            // frame runs. A good command's action runs in the frame's event step, after Start and
            // before Update. Wait runs its frames itself and returns null, so "wait 1.6" at 1/64 s
            // a frame is 102 frames plus this one.
            Engine.Frame(words[0] switch
            {
                "wait" => Wait(Number(arg)),
                "key" => Enum.TryParse(arg, out KeyCode key) ? Key(key) : throw new ArgumentException("Unknown key: " + arg),
                "tap" => Tap(arg.Split(' ')),
                "press" => Press(Find(arg)),
                "trigger" => Send(pair, "OnTriggerEnter", o => o.GetComponent<Collider>()),
                "touch" => Send(pair, "OnCollisionEnter2D", o => new Collision2D { collider = o.GetComponent<Collider2D>() }, true),
                "part" => Send(pair, "OnCollisionExit2D", o => new Collision2D { collider = o.GetComponent<Collider2D>() }, true),
                "show" => Show,
                _ => throw new ArgumentException("Unknown command: " + line)
            });
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            Console.WriteLine(e.Message);
        }
    }

    /// <summary>
    /// Active objects sort first, and OrderBy keeps creation order otherwise; inactive ones are
    /// still found, so Press can report them.
    /// </summary>
    public static GameObject Find(string name) =>
        Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
        ?? throw new ArgumentException("No object named " + name);

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static Action Wait(float seconds)
    {
        // Rounded to whole frames: 0.2 s is 12.8 frames and runs 13; zero or negative seconds run
        // none.
        for (var i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) Engine.Frame();
        return null;
    }

    static Action Key(KeyCode key) => () => Engine.Key(key);

    static Action Tap(string[] xy)
    {
        // Both numbers are parsed now; a missing y becomes "" and throws FormatException, so "tap
        // 100" prints an error and runs no frame.
        float x = Number(xy[0]), y = Number(xy.ElementAtOrDefault(1) ?? "");
        return () => Engine.Tap(x, y);
    }

    static Action Press(GameObject o) => () =>
    {
        var button = o.GetComponent<Button>();
        var toggle = o.GetComponent<Toggle>();
        // An inactive object only prints; a Toggle is flipped and its listeners called before any
        // Button check, and only a Button is checked for interactable.
        if (!o.activeInHierarchy) Console.WriteLine(o.name + " is not active");
        else if (toggle != null) { toggle.isOn = !toggle.isOn; toggle.onValueChanged.Invoke(); }
        else if (button == null) Console.WriteLine(o.name + " is no button");
        else if (!button.interactable) Console.WriteLine(o.name + " is not interactable");
        else button.onClick.Invoke();
    };

    // B's collider reaches A's scripts, and A's reaches B's where both take part.
    static Action Send(string[] pair, string message, Func<GameObject, object> collider, bool both = false)
    {
        // Both names are resolved now, so an unknown one fails before the frame; the collider
        // argument is built at frame time and is null when the object lacks that component.
        GameObject a = Find(pair[0]), b = Find(pair.ElementAtOrDefault(1) ?? "");
        return () =>
        {
            a.SendMessage(message, collider(b), SendMessageOptions.DontRequireReceiver);
            if (both) b.SendMessage(message, collider(a), SendMessageOptions.DontRequireReceiver);
        };
    }

    static void Show()
    {
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy)) Console.WriteLine(o.name + " " + o.transform.position);
    }

    static void Splash()
    {
        Obj("Splash").AddComponent<SplashScreen>().waitTime = 1.5f;
        Obj("Keeper").AddComponent<DontDestroyOnLoad>();
    }

    static void MainMenu()
    {
        // AddComponent runs Awake at once, before the fields below are assigned; Start runs on the
        // next frame and sees them.
        var menu = Obj("MainMenu").AddComponent<MainManuManager>();
        // The panels start hidden, and Sound, Exit, Cancel and Back are their children, so those
        // count as active only while their panel shows.
        menu.ExitPanel = Obj("ExitPanel", null, false);
        menu.OptionPanel = Obj("OptionPanel", null, false);
        menu.SoundCheck = Obj("Sound", menu.OptionPanel);
        menu.SoundCheck.AddComponent<Toggle>().onValueChanged.AddListener(menu.SoundToggle);
        Btn("Play", menu.PlayGame);
        Btn("Options", menu.OptionClicked);
        Btn("RateUs", menu.RateUs);
        Btn("Exit", menu.ExitGame, menu.ExitPanel);
        Btn("Cancel", menu.Cancel, menu.ExitPanel);
        Btn("Back", menu.BackToMainMenu, menu.OptionPanel);
        // PlayOneShot prints the clip's name, so each purchase sound appears in the output as
        // "Play BuySound".
        Obj("Store").AddComponent<IAPInitializer>().BuySound = new AudioClip { name = "BuySound" };
        // Store buttons are named by item ID, the name "press" takes, and their script receives
        // the Button through the named non-public field.
        StoreButton<BuyCoins>(GameAssets.COIN_BUNDLE_ONE_ID, "buyButton", null);
        StoreButton<RemoveAds>(GameAssets.REMOVE_AD_ID, "removeButton", null);
        StoreButton<FireFighterUnlock>(GameAssets.UNLOCK_FIREFIGHTER_ID, "removeButton", Obj("FirefighterPanel"));
        StoreButton<ChiefFirefighterOfficerUnlock>(GameAssets.UNLOCK_CHIEF_FIREFIGHTER_OFFICER_ID, "removeButton", Obj("ChiefPanel"));
    }

    static void Level()
    {
        Obj("GameManager").AddComponent<GameManager>();
        var input = Obj("InputManager").AddComponent<InputManager>();
        var panel = Obj("GameOverPanel");
        input.GameOverGUI = new[] { panel };
        input.PauseButton = Btn("Pause", null).gameObject;
        var zone = Obj("GameOverZone", null, true, new Vector3(0, -3, 0));
        zone.AddComponent<Collider>();
        var gameOver = zone.AddComponent<GameOver>();
        gameOver.chartboostManager = Obj("AdPanel", null, false);
        Btn("GameOverButton", gameOver.GameOverButtonPress);
        var menu = panel.AddComponent<GameOverMenu>();
        menu.disableButtons = new[] { Btn("Share", menu.DisableButtons, panel).gameObject };
        menu.shareButton01 = Btn("ShareBack", menu.EnableButtons, panel, false).gameObject;
        menu.facebook = Btn("Facebook", null, panel, false).gameObject;
        var tweet = Btn("Tweet", null, panel, false);
        var share = tweet.gameObject.AddComponent<TweeterShare>();
        share.gameName = "Block Tap";
        share.gameURL = "https://example.com/block-tap";
        tweet.onClick.AddListener(share.Sharetweet);
        menu.tweeter = tweet.gameObject;
        var block = Obj("Block", null, true, new Vector3(0, 4, 0));
        block.AddComponent<Collider>();
        Set(block.AddComponent<SideMover>(), "speed", 5f);
        Car();
        Obj("Marker").AddComponent<PlaceTargetWithMouse>();
        // The ground's top face is at -0.5 + 1/2 = 0 and spans -50 to 50 in x and z, so from the
        // camera at height 10, "tap 100 200" casts down from (1, 10, 2) and hits (1, 0, 2).
        Obj("Ground", null, true, new Vector3(0, -0.5f, 0)).AddComponent<Collider>().size = new Vector3(100, 1, 100);
        Obj("Main Camera", null, true, new Vector3(0, 10, 0)).AddComponent<Camera>();
    }

    static void Car()
    {
        var body = Obj("Car body");
        // GetComponents keeps add order, so this joint is joints[0] in the tests and the next one
        // is joints[1].
        body.AddComponent<WheelJoint2D>().anchor = new Vector2(-0.3696916f, -0.4209293f);
        body.AddComponent<WheelJoint2D>().anchor = new Vector2(0.372f, -0.4244975f);
        body.AddComponent<WheelJoinControll>();
        body.AddComponent<Collider2D>();
        foreach (var name in new[] { "FrontWheel", "RearWheel" })
        {
            var wheel = Obj(name);
            wheel.AddComponent<WheelControll>();
            wheel.AddComponent<Collider2D>();
        }
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, Vector3 position = default)
    {
        var o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.transform.position = position;
        o.SetActive(active);
        return o;
    }

    static Button Btn(string name, UnityAction onClick, GameObject parent = null, bool active = true)
    {
        var button = Obj(name, parent, active).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    static void StoreButton<T>(string itemId, string field, GameObject panel) where T : MonoBehaviour, new()
    {
        var button = Btn(itemId, null, panel);
        Set(button.gameObject.AddComponent<T>(), field, button);
    }

    static void Set(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
