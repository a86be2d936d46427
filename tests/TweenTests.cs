/*
 * Checks that replaying a HUD effect re-enables its tween and resets it to its from value. The
 * from values are changed first and 90 frames let the boot-time tweens finish, so the values seen
 * after the coin and the sixth tap can only come from a restart.
 */
using UnityEngine;
using Xunit;

public class TweenTests : GameTest
{
    [Fact]
    public void AReplayedHudEffectRestartsItsTweenFromTheStart()
    {
        Boot();
        TweenAlpha glow = cHud.refs.coinCounterGlow.GetComponent<TweenAlpha>();
        glow.from = 0.2f;
        TweenScale buzz = cHud.refs.limiterBuzz.GetComponent<TweenScale>();
        buzz.from = new Vector3(2f, 2f, 2f);
        EngineHost.Frames(90);
        Assert.False(glow.enabled);
        Assert.False(buzz.enabled);

        cBanker.CollectCoin(0.5f);
        for (int i = 0; i < 6; i++) Host.Tap(240, 240); // the sixth tap buzzes the limiter

        Assert.True(glow.enabled);
        Assert.Equal(0.2f, glow.value);
        Assert.True(buzz.enabled);
        Assert.Equal(2f, buzz.transform.localScale.x);
    }
}
