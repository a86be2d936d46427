/*
 * Tests sound effects and music through the AudioReferences object. Its AudioSource records each
 * played effect as the clip name, '@' and a number, and the music sources expose isPlaying, volume
 * and the last clip played. The first test steps the music through the quest scene, the slot scene
 * and a table event. The second checks that a throttled effect is not replayed while its clip
 * would still be sounding.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
    static GameObject Audio { get { return GameObject.Find("AudioReferences"); } }
    static pAudioReferences Refs { get { return Audio.GetComponent<pAudioReferences>(); } }

    /// <summary>
    /// The '@' suffix stops a clip whose name is a prefix of another from counting that other's
    /// entries.
    /// </summary>
    static int Played(string clip)
    {
        return Audio.GetComponent<AudioSource>().played.Count(p => p.StartsWith(clip + "@"));
    }

    [Fact]
    public void EffectsAndMusicFollowTheSwitchesTheTableAndTheScreens()
    {
        // Started directly rather than with Boot, so the session number can be set before the
        // first frames run.
        Host.Start(false, save);
        cMasterPrefs.Instance.SessionNumber = 1; // the launch counts a second session, which keeps the music on
        EngineHost.Frames(3);
        Assert.True(Refs.BGMusicOcean.isPlaying);
        Assert.False(Refs.eventSound.isPlaying);

        cBanker.CollectSpinToken(0.5f);
        cAudio.PlaySound(cAudio.Sound.limiterBuzz);
        cAudio.PlaySound(cAudio.Sound.specialAppear);
        cAudio.PlaySound(cAudio.Sound.coinCollect);
        // With effects switched off, the second coinCollect is not recorded, so the expected list
        // has only four entries.
        cMasterPrefs.Instance.AfxSoundOn = false;
        cAudio.PlaySound(cAudio.Sound.coinCollect);
        Assert.Equal(new[] { "spinTokenCollect@0.95", "limiterBuzz@1.14", "specialAppear@0.85", "coinCollect@0.95" },
            Audio.GetComponent<AudioSource>().played);

        cAudio.UpdateMusicOnQuestScene(true);
        Assert.True(Refs.BGMusicQuest.isPlaying);
        Assert.False(Refs.BGMusicOcean.isPlaying);
        // The slot scene halves the ocean music volume to 0.5, and leaving it restores 1.
        cAudio.UpdateMusicVolumeSlotScene(true);
        Assert.Equal(0.5f, Refs.BGMusicOcean.volume);
        cAudio.UpdateMusicVolumeSlotScene(false);
        Assert.Equal(1f, Refs.BGMusicOcean.volume);

        AudioClip party = new AudioClip("party", 30f);
        cAudio.InitializeEventSound(party);
        // With an event sound loaded and an event reward on the ocean table, leaving the quest
        // scene plays the event clip instead of either music track.
        cTable.isOceanTableEventReward = true;
        cAudio.UpdateMusicOnQuestScene(false);
        Assert.False(Refs.BGMusicQuest.isPlaying);
        Assert.False(Refs.BGMusicOcean.isPlaying);
        Assert.True(Refs.eventSound.isPlaying);
        Assert.Same(party, Refs.eventSound.lastClip);

        // On the jungle table the same step plays the jungle music, and the event sound stays off.
        cMasterPrefs.Instance.TableId = (int)TableType.JUNGLE;
        cAudio.UpdateMusicOnQuestScene(true);
        cAudio.UpdateMusicOnQuestScene(false);
        Assert.True(Refs.BGMusicJungle.isPlaying);
        Assert.False(Refs.eventSound.isPlaying);
        Assert.False(Refs.BGMusicOcean.isPlaying);
    }

    [Fact]
    public void AThrottledSoundIsNotRepeatedWithinItsClipLength()
    {
        Boot();
        // Two blitz coins collected back to back still play the clip only once.
        cBanker.CollectBlitzCoin(0.5f);
        cBanker.CollectBlitzCoin(0.5f);
        // The portal coin has its own clip, so it plays even though the blitz clip is still
        // running.
        cBanker.CollectPortalCoin(0.5f);
        // The inline comment below puts 30 frames at 0.5 s, so a frame is about 1/60 s.
        EngineHost.Frames(30);
        cBanker.CollectBlitzCoin(0.5f); // 0.5 s into the 1 s clip
        Assert.Equal(1, Played("blitzCoin"));
        Assert.Equal(1, Played("portalCoin"));

        // 31 more frames bring the total to 61, just past the 1 s clip, so the next blitz coin
        // plays again.
        EngineHost.Frames(31);
        cBanker.CollectBlitzCoin(0.5f);
        Assert.Equal(2, Played("blitzCoin"));
    }
}
