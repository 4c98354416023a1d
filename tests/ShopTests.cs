/*
 * Drives the skin shop through TexAnimHandler and checks PlayerPrefs, UI text, animator triggers
 * and textures. Shop seeds CharacterSelect and Diamonds and builds the named camera, bubble,
 * labels, lock and buttons that the tests read. It then returns the handler from Skin, which fills
 * the texture arrays while the cube is inactive. Tests call NextSkin, PreviousSkin and SelectSkin
 * directly and step the host where labels and textures change a frame later.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : EngineTest
{
    [Fact]
    public void TheShopStepsThroughSkinsLabelsThemAndSellsThem()
    {
        var shop = Shop(0, 30);
        Host.Step();
        Assert.Equal("几何先生", Label("Bubble Text"));
        // Moving from slot 0 to slot 1 replaces the name with a price, fills the power-up text,
        // shows the lock and labels the button to buy.
        shop.NextSkin();
        Host.Step();
        Assert.Equal(1, Pref("CharacterSelect"));
        Assert.Equal("25 Diamonds", Label("Bubble Text"));
        Assert.Equal("特殊技能：激光射击", Label("PowerUpTxt"));
        Assert.True(Shown("Lock"));
        Assert.Equal("购买", Label("Text"));
        // Slot 1 costs 25, so buying it leaves 30 - 25 = 5 diamonds, marks Skin1 owned and fires
        // SkinsOff on the camera.
        shop.SelectSkin();
        Assert.Equal(1, Pref("Skin1"));
        Assert.Equal(5, Pref("Diamonds"));
        Assert.Equal(new[] { "SkinsOff" }, GameObject.Find("Main Camera").GetComponent<Animator>().triggers);
        Assert.True(Shown("Select"));
        Assert.False(Shown("Change"));
        Assert.True(GameObject.Find("Main Menu").GetComponent<Button>().enabled);
        Host.Step();
        // A frame later the bubble shows the owned skin's name and the lock is hidden; 0.2 s after
        // that the cube wears EvilRobot's first face.
        Assert.Equal("恶魔小子", Label("Bubble Text"));
        Assert.False(Shown("Lock"));
        Host.Run(0.2f);
        Assert.Same(shop.EvilRobot[0], shop.GetComponent<MeshRenderer>().material.mainTexture);
        shop.NextSkin();
        // With 5 diamonds left, selecting slot 2 fires only Scale on the bubble's animator.
        shop.SelectSkin();
        Assert.Equal(new[] { "Scale" }, GameObject.Find("Buble").GetComponent<Animator>().triggers);
    }

    [Fact]
    public void ASkinSellsForExactlyItsPriceAndNotOneDiamondLess()
    {
        var shop = Shop(5, 199);
        Host.Step();
        // Slot 5 costs 200: with 199 nothing is bought and the diamonds stay the same, while 200
        // buys it and leaves 0.
        shop.SelectSkin();
        Assert.Equal(0, Pref("Skin5"));
        Assert.Equal(199, Pref("Diamonds"));
        PlayerPrefs.SetInt("Diamonds", 200);
        shop.SelectSkin();
        Assert.Equal(1, Pref("Skin5"));
        Assert.Equal(0, Pref("Diamonds"));
    }

    [Fact]
    public void NextAndPreviousWrapBetweenTheLastSlotAndTheFirst()
    {
        var shop = Shop(6, 0);
        Host.Step();
        // From 6, Next gives 0 through 6, and Previous then gives 5 down to 0 and wraps to 6, so
        // the slots run from 0 to 6.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, Enumerable.Range(0, 7).Select(_ => { shop.NextSkin(); return Pref("CharacterSelect"); }));
        Assert.Equal(new[] { 5, 4, 3, 2, 1, 0, 6 }, Enumerable.Range(0, 7).Select(_ => { shop.PreviousSkin(); return Pref("CharacterSelect"); }));
    }

    [Fact]
    public void ShotsCopyThePlayersTexture()
    {
        var texture = new Texture2D();
        new GameObject("Player").AddComponent<MeshRenderer>().material.mainTexture = texture;
        var shot = Skin("Shot");
        Host.Run(0.1f);
        // The shot must use the same texture object as the Player, checked by reference.
        Assert.Same(texture, shot.GetComponent<MeshRenderer>().material.mainTexture);
    }

    [Fact]
    public void TheDiamondsCounterShowsTheSavedCount()
    {
        PlayerPrefs.SetInt("Diamonds", 42);
        var counter = new GameObject("Diamonds");
        counter.AddComponent<Text>();
        counter.AddComponent<DiamondsValue>();
        Host.Step();
        Assert.Equal("42", counter.GetComponent<Text>().text);
    }

    [Theory]
    [InlineData("Mode3", 3, false)]
    [InlineData("Mode4", 3, true)]
    [InlineData("Extreme Level", 16, true)]
    [InlineData("Extreme Level", 17, false)]
    public void ALevelStaysLockedUntilItIsUnlocked(string level, int unlocked, bool locked)
    {
        PlayerPrefs.SetInt("LvlUnlocked", unlocked);
        var button = new GameObject(level);
        // The button starts non-interactive, so the assertion shows whether ModesLocked turned it
        // on.
        button.AddComponent<Button>().interactable = false;
        RunnerLevel.Child(button, "Locked");
        button.AddComponent<ModesLocked>();
        Host.Step();
        Assert.Equal(locked, Shown("Locked"));
        Assert.Equal(!locked, button.GetComponent<Button>().interactable);
    }

    static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static TexAnimHandler Shop(int slot, int diamonds)
    {
        PlayerPrefs.SetInt("CharacterSelect", slot);
        PlayerPrefs.SetInt("Diamonds", diamonds);
        new GameObject("Main Camera").AddComponent<Animator>();
        new GameObject("Bubble Text").AddComponent<Text>();
        new GameObject("PowerUpTxt").AddComponent<Text>();
        var panel = new GameObject("Cube Panel");
        panel.AddComponent<Animator>();
        var bubble = RunnerLevel.Child(panel, "Buble");
        bubble.AddComponent<Animator>();
        RunnerLevel.Child(bubble, "Lock");
        var name = new GameObject("TextName");
        RunnerLevel.Child(RunnerLevel.Child(name, "Change"), "Text").AddComponent<Text>();
        RunnerLevel.Child(name, "Select").SetActive(false);
        new GameObject("Main Menu").AddComponent<Button>().enabled = false;
        return Skin("Cube");
    }

    /// <summary>Its faces are set before it wakes, as the engine loads a scene's fields.</summary>
    static TexAnimHandler Skin(string name)
    {
        var cube = new GameObject(name);
        cube.SetActive(false);
        cube.AddComponent<MeshRenderer>();
        var skin = cube.AddComponent<TexAnimHandler>();
        skin.Robot = Faces(3);
        skin.EvilRobot = Faces(5);
        skin.EyeTexures = Faces(7);
        skin.SmileTexures = Faces(2);
        skin.Alein = Faces(6);
        skin.EvilSkull = Faces(2);
        skin.Zombie = Faces(2);
        cube.SetActive(true);
        return skin;
    }

    /// <summary>
    /// Each face is a new texture, so Assert.Same can tell which array and index a material came
    /// from.
    /// </summary>
    static Texture2D[] Faces(int count) => Enumerable.Range(0, count).Select(_ => new Texture2D()).ToArray();
}
