/*
 * Plays sound effects and switches background music tracks. It uses one shared AudioSource and a
 * pAudioReferences component, both fetched lazily from a scene object named "AudioReferences".
 * PlaySound checks the effects preference, maps each Sound value to a clip and a volume scale, and
 * routes a few clips through PlayUnique so they cannot overlap themselves. The music methods turn
 * the ocean, jungle, quest and event tracks on or off, or change their volume, based on the music
 * preference and the current table's state. StopSound and the music methods read source or
 * references directly, so Initialize or PlaySound must have run before them.
 */
using UnityEngine;
using System.Collections.Generic;

public static class cAudio {

	/// <summary>
	/// Every member has an explicit number, so any cast between int and Sound depends on these
	/// values rather than on the order of declaration.
	/// </summary>
	public enum Sound {
		coinCollect = 0,
		coinDropLong = 1,
		coinDropShort = 2,
		coinRegen = 3,
		limiterBuzz = 4,
		prizeCollectCheer = 5,
		bonusSpawn = 6,
		preDrop = 7,
		specialAppear = 8,
		prizeDrop = 9,
		karmaUp = 10,
		bonusCoins = 11,
		xpCoin = 12,
		karmaCoin = 13,
		dollarCoin = 14,
		blitzCoin = 15,
		jokerCoin = 16,
		portalCoin = 17,
		cometCoin = 18,
		cometHorn = 19,
		megaDozer = 20,
		quakeStart = 21,
		slotTing = 22,
		cannonShot = 23,
		coinShield =24,
		applause = 25,
		aww = 26,
		fireWork = 27,
		levelUp = 28,
		rewardUp = 29,
		tip = 30,
		coinBuyComplete = 31,
		tutorialProgress = 32,
		karmaCollect = 33,
		magnetBuzz = 34,
		spinTokenCollect = 35,
		upgradeStarted = 36,
		upgradeComplete = 37,
		wheelMega = 38,
		wheelGrand = 39,
		needCoins = 40,
		zombies = 41,
		tornado = 42,
		cellReveal = 43,
		islandOpen = 44,
		questUnlock = 45,
		InstantKarmaOpen = 46,
		InstantKarmaClose = 47,
		CannonCoinShoot = 48,
		portalSpark = 49,
		hyperDozer = 50,
		prizeBarFull = 51,
		dropBox=52,
		pigmyShot=53,
		monkeyDrum=54,
		jungleDoorOpen=55,
		jungleDoorClose=56,
		jungleFence=57,
		santaBells = 58,
		slotwinLow = 59,
		slotWinHigh = 60,
		pull_lever =61,
		stopSpinSlot =62,
		fairyReward=63,
		fairySpawn=64,
		upcomingPrizeStart = 65,
		upcomingPrizeEnd = 66,
		gameStart=67,
		rewardCollected=68

	}
	
	/// <summary>
	/// Set only after both lookups have run without throwing, so a failed lookup is retried on the
	/// next call.
	/// </summary>
	static bool initialized = false;
	public static pAudioReferences references;
	public static AudioSource source;
	/// <summary>
	/// Holds the Time.time at which each throttled sound last actually started; PlayUnique reads
	/// and writes it per Sound key, so different keys never block each other.
	/// </summary>
	public static Dictionary<Sound, float> timeStamps = new Dictionary<Sound, float>();
	/// <summary>
	/// Written into source.volume at the start of every PlaySound call, which undoes any temporary
	/// change such as the specialAppear reduction.
	/// </summary>
	static float defaultVolume = 0.95f;

	public static void Initialize() {
		if(initialized == false) {
			// GameObject.Find returns null when no active object has this name, and the
			// GetComponent call on that null then throws before initialized is set.
			references = GameObject.Find("AudioReferences").GetComponent<pAudioReferences>();
			source = GameObject.Find("AudioReferences").GetComponent<AudioSource>();
			initialized = true;
		}
	}

