// The console player: it plays the Unity engine's part for the scripts. It builds each scene in code, setting the
// scripts' serialized fields by name as Unity's loader does, delivers clicks, drags and frames, and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player
{
    /// <summary>
    /// Length in seconds of each frame the player plays. Wait runs frames until their sum reaches
    /// the requested time, so "wait 1" plays 8 frames, and "wait 2.875" plays 23.
    /// </summary>
    public const float Step = 0.125f;
    const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
    /// <summary>
    /// The four arrays line up by index. Shelf puts item i on layer firstLayer + i, and Slots gives
    /// slot i a mask of only that layer, so each slot's ray sees only the item at its own index.
    /// For example, Clothing (index 6) is on layer 14, which is the only layer ItemSlots and
    /// SlotChecker0 look at.
    /// </summary>
    public static readonly string[] Items = { "Generator", "Electricity", "Groceries", "MedicalAid", "Fuel", "Cellphones", "Clothing" };
    public static readonly string[] BuySlots = { "ItemSlot0", "ItemSlot1", "ItemSlot2", "ItemSlot3", "ItemSlot4", "ItemSlot5", "ItemSlots" };
    public static readonly string[] SellSlots = { "SlotChecker", "SlotChecker5", "SlotChecker4", "SlotChecker3", "SlotChecker2", "SlotChecker1", "SlotChecker0" };
    public static readonly string[] PriceSlots = { "PriceSlot6", "PriceSlot5", "PriceSlot4", "PriceSlot3", "PriceSlot2", "PriceSlot1", "PriceSlot0" };

    /// <summary>
    /// Every object the current scene was built with, in build order, including inactive ones. It
    /// is emptied on each Load.
    /// </summary>
    readonly List<GameObject> scene = new List<GameObject>();
    /// <summary>
    /// Compared by reference in Do. Each LoadScene makes a new Scene, so a click that loads the
    /// same build index again still rebuilds.
    /// </summary>
    Scene shown;
    public bool quit;

    public static void Main()
    {
        var player = new Player();
        string line;
        while (!player.quit && (line = Console.ReadLine()) != null) player.Do(line);
        if (player.quit) Console.WriteLine("the application quit");
    }

    public Player()
    {
        // Application.Quit raises quitting, which stops Main's read loop after the current
        // command.
        Application.quitting += () => quit = true;
        // Clears the engine's objects and coroutines and makes build index 0 active, so Load
        // builds the home scene.
        SceneManager.LoadScene(0);
        Load();
        Show();
    }

    public void Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 2 && words[0] == "click") Click(words[1]);
        else if (words.Length == 3 && words[0] == "drag") Drag(words[1], words[2]);
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Wait(seconds);
        else Console.WriteLine("unknown command: " + command);
        // If a click or drag loaded a scene, that scene is built and given one frame before the
        // screen is printed.
        if (SceneManager.GetActiveScene() != shown) Load();
        Show();
    }

    /// <summary>
    /// Unlike GameObject.Find, this also finds inactive objects. That lets Click tell a hidden
    /// button apart from a missing one.
    /// </summary>
    GameObject Named(string name) => scene.FirstOrDefault(o => o.name == name);

    void Click(string name)
    {
        var button = Named(name)?.GetComponent<Button>();
        if (button == null) Console.WriteLine("no button " + name);
        else if (!button.gameObject.activeSelf || !button.interactable) Console.WriteLine(name + " can't be pressed");
        else button.onClick.Invoke();
    }

    // Drags the object onto the point just above the slot, as the pointer would, then plays one frame.
    void Drag(string name, string slotName)
    {
        var dragged = Named(name)?.GetComponent<Draggginganddropping>();
        var slot = Named(slotName);
        if (dragged == null || slot == null)
        {
            Console.WriteLine("no draggable " + name + " or no slot " + slotName);
            return;
        }
        var pointer = new PointerEventData();
        dragged.OnBeginDrag(pointer);
        // The delta is the world distance times the canvas scale factor (2, set in Canvas), as a
        // pointer delta would be. The tests expect the object to end one unit above the slot's
        // position.
        float scale = dragged.GetComponentInParent<Canvas>().scaleFactor;
        Vector3 to = slot.transform.position + Vector3.up, from = dragged.transform.position;
        pointer.delta = new Vector2((to.x - from.x) * scale, (to.y - from.y) * scale);
        dragged.OnDrag(pointer);
        dragged.OnEndDrag(pointer);
        // One frame lets each slot's Update see the dropped object before the screen is printed.
        PlayerLoop.Frame(Step);
    }

    void Wait(float seconds)
    {
        // A zero or negative time plays no frame. A time below Step, such as 0.1, still plays one.
        for (float time = 0f; time < seconds; time += Step) PlayerLoop.Frame(Step);
    }

    void Load()
    {
        shown = SceneManager.GetActiveScene();
        scene.Clear();
        // A build index other than 0 to 3 builds nothing.
        if (shown.buildIndex == 0) Home();
        else if (shown.buildIndex == 1) Rules();
        else if (shown.buildIndex == 2) Buy();
        else if (shown.buildIndex == 3) Sell();
        // Awake already ran in AddComponent, so this first frame runs Start and Update of every
        // new behaviour before the scene is shown.
        PlayerLoop.Frame(Step);
    }

    void Show()
    {
        Console.WriteLine("[scene " + shown.buildIndex + "]");
        // Only active objects are printed, so hidden images and labels vanish from the output.
        // Colours use the invariant culture so the decimal point does not depend on the machine.
        foreach (var o in scene.Where(o => o.activeSelf))
        {
            if (o.GetComponent<Text>() is Text text) Console.WriteLine("  Text " + o.name + ": " + text.text);
            if (o.GetComponent<Button>() is Button button)
            {
                var c = button.colors.normalColor;
                Console.WriteLine(FormattableString.Invariant($"  Button {o.name}: {(button.interactable ? "pressable" : "can't be pressed")}, colour {c.r} {c.g} {c.b} {c.a}"));
            }
            if (o.GetComponent<Image>() != null) Console.WriteLine("  Image " + o.name);
        }
    }

    void Home()
    {
        var changer = Add<SceneChanger>("SceneChanger");
        // Set as the scene file would set it, before any button can be pressed.
        changer.sceneId = 2;
        Button("Play", changer.ChangeScene);
        Button("Rules", changer.RulesScene);
        Button("Quit", changer.QuitGame);
    }

    void Rules() => Button("Back", Add<SceneChanger>("SceneChanger").BacktoHomeScreen);

    void Buy()
    {
        var canvas = Canvas();
        var changer = Add<SceneChanger>("SceneChanger");
        var bank = Add<Bank>("Bank");
        // Set writes the scripts' fields by name, including private serialized ones.
        Set(bank, "balanceText", Text("Balance", ""));
        Set(bank, "nextButton", Button("Next", changer.NextChallenge));
        Shelf(canvas, "", 8, 0f);
        // Index 6 is ItemSlots, whose mask holds layer 14, Clothing's layer, so only Clothing
        // brings up the Buy button.
        Appear(Slots(BuySlots, 8, 0f)[6], Button("Buy", bank.BuyItems));
        Button("Pause", changer.UpdateSceneStatus);
        Button("Home", changer.BacktoHomeScreen);
    }

    void Sell()
    {
        var canvas = Canvas();
        var changer = Add<SceneChanger>("SceneChanger");
        var selling = Add<Selling>("Selling");
        Set(selling, "profitText", Text("Profit", ""));
        Set(selling, "winText", Image("Win"));
        Shelf(canvas, "", 8, 0f);
        // The price tags are named item plus "Price" (GeneratorPrice and so on). They sit on
        // layers 16 to 22, starting at x 100, apart from the items.
        Shelf(canvas, "Price", 16, 100f);
        var slots = Slots(SellSlots, 8, 0f);
        var prices = Slots(PriceSlots, 16, 100f);
        // slots[0] is SlotChecker, which sees Generator. prices[0] is PriceSlot6, which sees
        // GeneratorPrice.
        Appear(slots[0], Button("Sell6", () => selling.ProfitEarned1(0f)));
        Appear(prices[0], Button("Sell7", () => selling.ProfitEarned0(0f)));
        Set(prices[0], "marketChangeText", Image("MarketChange"));
        Button("Sell5", () => selling.ProfitEarned2(0f));
        Button("Sell4", () => selling.ProfitEarned3(0f));
        Button("Sell3", () => selling.ProfitEarned4(0f));
        // SellSlots[6] is the SlotChecker0 script, so this cast holds.
        var cart = (SlotChecker0)slots[6];
        Set(cart, "cartButton0", Button("AddToCart", cart.AddtoCart));
        Set(cart, "cartText", Text("Cart", "Cart :5"));
        // The limit label starts hidden.
        Set(cart, "cartlimitText", Text("CartLimit", "Cart limit reached", false));
        Button("Back", changer.PreviousChallenge);
        Button("Pause", changer.UpdateSceneStatus);
        Button("Quit", changer.QuitGame);
    }

    GameObject Make(string name, float x = 0f, float y = 0f, Transform parent = null)
    {
        var o = new GameObject(name, typeof(RectTransform));
        // Parented before positioning, so the given x and y are world positions even under a
        // parent.
        o.transform.SetParent(parent);
        o.transform.position = new Vector3(x, y, 0f);
        scene.Add(o);
        return o;
    }

    T Add<T>(string name) where T : Component => Make(name).AddComponent<T>();

    Transform Canvas()
    {
        var canvas = Add<Canvas>("Canvas");
        // A scale other than 1 makes Drag's conversion from world distance to pointer delta
        // matter.
        canvas.scaleFactor = 2f;
        return canvas.transform;
    }

    Button Button(string name, UnityAction onClick)
    {
        var button = Add<Button>(name);
        button.onClick.AddListener(onClick);
        return button;
    }

    Text Text(string name, string text, bool active = true)
    {
        var label = Add<Text>(name);
        label.text = text;
        label.gameObject.SetActive(active);
        return label;
    }

    Image Image(string name)
    {
        var image = Add<Image>(name);
        image.gameObject.SetActive(false);
        return image;
    }

    // The seven items (or their price tags) on a shelf below the slots, on consecutive layers.
    void Shelf(Transform canvas, string suffix, int firstLayer, float x)
    {
        var shelf = Make(suffix + "Shelf", x, -10f, canvas);
        for (int i = 0; i < Items.Length; i++)
        {
            // Item i stands at x + 10 × i, y −10, with the stub's default 1 × 1 box.
            var item = Make(Items[i] + suffix, x + 10f * i, -10f, shelf.transform);
            item.layer = firstLayer + i;
            item.AddComponent<BoxCollider2D>();
            item.AddComponent<Draggginganddropping>();
        }
    }

    // Each slot script on its own object, its layer mask holding the i-th of the consecutive layers.
    MonoBehaviour[] Slots(string[] names, int firstLayer, float x) => names.Select((name, i) =>
    {
        // The slot class is looked up by name in the assembly that holds Bank. Slot i stands at x
        // + 10 × i, y 0.
        var slot = (MonoBehaviour)Make(name, x + 10f * i).AddComponent(typeof(Bank).Assembly.GetType(name));
        // The first LayerMask field of the slot gets 1 << (firstLayer + i), since + binds tighter
        // than <<. A slot type with no such field makes First throw.
        slot.GetType().GetFields(Fields).First(f => f.FieldType == typeof(LayerMask)).SetValue(slot, (LayerMask)(1 << firstLayer + i));
        return slot;
    }).ToArray();

    static void Appear(MonoBehaviour slot, Button button)
    {
        Set(slot, "appearanceSpeed", 1f);
        Set(slot, "buttonToAppear", button);
    }

    /// <summary>
    /// A field name that does not exist makes GetField return null, and SetValue then throws, so
    /// the scene fails to build.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field, Fields).SetValue(target, value);
}
