using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scenes and drives them with the example's own commands. Each test keeps
/// its save in a PlayerPrefs file of its own.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        PlayerPrefs.FilePath = prefs;
        Scenes.Register();
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Execute(command);
    }

    protected static T Of<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }

    protected static bool Active(string name)
    {
        return Engine.Find(name).activeInHierarchy;
    }

    protected static ControllItems Items
    {
        get { return Of<ControllItems>("Player"); }
    }

    protected static SleepPlayer Progress
    {
        get { return Of<SleepPlayer>("Player"); }
    }

    /// <summary>Score +3: level 1 (shown as 2) with 100 money, from a new game.</summary>
    protected static void MowAllPatches()
    {
        Do("run 0.1", "enter ResacTrigger GR1", "enter ResacTrigger GR2", "enter ResacTrigger GR3", "run 0.1");
    }

    /// <summary>The shears put on the table and the rakes taken from their stand.</summary>
    protected static void TakeRakes()
    {
        Do("look Table", "run 0.1", "click Player ButtonVzat", "look GrabliStand", "run 0.1", "click Player ButtonVzat");
    }

    protected static void Rake(int pieces)
    {
        for (int i = 1; i <= pieces; i++)
            Do("enter Grabli Musor" + i);
    }

    /// <summary>Buys an item from a save with enough level and money.</summary>
    protected static void Buy(string item, int level, int money)
    {
        PlayerPrefs.SetInt("Level", level);
        PlayerPrefs.SetInt("Money", money);
        Engine.Boot("DemoGamePlay");
        Do("run 0.1", "click ShopInfo OnOpenMagaz", "click ShopControll OnStartBuyItem " + item, "click ShopControll BuyConfirm", "run 0.1");
    }
}