	public static void PlaySound(Sound sound) {
		// When effects are off the method does nothing at all, including initialization.
		if(cMasterPrefs.Instance.AfxSoundOn) {
			Initialize();
			
			source.volume = defaultVolume;
			
			// The second PlayOneShot argument scales source.volume, so limiterBuzz plays at 1.2 ×
			// 0.95 = 1.14 and xpCoin at 0.5 × 0.95 = 0.475 of the clip's level.
			switch(sound) {
			    case Sound.coinCollect:	source.PlayOneShot(cAudio.references.coinCollect, 1f);break;
				case Sound.coinDropLong:	source.PlayOneShot(cAudio.references.coinDropLong, 1f);break;
				case Sound.coinDropShort:		source.PlayOneShot(cAudio.references.coinDropShort, 1f);break;
				case Sound.coinRegen:		source.PlayOneShot(cAudio.references.coinRegen, 1f);break;
				case Sound.limiterBuzz:		source.PlayOneShot(cAudio.references.limiterBuzz, 1.2f);break;		
				case Sound.prizeCollectCheer:		source.PlayOneShot(cAudio.references.prizeCollectCheer, 1f);break;		
				case Sound.bonusSpawn:		source.PlayOneShot(cAudio.references.bonusSpawn, 1f);break;		
				case Sound.preDrop:		source.PlayOneShot(cAudio.references.preDrop, 1f);break;		
				case Sound.rewardCollected:		source.PlayOneShot(cAudio.references.rewardCollected, 1f);break;		
				case Sound.prizeDrop:		source.PlayOneShot(cAudio.references.prizeDrop, 1f);break;		
				case Sound.karmaUp:		source.PlayOneShot(cAudio.references.karmaUp, 1f);break;		
				case Sound.bonusCoins:		source.PlayOneShot(cAudio.references.bonusCoins, 1f);break;		
				case Sound.xpCoin:		source.PlayOneShot(cAudio.references.xpCoin, 0.5f);break;		
				// karmaCoin, blitzCoin and portalCoin go through PlayUnique, so a repeat request
				// is dropped while the previous play of the same clip is still within its length.
				case Sound.karmaCoin:		cAudio.PlayUnique(cAudio.references.karmaCoin, Sound.karmaCoin, 1f);break;		
				case Sound.dollarCoin:		source.PlayOneShot(cAudio.references.dollarCoin, 1f);break;		
				case Sound.blitzCoin:		cAudio.PlayUnique(cAudio.references.blitzCoin, Sound.blitzCoin, 1f);break;		
				case Sound.jokerCoin:		source.PlayOneShot(cAudio.references.jokerCoin, 1f);break;		
				case Sound.portalCoin:		cAudio.PlayUnique(cAudio.references.portalCoin, Sound.portalCoin, 1.5f);break;		
				case Sound.cometCoin:		source.PlayOneShot(cAudio.references.cometCoin, 1f);break;		
				case Sound.cometHorn:		source.PlayOneShot(cAudio.references.cometHorn, 1f);break;		
				case Sound.megaDozer:		source.PlayOneShot(cAudio.references.megaDozer, 1f);break;		
				case Sound.quakeStart:		source.PlayOneShot(cAudio.references.quakeStart, 1f);break;		
				case Sound.slotTing:		source.PlayOneShot(cAudio.references.slotTing, 1f);break;		
				case Sound.cannonShot:		source.PlayOneShot(cAudio.references.cannonShot, 1f);break;		
				case Sound.coinShield:		source.PlayOneShot(cAudio.references.coinShield, 1f);break;		
				case Sound.applause:		source.PlayOneShot(cAudio.references.applause, 1.3f);break;		
				case Sound.aww:		source.PlayOneShot(cAudio.references.aww, 1f);break;		
				case Sound.fireWork:		source.PlayOneShot(cAudio.references.fireWork, 1.5f);break;		
				case Sound.levelUp:		source.PlayOneShot(cAudio.references.levelUp, 1f);break;		
				case Sound.rewardUp:		source.PlayOneShot(cAudio.references.rewardUp, 1f);break;		
				case Sound.tip:		source.PlayOneShot(cAudio.references.tip, 1f);break;		
				case Sound.coinBuyComplete:		source.PlayOneShot(cAudio.references.coinBuyComplete, 1f);break;		
				case Sound.tutorialProgress:		source.PlayOneShot(cAudio.references.tutorialProgress, 1f);break;
				case Sound.karmaCollect:		source.PlayOneShot(cAudio.references.karmaCollect, 1f);break;		
			    // This case plays no clip, so a magnetBuzz request is silent.
			    case Sound.magnetBuzz:
					break;
			    case Sound.spinTokenCollect:
					source.PlayOneShot(cAudio.references.spinTokenCollect, 1f);break;		
			    case Sound.upgradeStarted:
					source.PlayOneShot(cAudio.references.upgradeStarted, 1f);break;		
			    case Sound.upgradeComplete:
					source.PlayOneShot(cAudio.references.upgradeComplete, 1f);break;		
			    case Sound.wheelMega:
					source.PlayOneShot(cAudio.references.wheelMega, 1f);break;		
			    case Sound.wheelGrand:
					source.PlayOneShot(cAudio.references.wheelGrand, 1f);break;		
			    case Sound.needCoins:
					source.PlayOneShot(cAudio.references.needCoins, 0.5f);break;		
			    case Sound.zombies:
					source.PlayOneShot(cAudio.references.zombies, 1f);break;		
			    case Sound.tornado:
					source.PlayOneShot(cAudio.references.tornado, 1f);break;		
			    case Sound.cellReveal:
					source.PlayOneShot(cAudio.references.cellReveal, 1f);break;		
			    case Sound.questUnlock:
					source.PlayOneShot(cAudio.references.questUnlock, 1f);break;		
			    case Sound.islandOpen:
					source.PlayOneShot(cAudio.references.islandOpen, 0.7f);break;		
			    case Sound.InstantKarmaOpen:
					source.PlayOneShot(cAudio.references.InstantKarmaOpen, 2f);break;		
			    case Sound.InstantKarmaClose:
					source.PlayOneShot(cAudio.references.InstantKarmaClose, 2f);break;		
			    case Sound.portalSpark:
					source.PlayOneShot(cAudio.references.portalSpark, 1f);break;		
			    case Sound.hyperDozer:
					source.PlayOneShot(cAudio.references.hyperDozer, 1f);break;
			    case Sound.CannonCoinShoot:
					source.PlayOneShot(cAudio.references.CannonCoinShoot, 1f);break;
			    case Sound.prizeBarFull:
					source.PlayOneShot(cAudio.references.prizeBarFull, 1f);break;
				// Some Sound names map to reference fields with different names, such as dropBox
				// to boxDrop and the upcomingPrize pair to the changer tick clips, so renaming
				// either side means updating the matching case.
				case Sound.dropBox:
					source.PlayOneShot(cAudio.references.boxDrop, 1f);break;
			    case Sound.pigmyShot:
					source.PlayOneShot(cAudio.references.pigmyShot, 1f);break;
			    case Sound.monkeyDrum:
					source.PlayOneShot(cAudio.references.monkeyDrum, 1f);break;
			    case Sound.jungleDoorOpen:
					source.PlayOneShot(cAudio.references.jungleDoorOpen, 1f);break;
			    case Sound.jungleDoorClose:
					source.PlayOneShot(cAudio.references.jungleDoorClose, 1f);break;
			    case Sound.jungleFence:
					source.PlayOneShot(cAudio.references.jungleFence, 1f);break;
			    case Sound.slotWinHigh: // Lever win high
					source.PlayOneShot(cAudio.references.slotWinHigh, 1f);break;
				case Sound.slotwinLow: //Lever win low
					source.PlayOneShot(cAudio.references.slotWinLow, 1f);break;
				case Sound.pull_lever: //Lever pull
					source.PlayOneShot(cAudio.references.pullLever, 1f);break;
				case Sound.stopSpinSlot:
					source.PlayOneShot(cAudio.references.stopSpinSlot, 1f);break;
				case Sound.upcomingPrizeStart:
					source.PlayOneShot(cAudio.references.changerSingleTickStart, 1f);break;
				case Sound.fairyReward:
					source.PlayOneShot(cAudio.references.fairyReward, 1f);break;
				case Sound.fairySpawn:
					source.PlayOneShot(cAudio.references.fairySpawn, 1f);break;
			    case Sound.upcomingPrizeEnd:
					source.PlayOneShot(cAudio.references.changerSingleTickEnd, 1f);break;
			    case Sound.specialAppear:
					// The source drops to 0.95 - 0.1 = 0.85 for this clip, and the next PlaySound
					// call sets it back to defaultVolume.
					source.volume -= 0.1f;
					source.PlayOneShot(cAudio.references.specialAppear, 1f);
					break;
			    case Sound.gameStart:
					source.PlayOneShot(cAudio.references.gameStart, 1f);
					break;
			    default:
					break;
			}
		}
	}

