/*
 * Only declares public fields, which Unity serializes and lets the Inspector assign, so every clip
 * and source here stays null until set in the scene; the component runs no code of its own.
 */
using UnityEngine;

/// <summary>
/// The sound clips and music sources of the "AudioReferences" object, read by cAudio.
/// </summary>
public class pAudioReferences : MonoBehaviour
{
	/// <summary>
	/// An AudioClip holds sound data only and cannot play by itself, so playing any of these needs
	/// an AudioSource.
	/// </summary>
	public AudioClip CannonCoinShoot, InstantKarmaClose, InstantKarmaOpen, applause, aww, blitzCoin,
		bonusCoins, bonusSpawn, boxDrop, cannonShot, cellReveal, changerSingleTickEnd,
		changerSingleTickStart, coinBuyComplete, coinCollect, coinDropLong, coinDropShort,
		coinRegen, coinShield, cometCoin, cometHorn, dollarCoin, fairyReward, fairySpawn,
		fireWork, gameStart, hyperDozer, islandOpen, jokerCoin, jungleDoorClose, jungleDoorOpen,
		jungleFence, karmaCoin, karmaCollect, karmaUp, levelUp, limiterBuzz, megaDozer,
		monkeyDrum, needCoins, pigmyShot, portalCoin, portalSpark, preDrop, prizeBarFull,
		prizeCollectCheer, prizeDrop, pullLever, quakeStart, questUnlock, rewardCollected,
		rewardUp, slotTing, slotWinHigh, slotWinLow, specialAppear, spinTokenCollect,
		stopSpinSlot, tip, tornado, tutorialProgress, upgradeComplete, upgradeStarted,
		wheelGrand, wheelMega, xpCoin, zombies;

	/// <summary>
	/// These are AudioSource components, so each keeps its own playback state and settings, unlike
	/// the clips above.
	/// </summary>
	public AudioSource BGMusicOcean, BGMusicJungle, BGMusicQuest, eventSound;
}
