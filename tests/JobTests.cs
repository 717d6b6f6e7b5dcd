/*
 * Each test starts a scene, either with Engine.Boot or through GameTest.Buy, and drives it through
 * Do with the example's host commands: run for game seconds, look at an object, click a method,
 * press a key, enter or exit a trigger, move the player, or load a scene. It then checks scene
 * objects, component fields and PlayerPrefs. Progress and Items read SleepPlayer and ControllItems
 * on the Player object. The base constructor points PlayerPrefs at a fresh empty temp file, so
 * every test starts with no save. Within a test, keys written before a Boot or a load are still
 * there afterwards.
 */
using System;
using System.IO;
using System.Linq;
using AppodealAds.Unity.Api;
using UnityEngine;
using UnityEngine.AzureSky;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, as a player runs it from the example.</summary>
public class JobTests : GameTest
{
    [Fact]
    public void LoadingScreensFillTheBarThenLoadTheirScene()
    {
        // At 0.5 s the bar is partly filled and the scene is still Splash. By 2 s the scene has
        // become Level_Menu, and Play then reaches the game scene within 2 s.
        Engine.Boot("Splash");
        Do("run 0.5");
        Assert.InRange(Of<Image>("LoadingBar").fillAmount, 0.01f, 0.99f);
        Assert.Equal("Splash", Engine.SceneName);
        Do("run 1.5");
        Assert.Equal("Level_Menu", Engine.SceneName);
        Do("on Play", "run 2");
        Assert.Equal("DemoGamePlay", Engine.SceneName);

        // MenuScene is still current at 0.9 s and has moved on by 1.1 s, so its switch to
        // Level_Menu falls between those two times.
        Engine.Boot("MenuScene");
        Do("run 0.9");
        Assert.Equal("MenuScene", Engine.SceneName);
        Do("run 0.2");
        Assert.Equal("Level_Menu", Engine.SceneName);
    }