	/// <summary>
	/// Unlike PlaySound, this does not call Initialize, so source must already be set.
	/// </summary>
	public static void StopSound() {
		source.Stop();
	}
	
	/// <summary>
	/// Throttles a clip by its own length. For example, with a 2-second clip played at time 10, a
	/// request at 11.5 is skipped because 1.5 &lt; 2, while a request at 12 plays and moves the
	/// stamp to 12.
	/// </summary>
	public static void PlayUnique(AudioClip clip, Sound sid, float volume) {
		float now = Time.time;

        float last;
		// TryGetValue fails the first time a sid is seen, so the first request for any sound
		// always plays.
		if(timeStamps.TryGetValue(sid, out last) && (now-last < clip.length)) {
			// minimum delay between two plays
		} else {
			source.PlayOneShot(clip, volume);
			// The stamp moves only when the clip actually plays, so a burst of skipped requests
			// never pushes the next allowed play further back.
			timeStamps[sid] = now;
		}
	}

	/// <summary>
	/// On quest start, this turns off the event, ocean and jungle tracks and turns on quest music
	/// only when music is enabled. On leaving, it turns quest music off and restores the normal
	/// tracks through UpdateMusic, which leaves them all off when music is disabled.
	/// </summary>
	public static void UpdateMusicOnQuestScene(bool isQuestSceneStart)
	{
		if (isQuestSceneStart) {
			StopNormalBgMusic();
			bool bgMusicActive = cMasterPrefs.Instance.MusicSoundOn;
			NGUITools.SetActiveSelf(cAudio.references.BGMusicQuest.gameObject,bgMusicActive);
		}
		else {
			NGUITools.SetActiveSelf(cAudio.references.BGMusicQuest.gameObject,false);
			UpdateMusic();
		}
	}

