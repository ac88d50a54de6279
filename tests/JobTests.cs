// One test for each job of ../shared/JOBS.md, played through the console player's scenes as a user plays them.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, and the Player constructor loads scene 0 again,
/// clearing the engine's static objects. Because that engine state is static, the assembly
/// attribute runs the tests one at a time.
/// </summary>
public class JobTests : IDisposable
{
    /// <summary>
    /// Buys with Clothing and goes on to the selling scene, build index 3.
    /// </summary>
    static readonly string[] ToSell = { "click Play", "drag Clothing ItemSlots", "wait 1", "click Buy", "click Next" };
    readonly Player player = new Player();

    /// <summary>
    /// The pause test leaves Time.timeScale at 0. This static value would otherwise freeze every
    /// later test.
    /// </summary>
    public void Dispose() => Time.timeScale = 1f;

    // Plays the commands and returns the lines they printed.
    string[] Play(params string[] commands)
    {
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) player.Do(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        // Each element is one printed line. Assert.Contains on the array therefore matches whole
        // lines, such as "Buy can't be pressed".
        return output.ToString().Split(Environment.NewLine);
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so a null here means the object is hidden.
    /// </summary>
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static Button ButtonOf(string name) => GameObject.Find(name).GetComponent<Button>();

    [Fact]
    public void BankBuysTheItemsOnceClothingIsInItsSlot()
    {
        Play("click Play");
        Assert.Equal("Bank Account : 1220", TextOf("Balance"));
        Assert.Null(GameObject.Find("Next"));
        Assert.Contains("Buy can't be pressed", Play("click Buy"));
        // The wait is needed: the Buy button is still not pressable right after the drop.
        Play("drag Clothing ItemSlots", "wait 1", "click Buy");
        Assert.Equal("Bank Account : 0", TextOf("Balance"));
        Assert.NotNull(GameObject.Find("Next"));
    }

    [Fact]
    public void EverySlotLogsWhatLiesAboveItOnItsOwnLayerOnly()
    {
        Play("click Play");
        Drops(Player.BuySlots, "");
        Play("wait 1", "click Buy", "click Next");
        Drops(Player.SellSlots, "");
        Drops(Player.PriceSlots, "Price");
    }

    void Drops(string[] slots, string suffix)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // The wrong item is the next one, wrapping around: for i = 6 it is Generator. Its
            // layer is not in the slot's mask, so the slot logs nothing for it.
            string own = Player.Items[i] + suffix, other = Player.Items[(i + 1) % slots.Length] + suffix;
            Assert.DoesNotContain("RaycastHit : " + other, Play($"drag {other} {slots[i]}"));
            Assert.Contains("RaycastHit : " + own, Play($"drag {own} {slots[i]}"));
        }
    }

    [Fact]
    public void BuyShowsBlueAndPressableOnlyWhileClothingIsInItsSlot()
    {
        Play("click Play", "drag Fuel ItemSlots");
        var buy = ButtonOf("Buy");
        Assert.False(buy.interactable);
        // Alpha 0 before the drop. After a second of frames it has reached at least 1.
        Assert.Equal(0f, buy.colors.normalColor.a);
        Play("drag Clothing ItemSlots");
        Assert.False(buy.interactable);
        Play("wait 1");
        Assert.True(buy.interactable);
        Assert.True(buy.colors.normalColor.a >= 1f);
        Assert.Equal(Color.blue.b, buy.colors.normalColor.b);
        // Moving Clothing to ItemSlot0 takes it out of ItemSlots' sight, and Buy turns off.
        Play("drag Clothing ItemSlot0");
        Assert.False(buy.interactable);
    }

    [Fact]
    public void SellButtonsShowWhenTheirItemOrTagIsInItsSlot()
    {
        Play(ToSell);
        Assert.False(ButtonOf("Sell6").interactable);
        Assert.Null(GameObject.Find("MarketChange"));
        Play("drag Generator SlotChecker", "wait 1");
        Assert.True(ButtonOf("Sell6").interactable);
        Assert.False(ButtonOf("Sell7").interactable);
        Play("drag GeneratorPrice PriceSlot6", "wait 1");
        Assert.True(ButtonOf("Sell7").interactable);
        Assert.NotNull(GameObject.Find("MarketChange"));
        // No wait is needed to hide the buttons; the frame played by each drag is enough.
        Play("drag Generator SlotChecker5", "drag GeneratorPrice PriceSlot5");
        Assert.False(ButtonOf("Sell6").interactable);
        Assert.False(ButtonOf("Sell7").interactable);
        Assert.Null(GameObject.Find("MarketChange"));
    }

    [Fact]
    public void SellingShowsTheProfitOfTheItemsSold()
    {
        Play(ToSell);
        Play("drag GeneratorPrice PriceSlot6", "drag Generator SlotChecker", "wait 1");
        Assert.Null(GameObject.Find("Win"));
        Play("click Sell7");
        Assert.Equal("Total Profit Earned :350", TextOf("Profit"));
        Assert.NotNull(GameObject.Find("Win"));
        foreach (var (button, profit) in new[] { ("Sell6", 300), ("Sell5", 250), ("Sell4", 200), ("Sell3", 150) })
        {
            Play("click " + button);
            Assert.Equal("Current Profit/Loss : " + profit, TextOf("Profit"));
        }
    }

    [Fact]
    public void CartShowsItsLimitForShowTimeThenRefusesMore()
    {
        Play(ToSell);
        Play("click AddToCart");
        Assert.Equal("Cart :6", TextOf("Cart"));
        Assert.True(ButtonOf("AddToCart").interactable);
        Assert.Null(GameObject.Find("CartLimit"));
        // 2.875 seconds is 23 frames, and the label is still shown. The next 0.125-second frame
        // brings the total to 3 seconds, and the label is gone.
        Play("click AddToCart", "wait 2.875");
        Assert.Equal("Cart :7", TextOf("Cart"));
        Assert.NotNull(GameObject.Find("CartLimit"));
        Play("wait 0.125");
        Assert.Null(GameObject.Find("CartLimit"));
        Play("click AddToCart");
        Assert.Equal("Cart :8", TextOf("Cart"));
        Assert.False(ButtonOf("AddToCart").interactable);
    }

    [Fact]
    public void ButtonsChangeScenesAndQuitGoesHome()
    {
        string[] steps = { "click Play", "click Home", "click Rules", "click Back", "click Play", "drag Clothing ItemSlots", "wait 1", "click Buy", "click Next", "click Back" };
        // The build index expected after each step.
        int[] scenes = { 2, 0, 1, 0, 2, 2, 2, 2, 3, 2 };
        for (int i = 0; i < steps.Length; i++)
        {
            Play(steps[i]);
            Assert.Equal(scenes[i], SceneManager.GetActiveScene().buildIndex);
        }
        Play("drag Clothing ItemSlots", "wait 1", "click Buy", "click Next");
        Assert.False(player.quit);
        // Quit from the selling scene both sets quit and leaves the home scene active.
        Play("click Quit");
        Assert.True(player.quit);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.NotNull(GameObject.Find("Play"));
    }

    [Fact]
    public void PauseStopsTimeSoBuyNeverShows()
    {
        // With timeScale 0 every frame's deltaTime is 0, so a second of frames moves nothing on.
        Play("click Play", "click Pause", "drag Clothing ItemSlots", "wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(ButtonOf("Buy").interactable);
    }

    [Fact]
    public void DraggedObjectStaysWhereDroppedUnderItsOldParent()
    {
        Play("click Play");
        var generator = GameObject.Find("Generator").transform;
        var shelf = generator.parent;
        var lines = Play("drag Generator ItemSlot0");
        var slot = GameObject.Find("ItemSlot0").transform.position;
        Assert.Same(shelf, generator.parent);
        // The object keeps its shelf as parent yet ends one unit above the slot in world space.
        Assert.Equal((slot.x, slot.y + 1f), (generator.position.x, generator.position.y));
        Assert.Contains("RaycastHit : Generator", lines);
    }
}