    [Fact]
    public void NewGameWipesTheSave()
    {
        // The key is set before the menu boots, so the menu starts with a save present. Afterwards
        // GetInt reads 0, which is also what it gives for a key that DeleteAll has removed.
        PlayerPrefs.SetInt("YesSave", 1);
        Engine.Boot("Level_Menu");
        Do("on NewGame", "run 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("YesSave"));
    }

    [Fact]
    public void OpenUrlHandsTheUrlToThePlatform()
    {
        // Console output is captured because the URL is expected to appear on standard output. The
        // finally block restores the console even if Boot or the click throws, so later tests do
        // not write into this StringWriter.
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Engine.Boot("Level_Menu");
            Do("click Site OnOpenURL https://example.org/yard");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("https://example.org/yard", output.ToString());
    }

    [Fact]
    public void DayClockShowsTheTimeAndPlaysDayMusicUntilNine()
    {
        Engine.Boot("DemoGamePlay");
        // Thirty seconds of run bring the clock from 8:00 to 8:30 and the sky hour to 8.5, which
        // is one game minute for each second at normal speed.
        Do("run 30");
        Assert.Equal("8:30", Of<Text>("TextTime").text);
        Assert.Equal(8.5f, Of<AzureSkyController>("Sky").timeOfDay.hour, 2);
        // By now 738 s have passed, which is 8:00 + 738 min = 20:18, and the Minutes field reads
        // 20. Day music is still on.
        Do("run 708");
        Assert.Equal(20, Of<SetVarAzureSky>("Sky").Minutes);
        Assert.True(Active("MusicFone"));
        Assert.False(Active("ProjectX"));
        // At 797 s the clock is 21:17, past nine, so MusicFone is off and ProjectX is on.
        Do("run 59");
        Assert.False(Active("MusicFone"));
        Assert.True(Active("ProjectX"));
    }

    [Fact]
    public void ToolsAreTakenAndPutBackByButtonAndKey()
    {
        Engine.Boot("DemoGamePlay");
        // The player starts holding the shears. The first click puts them on the table, which
        // leaves the hands empty and shows the table's shears.
        Do("look Table", "run 0.1");
        Assert.True(Active("ButVzat"));
        Do("click Player ButtonVzat", "run 0.1");
        Assert.Equal("None", Items.InHands);
        Assert.True(Active("NozniciTable"));
        Assert.True(Active("TextTake"));

        // Key F takes the rakes just as the button does. While they are held, jumpForce is 0, and
        // it returns to the default of 5 once they go back on the stand.
        Do("look GrabliStand", "run 0.1", "key F", "run 0.1");
        Assert.Equal("Grabli", Items.InHands);
        Assert.Equal(0, Of<FP_Controller>("Player").jumpForce);
        Do("look Table", "run 0.1");
        Assert.True(Active("TextZan"));
        Do("look GrabliStand", "run 0.1", "click Player ButtonVzat");
        Assert.Equal(5, Of<FP_Controller>("Player").jumpForce);

        // While the mower is held, the shop button is hidden. Dropping the mower at SaveTrig with
        // F empties the hands and turns its BoxCollider on again.
        Do("look Kosilka", "run 0.1", "click Player ButtonVzat", "run 0.6");
        Assert.Equal("Kosilka", Items.InHands);
        Assert.False(Active("ButShop"));
        Do("look SaveTrig", "key F", "run 0.1");
        Assert.Equal("None", Items.InHands);
        Assert.True(Of<BoxCollider>("Kosilka").enabled);
        Assert.Equal(5, Of<FP_Controller>("Player").jumpForce);
    }

    [Fact]
    public void CuttingABushScoresWhenTheClipEndsAndTheBushGrowsBack()
    {
        Engine.Boot("DemoGamePlay");
        // Looking at a bush shows the cut button. The leaves are still there 0.3 s after the click
        // and gone by 0.6 s, and only then is the score 1 and Sleep 2.
        Do("look Kust1", "run 0.1");
        Assert.True(Active("ButtonRes"));
        Do("click Player OnButRes", "run 0.3");
        Assert.True(Active("Kust1Leaves"));
        Do("run 0.3");
        Assert.False(Active("Kust1Leaves"));
        Assert.Equal(1, Progress.Score);
        Assert.Equal(2, Progress.Sleep);
        // At 29.7 s the leaves are still hidden, and by 30.8 s they are back. Regrowth therefore
        // lands about 30 s after the cut.
        Do("run 29");
        Assert.False(Active("Kust1Leaves"));
        Do("run 1.1");
        Assert.True(Active("Kust1Leaves"));
    }

    [Fact]
    public void MowingHidesAPatchOnceUntilItReturns()
    {
        Engine.Boot("DemoGamePlay");
        // The second enter into the same patch adds nothing, so the score stays 1 and Sleep stays
        // 0.35 for one patch.
        Do("run 0.1", "enter ResacTrigger GR1", "enter ResacTrigger GR1");
        Assert.False(Active("GR1Grass1"));
        Assert.Equal(1, Progress.Score);
        Assert.Equal(0.35f, Progress.Sleep, 3);
        // After 30.1 s GR1Grass2 is showing, and a new pass over GR1 counts again, raising the
        // score to 2.
        Do("run 30.1");
        Assert.True(Active("GR1Grass2"));
        Do("enter ResacTrigger GR1");
        Assert.Equal(2, Progress.Score);
    }

    [Fact]
    public void EveryFifthRakedPieceSpawnsABagThatCanBeCarriedAndDropped()
    {
        Engine.Boot("DemoGamePlay");
        TakeRakes();
        // Four pieces give a score of 4 and Sleep 4 × 0.2 = 0.8, and no bag appears before the
        // fifth piece.
        Rake(4);
        Assert.Null(Engine.Find("MeshokPrefab(Clone)"));
        Assert.False(Active("Musor4"));
        Assert.Equal(4, Progress.Score);
        Assert.Equal(0.8f, Progress.Sleep, 3);
        // The fifth piece spawns a bag at SpawnMeshok. It starts on layer 2 and is back on layer 0
        // within 0.5 s.
        Do("enter Grabli Musor5", "run 0.2");
        GameObject bag = Engine.Find("MeshokPrefab(Clone)");
        Assert.Equal(Engine.Find("SpawnMeshok").transform.position, bag.transform.position);
        Assert.Equal(2, bag.layer);
        Do("run 0.3");
        Assert.Equal(0, bag.layer);

        // The first click puts the rakes back, which frees the hands for the bag. Picking the bag
        // up destroys the scene copy, and Assert.False uses Object's implicit bool, which is false
        // once an object is destroyed.
        Do("click Player ButtonVzat", "look MeshokPrefab(Clone)", "run 0.1", "click Player ButtonVzat", "run 0.1");
        Assert.Equal("Meshok", Items.InHands);
        Assert.False(bag);
        // Dropping the bag creates a new MeshokPrefab(Clone) in the scene and restores jumpForce
        // to 5.
        Do("look SaveTrig", "key F", "run 0.1");
        Assert.Equal("None", Items.InHands);
        Assert.NotNull(Engine.Find("MeshokPrefab(Clone)"));
        Assert.Equal(5, Of<FP_Controller>("Player").jumpForce);
    }

    [Fact]
    public void TheTruckComesAtNoonAndTakesTheBag()
    {
        Engine.Boot("DemoGamePlay");
        TakeRakes();
        Rake(5);
        Do("run 0.5", "click Player ButtonVzat", "look MeshokPrefab(Clone)", "run 0.1", "click Player ButtonVzat");
        // The total time is now 237.3 s, about 11:57. The truck is already in mode 1, with its
        // animation running and its start sound loaded.
        Do("run 236.5");
        Musorovoz truck = Of<Musorovoz>("Musorovoz");
        Assert.Equal(1, truck.ModeCar);
        Assert.True(truck.AnimationCar.isPlaying);
        Assert.Same(truck.ClipStartSound, truck.audioSource.clip);
        // The bag is handed over at 239.9 s, just before noon. The score goes from 5 to 7, so
        // handing in a bag adds 2.
        Do("run 2.5", "look Musorovoz", "run 0.1", "click Player ButtonVzat");
        Assert.Equal(7, Progress.Score);
        Assert.Equal("None", Items.InHands);
        Assert.False(Active("Meshok"));
        // Ten seconds later the truck is back in mode 0 with its trigger collider off, so no
        // further bag can be handed in.
        Do("run 10");
        Assert.Equal(0, truck.ModeCar);
        Assert.False(truck.ColliderTrigger.enabled);
    }

    [Fact]
    public void ScoreThresholdsRaiseTheLevelPayAndSave()
    {
        Engine.Boot("DemoGamePlay");
        // Three mown patches reach the first threshold at score 3. Level 1 shows as "2", money is
        // 100, and the score text shows the next target, 6.
        MowAllPatches();
        Assert.Equal(1, Progress.Level);
        Assert.Equal("2", Of<Text>("TextLevel").text);
        Assert.Equal("100", Of<Text>("TextMoney").text);
        Assert.Equal("3/6", Of<Text>("TextScore").text);
        Assert.Equal("2", Of<Text>("TextNum").text);
        // The order of this array matches the order of the key names. Each value has to be on disk
        // already, since GetInt reads the saved file.
        Assert.Equal(new[] { 1, 3, 3, 100 }, new[] { "Level", "LastScore", "Score", "Money" }.Select(PlayerPrefs.GetInt));
        // One raked piece makes the score 4, and the score bar then reads a third.
        TakeRakes();
        Rake(1);
        Do("run 0.1");
        Assert.Equal(1f / 3, Of<Image>("ImageFullScore").fillAmount, 3);
        Assert.Equal(0.0125f, Of<Image>("ImageFullSleep").fillAmount, 4);
        // Two more pieces bring the score to 6. That raises the level to 2, adds 250 to the 100
        // already held to make 350, and unblocks the swing.
        Do("enter Grabli Musor2", "enter Grabli Musor3", "run 0.1");
        Assert.Equal(2, Progress.Level);
        Assert.Equal(350, Progress.Money);
        Assert.Equal("1", Of<Text>("TextNum").text);
        Assert.False(Active("BlockSwing"));
    }

    [Fact]
    public void TheShopOpensFromLevelTwoAndConfirmsOnlyWhatTheMoneyCovers()
    {
        Engine.Boot("DemoGamePlay");
        // At level 0 the shop stays closed and a notice is shown instead, which is gone again
        // within 3 s.
        Do("run 0.1", "click ShopInfo OnOpenMagaz", "run 0.1");
        Assert.True(Active("TextLvl2"));
        Assert.False(Active("Shop"));
        Do("run 3");
        Assert.False(Active("TextLvl2"));
        MowAllPatches();
        // After the mowing the level is 1, shown as "2", so the shop opens. The swing is still
        // blocked, and choosing it brings up no confirmation.
        Do("click ShopInfo OnOpenMagaz", "click ShopControll OnStartBuyItem Swing");
        Assert.True(Active("Shop"));
        Assert.True(Active("BlockSwing"));
        Assert.False(Active("ConfirmBuy"));
        Do("click ShopControll OnStartBuyItem Bat1");
        Assert.True(Active("ConfirmBuy"));
        // Bat1 costs exactly the 100 held, so money and its saved key both drop to 0. The shop
        // then closes and leaves the Bat1 preview active.
        Do("click ShopControll BuyConfirm", "run 0.1");
        Assert.Equal(0, Progress.Money);
        Assert.Equal(0, PlayerPrefs.GetInt("Money"));
        Assert.True(Active("BatutSpawn1"));
        Assert.False(Active("Shop"));
        Assert.False(Active("ButShop"));
    }

    [Fact]
    public void APreviewIsPlacedOnlyWhileNothingOverlapsIt()
    {
        // Buy writes level 1 and money 100 before booting, then buys Bat1, which leaves its
        // preview active.
        Buy("Bat1", 1, 100);
        Assert.True(Active("ButtonSet"));
        // While the preview touches the table it is tinted red at alpha 0.4, and placing it does
        // nothing.
        Do("enter BatutSpawn1 Table", "click Player OnSetPrefab");
        CheskerColor preview = Of<CheskerColor>("BatutSpawn1");
        Assert.Equal(new Color(1, 0, 0, 0.4f), preview.material.color);
        Assert.Null(Engine.Find("PrefabBat1(Clone)"));
        // Once the overlap ends, the tint turns green and placing it spawns PrefabBat1(Clone) at
        // the preview's position, which hides both the preview and the set button.
        Do("exit BatutSpawn1 Table", "click Player OnSetPrefab", "run 0.1");
        Assert.Equal(new Color(0, 1, 0, 0.4f), preview.material.color);
        Assert.Equal(preview.transform.position, Engine.Find("PrefabBat1(Clone)").transform.position);
        Assert.False(Active("BatutSpawn1"));
        Assert.False(Active("ButtonSet"));
    }

    [Fact]
    public void RidingASwingShowsTheAdAndRestsThePlayer()
    {
        Buy("Swing", 2, 300);
        MowAllPatches();
        // The swing is bought at level 2 and placed from (6, 1, -4). Taking it shows ad type 8,
        // switches to the swing camera and hides PlayerChild.
        Do("move Player 6 1 -4", "click Player OnSetPrefab", "look PrefabKachel(Clone)", "run 0.1", "click Player ButtonVzat");
        Assert.Contains(8, Appodeal.OnShow);
        Assert.True(Active("CameraSwing"));
        Assert.False(Active("PlayerChild"));
        Do("run 2");
        // Three patches gave Sleep 3 × 0.35 = 1.05 in the mowing test, so 2 s on the swing lowered
        // it to 0.65.
        Assert.Equal(0.65f, Progress.Sleep, 2);
        // Letting go removes 8 from OnShow, ends the swing state and shows PlayerChild again.
        Do("click Player ButtonOtpustit");
        Assert.DoesNotContain(8, Appodeal.OnShow);
        Assert.False(Items.IsSwing);
        Assert.True(Active("PlayerChild"));
    }

    [Fact]
    public void SleepingSavesShowsTheBannerAndWakesAtNine()
    {
        Engine.Boot("DemoGamePlay");
        MowAllPatches();
        // Entering SaveTrig shows the sleep panel. GoSleep hides the Canvas, shows the top banner,
        // speeds the sky to 120 and saves posZ from the player's z of -10.
        Do("move Player 0 1 -10", "enter Player SaveTrig", "run 0.1");
        Assert.True(Active("ParentSleep"));
        Do("click Player GoSleep", "run 0.1");
        Assert.Contains(Appodeal.BANNER_TOP, Appodeal.OnShow);
        Assert.False(Active("Canvas"));
        Assert.Equal(120, Of<SetVarAzureSky>("Sky").SpeedTime);
        Assert.Equal(-10, PlayerPrefs.GetFloat("posZ"));
        Assert.True(Progress.Sleep <= 0);
        // One second at the raised speed is enough to reach nine. Then the banner goes, the Canvas
        // returns and the sky is back at speed 1.
        Do("run 1");
        Assert.Equal(9, Of<SetVarAzureSky>("Sky").Minutes);
        Assert.DoesNotContain(Appodeal.BANNER_TOP, Appodeal.OnShow);
        Assert.True(Active("Canvas"));
        Assert.Equal(1, Of<SetVarAzureSky>("Sky").SpeedTime);
    }

    [Fact]
    public void ANewStartAfterASleepPutsBackThePlayerAndThePlacedItems()
    {
        Engine.Boot("DemoGamePlay");
        Do("run 0.1");
        Assert.Null(Engine.Find("PrefabBat1(Clone)"));
        // On a new game nothing has been placed yet, and the player is at its default of (0, 1,
        // 0).
        Assert.Equal(new Vector3(0, 1, 0), Engine.Find("Player").transform.position);

        Buy("Swing", 2, 400);
        // Money of 400 covers the swing and then Bat1, which costs 100. The swing is placed from
        // (0, 1, 0) and the bat from (4, 1, 0).
        Do("click Player OnSetPrefab", "move Player 4 1 0", "click ShopInfo OnOpenMagaz", "click ShopControll OnStartBuyItem Bat1",
            "click ShopControll BuyConfirm", "click Player OnSetPrefab");
        // Sleeping saves the game, and the load then rebuilds the scene from that save.
        Do("move Player 0 1 -10", "enter Player SaveTrig", "click Player GoSleep", "run 1", "load DemoGamePlay", "run 0.1");
        Assert.Equal(new Vector3(0, 1, -10), Engine.Find("Player").transform.position);
        // Each placed item comes back at the player's x, y 0 and z + 3 from where it was placed.
        Assert.Equal(new Vector3(0, 0, 3), Engine.Find("PrefabKachel(Clone)").transform.position);
        Assert.Equal(new Vector3(4, 0, 3), Engine.Find("PrefabBat1(Clone)").transform.position);
    }

    [Fact]
    public void PauseStopsTimeAndEachSettingHoldsAfterANewStart()
    {
        Engine.Boot("DemoGamePlay");
        // While paused, 1 s of run leaves the clock at "8:0" with unpadded minutes, and mouse look
        // is off. After unpausing, 1 s moves the clock one minute on.
        Do("run 0.1", "click Pause OnPauseGame 0", "run 1");
        Assert.Equal("8:0", Of<Text>("TextTime").text);
        Assert.False(Of<FP_CameraLook>("Camera").enabled);
        Assert.True(Active("PauseGame"));
        Do("click Pause OnPauseGame 1", "run 1");
        Assert.Equal("8:1", Of<Text>("TextTime").text);

        // Shadow 0 and music 0 are saved settings that hold after the reload. Shadows come back
        // disabled, the music is muted, and the music toggle shows Mof rather than Mon.
        Do("click Pause OnSetShadow 0", "click Pause OnSetMusic 0", "click Pause OnSetSound 1", "load DemoGamePlay", "run 0.1");
        Assert.Equal(ShadowQuality.Disable, QualitySettings.shadows);
        Assert.True(Of<AudioSource>("MusicFone").mute);
        Assert.True(Engine.Find("Mof").activeSelf);
        Assert.False(Engine.Find("Mon").activeSelf);
        Assert.Equal(1, AudioListener.volume);
        // Going to the menu from pause loads MenuScene, which moves on to Level_Menu about a
        // second later, as in the first test.
        Do("click Pause OnPauseGame 0", "click Pause OnGoMenu", "run 0.1");
        Assert.Equal("MenuScene", Engine.SceneName);
        Do("run 1.1");
        Assert.Equal("Level_Menu", Engine.SceneName);
    }
}
