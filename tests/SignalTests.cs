/*
 * Checks bool-signal components and input-driven ones: a linker forwarding to another object's
 * signal, button, inverted button, interval and steady signals, a typed secret code, and
 * interaction modes set on enable and disable. Inputs are faked through Engine.SetButton and
 * Engine.Type, and time through Engine.Step.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SignalTests
{
    public SignalTests()
    {
        Engine.Reset();
    }

    [Fact]
    public void BoolSignalLinkerForwardsGetAndReset()
    {
        var overlap = new GameObject().AddComponent<OverlapBool>();
        var linker = new GameObject().AddComponent<BoolSignalLinker>();
        linker.linkedObject = overlap.gameObject;
        // The step comes before the signal is set, so the linker has run once with its
        // linkedObject in place.
        Engine.Step(0.1f);
        overlap.boolSignal = true;
        Assert.True(linker.getBoolSignal());
        // Resetting through the linker clears the OverlapBool's own signal, so both get and reset
        // reach the linked object.
        linker.resetBoolSignal();
        Assert.False(overlap.boolSignal);
    }

    [Fact]
    public void ButtonBoolSignalIsTrueWhileTheButtonIsHeld()
    {
        var button = new GameObject().AddComponent<ButtonBoolSignal>();
        button.buttonName = "Fire1";
        Engine.SetButton("Fire1", true);
        Engine.Step(0.1f);
        Assert.True(button.getBoolSignal());
        Engine.SetButton("Fire1", false);
        Engine.Step(0.1f);
        Assert.False(button.getBoolSignal());
    }

    [Fact]
    public void FunnyButtonReadsPressedOrInverted()
    {
        var controls = new GameObject().AddComponent<FunnyControls>();
        var jump = new FunnyButton { name = "Jump" };
        controls.buttons = new[] { jump };
        var signal = controls.gameObject.AddComponent<FunnyButtonBoolSignal>();
        signal.controls = controls;
        signal.buttonName = "Jump";
        Engine.SetButton("Jump", true);
        Engine.Step(0.1f);
        Assert.True(signal.getBoolSignal());
        // The button is still held; inverting makes the same press read false.
        jump.invertOnOff = true;
        Engine.Step(0.1f);
        Assert.False(signal.getBoolSignal());
    }

    [Fact]
    public void IntervalBoolSignalTogglesOnEachIntervalOfALongFrame()
    {
        var interval = new GameObject().AddComponent<IntervalBoolSignal>();
        // One 2.5-second step must count every interval it spans, not just one, leaving 0.5
        // seconds on the clock.
        Engine.Step(2.5f);
        Assert.True(interval.getBoolSignal());
        Assert.Equal(0.5f, interval.remainingInterval);
    }

    [Fact]
    public void SteadyBoolSignalIsAlwaysItsValue()
    {
        var steady = new GameObject().AddComponent<SteadyBoolSignal>();
        Engine.Step(0.1f);
        // A reset has no effect on a steady signal, which stays at its default of true.
        steady.resetBoolSignal();
        Assert.True(steady.getBoolSignal());
    }

    [Fact]
    public void SecretCodeListenerHearsACodeAndAWrongCharacterClearsIt()
    {
        var listener = new GameObject().AddComponent<SecretCodeListener>();
        listener.codes = new[] { "abc" };
        string heard = null;
        listener.codeHandler = code => heard = code;
        Engine.Step(0.1f);
        // The x breaks the match, so the final c does not complete "abc" and nothing is heard.
        foreach (char character in "abxc")
        {
            Engine.Type(character);
        }
        Assert.Null(heard);
        foreach (char character in "abc")
        {
            Engine.Type(character);
        }
        Assert.Equal("abc", heard);
    }

    [Fact]
    public void SetInteractionModeOnActivateFollowsItsObject()
    {
        // The GameManager is created first so GameManager.instance exists when the setter applies
        // its modes.
        new GameObject().AddComponent<GameManager>();
        var setter = new GameObject().AddComponent<SetInteractionModeOnActivate>();
        setter.activatedMode = GameManager.InteractionMode.Menu;
        setter.applyActivationMode = true;
        setter.applyDeactivationMode = true;
        Engine.Step(0.1f);
        Assert.Equal(GameManager.InteractionMode.Menu, GameManager.instance.mode);
        setter.gameObject.SetActive(false);
        // Deactivating the object applies the deactivation mode, Play here.
        Assert.Equal(GameManager.InteractionMode.Play, GameManager.instance.mode);
    }
}