	/// <summary>
	/// Sets the volume to 0.5 when the slot scene opens and back to 1 when it closes, on whichever
	/// track is playing for the table. The event reward flag picks the event track over the table
	/// track, and tables that are neither ocean nor jungle are left unchanged.
	/// </summary>
	public static void UpdateMusicVolumeSlotScene(bool isSlotSceneStart)
	{
		if (!cMasterPrefs.Instance.MusicSoundOn)
			return;

		float targetVolume = 1;
		if (isSlotSceneStart) targetVolume = 0.5f;
		if (cTable.IsOceanTable()){
			if (cTable.isOceanTableEventReward) {
				cAudio.references.eventSound.GetComponent<AudioSource>().volume = targetVolume;
			}
			else {
				cAudio.references.BGMusicOcean.volume = targetVolume;
			}
		} else if (cTable.IsJungleTable()) {
			if (cTable.isJungleTableEventReward) {
				cAudio.references.eventSound.GetComponent<AudioSource>().volume = targetVolume;
			}else {
				cAudio.references.BGMusicJungle.volume = targetVolume;
			}
		}
	}

	/// <summary>
	/// Only turns tracks off; UpdateMusic decides which one comes back.
	/// </summary>
	private static void StopNormalBgMusic()
	{
		NGUITools.SetActiveSelf(cAudio.references.eventSound.gameObject,false);
		NGUITools.SetActiveSelf(cAudio.references.BGMusicOcean.gameObject,false);
		NGUITools.SetActiveSelf(cAudio.references.BGMusicJungle.gameObject,false);

	}

	/// <summary>
	/// For an ocean or jungle table, this turns on exactly one of the event track or the table's
	/// own track, chosen by that table's event reward flag. With music disabled it returns without
	/// touching anything, so tracks turned off earlier stay off.
	/// </summary>
	public static void UpdateMusic()
	{
		if (!cMasterPrefs.Instance.MusicSoundOn)
			return;
		if (cTable.IsOceanTable()){
			NGUITools.SetActive(cAudio.references.eventSound.gameObject,cTable.isOceanTableEventReward);
			NGUITools.SetActive(cAudio.references.BGMusicOcean.gameObject,!cTable.isOceanTableEventReward);
		} else if (cTable.IsJungleTable()) {
			NGUITools.SetActive(cAudio.references.eventSound.gameObject,cTable.isJungleTableEventReward);
			NGUITools.SetActive(cAudio.references.BGMusicJungle.gameObject,!cTable.isJungleTableEventReward);
		}
	}

	/// <summary>
	/// Only assigns the clip; whether it plays depends on UpdateMusic activating the event track.
	/// </summary>
	public static void InitializeEventSound(AudioClip eventAudio)
	{
		cAudio.references.eventSound.GetComponent<AudioSource>().clip = eventAudio;
	}

}
