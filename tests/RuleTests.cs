/*
 * Boots the demo scene for each test, drives it with scripted commands, and checks two shared
 * rules: tiredness slows walking and swaps the work prompt for the sleep prompt, and raked litter
 * stays hidden until a night's sleep brings it back.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on, beyond each job's own path.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void TirednessSlowsWalkingAndTurnsWorkPromptsIntoTheSleepPrompt()
    {
        Engine.Boot("DemoGamePlay");
        Do("look Kust1", "run 0.1");
        Assert.True(Active("TextCutKust"));
        Assert.False(Active("TextSleep"));
        Assert.Equal(3, Of<FP_Controller>("Player").walkSpeed);
        Progress.Sleep = 60;
        Do("run 0.02");
        // At tiredness 60 the speed drops from 3 to 2.1, compared to three decimal places.
        Assert.Equal(2.1f, Of<FP_Controller>("Player").walkSpeed, 3);
        Progress.Sleep = 70;
        Do("run 0.02");
        Assert.True(Active("TextSleep"));
    }

    [Fact]
    public void RakedLitterStaysAwayByDayAndReturnsAfterANight()
    {
        Engine.Boot("DemoGamePlay");
        TakeRakes();
        Do("enter Grabli Musor1", "run 120");
        Assert.False(Active("Musor1"));
        // Sleeping is started from inside the save trigger.
        Do("move Player 0 1 -10", "enter Player SaveTrig", "click Player GoSleep", "run 12");
        Assert.Equal(9, Of<SetVarAzureSky>("Sky").Minutes);
        Assert.True(Active("Musor1"));
        // Litter must be active and solid again after the night.
        Assert.True(Of<BoxCollider>("Musor1").enabled);
    }
}
