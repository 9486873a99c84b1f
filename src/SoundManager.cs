/*
 * Plays background music and sound effects through five AudioSource fields: three music sources
 * and two effect sources. Start reads the saved music and effect options from GameDataMgr and
 * turns each into a shared level, fBGMMaxVolume or fEffMaxVolume, which later fades and crossfades
 * use as their ceiling. Music changes run as coroutines that step the volume by fixed amounts
 * after each short wait. Effects are one-shots picked by fixed indexes into the clip arrays, so
 * each array must hold at least as many clips as its highest index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public GameDataManager	GameDataMgr;

	public AudioSource		MainBGMSrcMgr;
	public AudioSource		GameBGMSrcMgr;
	public AudioSource		GameOverBGMSrcMgr;
	public AudioSource		CardEffScrMgr;
	public AudioSource		GameEffScrMgr;

	public AudioClip[]		arrGameBGMClip;
	public AudioClip[]		arrGameOverBGMClip;
	public AudioClip[]		arrCardEffClip;
	public AudioClip[]		arrCountingClip;
	public AudioClip[]		arrGameOverClip;
	public AudioClip[]		arrGameEffClip;

	/// <summary>
	/// Ceiling for all music sources; 0 means music is off, and several play methods return early
	/// on it.
	/// </summary>
	float fBGMMaxVolume = 1.0f;
	float fEffMaxVolume = 1.0f;

	void Start()
	{
		// set the audio volume
		ResetBGMVolume();
		ResetEffectSoundVolume();
	}

	//--------------------
	// public functions
	//--------------------
	public void ResetBGMVolume()
	{
		// Options 0 to 3 map to 0, 0.3, 0.6 and 1.0; any other value leaves the previous level in
		// place.
		switch( GameDataMgr.GetBGMOption() )
		{
			case 0:
				fBGMMaxVolume = 0.0f;
				break;

			case 1:
				fBGMMaxVolume = 0.3f;
				break;

			case 2:
				fBGMMaxVolume = 0.6f;
				break;

			case 3:
				fBGMMaxVolume = 1.0f;
				break;
		}

		// Applied to all three music sources, including ones not playing, so a later PlayMainBGM
		// starts at the new level.
		MainBGMSrcMgr.volume = fBGMMaxVolume;
		GameBGMSrcMgr.volume = fBGMMaxVolume;
		GameOverBGMSrcMgr.volume = fBGMMaxVolume;
	}

	public void ResetEffectSoundVolume()
	{
		switch( GameDataMgr.GetEffectSoundOption() ) 
		{
			case 0:
				fEffMaxVolume = 0.0f;
				break;

			case 1:
				fEffMaxVolume = 0.3f;
				break;

			case 2:
				fEffMaxVolume = 0.6f;
				break;

			case 3:
				fEffMaxVolume = 1.0f;
				break;
		}

		// Both effect sources share one level, and PlayOneShot clips are scaled by their source's
		// volume.
		CardEffScrMgr.volume = fEffMaxVolume;
		GameEffScrMgr.volume = fEffMaxVolume;
	}

	//------------
	// BGM sound
	//------------
	public void PlayMainBGM()
	{
		MainBGMSrcMgr.Play();
	}

	public void StopMainBGM( bool bFadeFlag = false )
	{
		// The fade path keeps playing until the volume reaches zero; the immediate path zeroes and
		// stops at once.
		if( bFadeFlag == true )
		{
			StartCoroutine( VolumeDownForStopPlaying( MainBGMSrcMgr ) );
		}
		else
		{
			MainBGMSrcMgr.volume = 0.0f;
			MainBGMSrcMgr.Stop();
		}
	}

	/// <summary>
	/// Skipped when music is off, so a Play fade cannot raise the volume above the chosen zero.
	/// </summary>
	public void MainBGMVolumeControll( VolumeControllMode VolumeCtrlMode )
	{
		if( fBGMMaxVolume == 0.0f ) return;
		StartCoroutine( VolumeControll( MainBGMSrcMgr, VolumeCtrlMode ) );
	}

	public void PlayGameBGM( int nDungeonIdx )
	{
		if( fBGMMaxVolume == 0.0f ) return;

		// The game source starts silent and is raised by the crossfade while the main source is
		// lowered.
		GameBGMSrcMgr.volume = 0.0f;

		// nDungeonIdx indexes arrGameBGMClip directly, so it must be within the array.
		GameBGMSrcMgr.clip = arrGameBGMClip[nDungeonIdx];
		GameBGMSrcMgr.Play();

		StartCoroutine( ChangeBGMAudioSource( MainBGMSrcMgr, GameBGMSrcMgr ) );
	}

	public void StopGameBGM()
	{
		if( fBGMMaxVolume == 0.0f ) return;

		// Play restarts the main clip from its start, silent, before crossfading back to it.
		MainBGMSrcMgr.volume = 0.0f;
		MainBGMSrcMgr.Play();

		StartCoroutine( ChangeBGMAudioSource( GameBGMSrcMgr, MainBGMSrcMgr ) );
	}

	public void PlayGameOverBGM( bool bClearFlag )
	{
		if( fBGMMaxVolume == 0.0f ) return;

		if( bClearFlag == true )
		{
			// Index 0 is used on clear and index 1 otherwise; both play on top of anything already
			// on that source.
			GameOverBGMSrcMgr.PlayOneShot( arrGameOverBGMClip[0] );
		}
		else
		{
			GameOverBGMSrcMgr.PlayOneShot( arrGameOverBGMClip[1] );
		}
	}

	//-------------------
	// Effect sound
	//-------------------
	public void PlayTouchDeckCardSound()
	{
		CardEffScrMgr.PlayOneShot( arrCardEffClip[0] );
	}

	public void PlayTouchBoardCardSound()
	{
		CardEffScrMgr.PlayOneShot( arrCardEffClip[1] );
	}

	public void PlayTouchWrongCardSound()
	{
		CardEffScrMgr.PlayOneShot( arrCardEffClip[2] );
	}

	public void PlayShuffleSound()
	{
		CardEffScrMgr.PlayOneShot( arrCardEffClip[3] );
	}

	public void PlayStartCountingSound( int nStep )
	{
		// Counts down: step 3 plays clip 0 and so on until step 0 plays clip 3; any other step
		// plays nothing.
		switch( nStep )
		{
			case 3:
				GameEffScrMgr.PlayOneShot( arrCountingClip[0] );
				break;

			case 2:
				GameEffScrMgr.PlayOneShot( arrCountingClip[1] );
				break;

			case 1:
				GameEffScrMgr.PlayOneShot( arrCountingClip[2] );
				break;

			case 0:
				GameEffScrMgr.PlayOneShot( arrCountingClip[3] );
				break;
		}
	}

	public void PlayStageClearSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameOverClip[0] );
	}

	public void PlayStageFailureSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameOverClip[1] );
	}

	public void PlayComboSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[0] );
	}

	public void PlayBuyGoodsSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[1] );
	}

	public void PlayShowPanelSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[2] );
	}

	public void PlayButtonSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[3] );
	}

	public void PlayButtonErrorSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[4] );
	}

	public void PlayGachaSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[5] );
	}

	public void PlayItemButtonSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[6] );
	}

	public void PlaySelectStageSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[7] );
	}

	public void PlayDeleteCardSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[8] );
	}

	public void PlayGiftButtonSound()
	{
		GameEffScrMgr.PlayOneShot( arrGameEffClip[9] );
	}

	//----------------------
	// internal functions
	//----------------------
	IEnumerator VolumeDownForStopPlaying( AudioSource TgtAudioSrcMgr )
	{
		// Lowers 0.01 per step; from 0.6 that takes 60 steps before the stop.
		while( true )
		{
			TgtAudioSrcMgr.volume -= 0.01f;

			if( TgtAudioSrcMgr.volume <= 0.0f )
			{
				TgtAudioSrcMgr.volume = 0.0f;
				TgtAudioSrcMgr.Stop();
				break;
			}

			yield return new WaitForSeconds( 0.01f );
		}

		yield return null;
	}

	IEnumerator VolumeControll( AudioSource TgtAudioSrcMgr, VolumeControllMode VolumeCtrlMode )
	{
		if( VolumeCtrlMode == VolumeControllMode.Play && fBGMMaxVolume == 0.0f ) yield return null;

		// Play raises by 0.02 toward fBGMMaxVolume, Mute lowers by 0.02 toward zero; the overshoot
		// on the last step is snapped back to the target.
		float fTgtVolume = fBGMMaxVolume;
		float fCtrlFactor = 0.02f;

		if( VolumeCtrlMode == VolumeControllMode.Mute )
		{
			fTgtVolume = 0.0f;
			fCtrlFactor = -0.02f;
		}

		while( true )
		{
			TgtAudioSrcMgr.volume += fCtrlFactor;

			if( ( fCtrlFactor > 0.0f && TgtAudioSrcMgr.volume >= fTgtVolume ) || ( fCtrlFactor < 0.0f && TgtAudioSrcMgr.volume <= fTgtVolume ) )
			{
				TgtAudioSrcMgr.volume = fTgtVolume;
				break;
			}

			yield return new WaitForSeconds( 0.01f );
		}

		yield return null;
	}

	IEnumerator ChangeBGMAudioSource( AudioSource CurAudioSrcMgr, AudioSource NextAudioSrcMgr )
	{
		// The incoming source only starts rising once the outgoing one falls to 30% of the level:
		// at 0.6 it waits until the outgoing source drops to 0.18, so the two overlap near the
		// end.
		float fStartVolumeUp = fBGMMaxVolume * 0.3f;

		while( true )
		{
			CurAudioSrcMgr.volume -= 0.01f;
			if( CurAudioSrcMgr.volume <= fStartVolumeUp ) NextAudioSrcMgr.volume += 0.01f;

			// Ends only when both targets are met; the snap removes any overshoot, and the
			// outgoing source is stopped rather than left playing silently.
			if( CurAudioSrcMgr.volume <= 0.0f && NextAudioSrcMgr.volume >= fBGMMaxVolume )
			{
				CurAudioSrcMgr.volume = 0.0f;
				CurAudioSrcMgr.Stop();

				NextAudioSrcMgr.volume = fBGMMaxVolume;
				break;
			}
			
			yield return new WaitForSeconds( 0.01f );
		}

		yield return null;
	}
}
