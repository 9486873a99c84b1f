/*
 * Drives the whole game through the Play harness to check shared systems: ticket refill over time
 * and at launch, free tickets and coins from the rewarded ad with their daily limits, volume
 * options, cloud backup, the back key and quit dialog, saving on pause, quit and going home, and
 * music crossfades. Stored values are seeded in PlayerPrefs inside the launch callback. Commands
 * go through Do and time passes through Wait. Results are read from the Screen text, from
 * play.Scene objects and from the clips each audio source played. Some tests relaunch the same
 * Play to see how new stored values are read at start.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class CommonTest
{
	[Fact]
	public void TicketsRefillOnlineAndAtLaunch()
	{
		using Play play = Play.AtHome(() =>
		{
			// Fifteen tickets with the refill target seven minutes past. The assertions below
			// expect three tickets added (18/20) and a countdown between 1:50 and 1:59.
			PlayerPrefs.SetInt("Ticket", 15);
			PlayerPrefs.SetString("TicketTgtDT", DateTime.Now.AddMinutes(-7).ToBinary().ToString());
		});
		Assert.Contains("Ticket: 18/20", play.Screen);
		Assert.Matches("TicketRemainTime: 1분5\\d초", play.Screen);

		GameDataManager Data = play.Scene.GameDataMgr;
		// Moving the target half a second ahead and resetting the checker lets one refill happen
		// within the 0.8 s wait. The next target is then about two minutes out, checked as 100 to
		// 120 seconds.
		Data.SetTicketTargetDateTime(DateTime.Now.AddSeconds(0.5));
		play.Scene.TimeCheckMgr.ResetTicketTargetDateTime();
		play.Wait(0.8f);
		Assert.Contains("Ticket: 19/20", play.Screen);
		Assert.InRange((Data.GetTicketTargetDateTime() - DateTime.Now).TotalSeconds, 100, 120);

		Data.SetTicketTargetDateTime(DateTime.Now.AddSeconds(0.3));
		play.Scene.TimeCheckMgr.ResetTicketTargetDateTime();
		play.Wait(0.6f);
		// Reaching 20/20 hides the countdown and turns ticket checking off.
		Assert.Contains("Ticket: 20/20", play.Screen);
		Assert.DoesNotContain("TicketRemainTime:", play.Screen);
		Assert.False(play.Scene.TimeCheckMgr.GetTicketCheckingState());

		// A target two hours past would cover far more than the 17 missing tickets; the count
		// still stops at 20.
		play.Launch(() =>
		{
			PlayerPrefs.SetInt("Ticket", 3);
			PlayerPrefs.SetString("TicketTgtDT", DateTime.Now.AddHours(-2).ToBinary().ToString());
		});
		play.Do("click StartGame");
		Assert.Contains("Ticket: 20/20", play.Screen);
	}

	[Fact]
	public void FreeTicketAndCoinThroughTheRewardedAd()
	{
		using (Play play = Play.AtHome(() => PlayerPrefs.SetInt("Ticket", 10)))
		{
			// Each press runs the rewarded ad and takes one of five daily uses, which the button
			// label counts down.
			play.Do("click FreeTicket");
			Assert.Contains("FreeTicketMsg: 무료 입장권 4장 얻었어요...", play.Screen);
			Assert.Contains("Ticket: 15/20", play.Screen);
			Assert.Contains("무료 입장권 (4/5)", play.Screen);
			play.Do("click FreeCoin");
			Assert.Contains("FreeCoinMsg: 무료로 2,000코인 얻었어요...", play.Screen);
			Assert.Contains("Coin: 2,000", play.Screen);
			Assert.Contains("무료 코인 (4/5)", play.Screen);
			// After 1.5 s the coin message has closed.
			play.Wait(1.5f);
			Assert.DoesNotContain("FreeCoinMsg:", play.Screen);

			// With no uses left, entering the store relabels the button as used up. A further
			// press is refused with the error sound and adds no tickets.
			PlayerPrefs.SetInt("FreeTicket", 0);
			play.Do("click GoStore");
			Assert.Contains("무료 입장권 소진", play.Screen);
			play.Do("click FreeTicket");
			Assert.Contains("FreeTicketMsg: 오늘은 여기까지만...", play.Screen);
			Assert.Equal("ButtonError", play.LastSound);
			Assert.Equal(15, play.Scene.GameDataMgr.GetNumberOfTicket());

			// A LastPlayDT one day back makes the next start refill both daily counters to 5/5.
			play.Launch(() => PlayerPrefs.SetString("LastPlayDT", DateTime.Now.AddDays(-1).ToBinary().ToString()));
			play.Do("click StartGame");
			Assert.Contains("무료 입장권 (5/5)", play.Screen);
			Assert.Contains("무료 코인 (5/5)", play.Screen);
		}

		using (Play play = new Play())
		{
			// With ADS_NO_FILL set before the launch, a free coin press shows the not-ready
			// message and adds no coin.
			Environment.SetEnvironmentVariable("ADS_NO_FILL", "1");
			play.Launch(() => { PlayerPrefs.SetInt("LoginType", 1); PlayerPrefs.SetString("LastPlayDT", DateTime.Now.ToBinary().ToString()); });
			play.Do("click StartGame");
			play.Do("click FreeCoin");
			Assert.Contains("FreeCoinMsg: 무료 코인 준비중이에요...", play.Screen);
			Assert.Equal(0, play.Scene.GameDataMgr.GetCoin());
		}
	}

	[Fact]
	public void OptionsSetTheVolumes()
	{
		using Play play = Play.AtHome();
		play.Do("click Option");
		Assert.Contains("OptionTitle:", play.Screen);
		// Gold marks the selected option button, and the other three checked here stay white.
		Color Gold = new Color(1.0f, 0.8235294f, 0.0f);
		// Music option 1 sets both music sources to 0.3. Effect option 0 mutes both effect
		// sources, and option 3 gives full volume.
		play.Do("click BGM1");
		Assert.Equal(1, play.Scene.GameDataMgr.GetBGMOption());
		Assert.Equal(0.3f, play.Scene.SoundMgr.MainBGMSrcMgr.volume, 3);
		Assert.Equal(0.3f, play.Scene.SoundMgr.GameBGMSrcMgr.volume, 3);
		Assert.Equal(Gold.ToString(), play.Scene.CommonCanvasMgr.arrBGMOptionBtnImage[1].color.ToString());
		Assert.Equal(3, play.Scene.CommonCanvasMgr.arrBGMOptionBtnImage.Count(i => i.color.ToString() == Color.white.ToString()));
		play.Do("click EffectSound0");
		Assert.Equal(0, play.Scene.GameDataMgr.GetEffectSoundOption());
		Assert.Equal(0f, play.Scene.SoundMgr.GameEffScrMgr.volume);
		Assert.Equal(0f, play.Scene.SoundMgr.CardEffScrMgr.volume);
		play.Do("click EffectSound3");
		Assert.Equal(1f, play.Scene.SoundMgr.CardEffScrMgr.volume);
		Assert.Equal(Gold.ToString(), play.Scene.CommonCanvasMgr.arrEffSoundOptionBtnImage[3].color.ToString());
		play.Do("click CloseOption");
		Assert.DoesNotContain("OptionTitle:", play.Screen);
	}

	[Fact]
	public void BackupFromOptionsCompletesWithGoogleAndFailsAsGuest()
	{
		using Play play = Play.AtHome();
		play.Do("click Option");
		// Launched at home without a LoginType, the player is the guest of the test name, and
		// backup fails with a message.
		play.Do("click Backup");
		Assert.Contains("BackupMsg: 백업이 실패되었습니다.", play.Screen);

		// LoginType 2 is the Google sign-in of the test name.
		play.Launch(() => PlayerPrefs.SetInt("LoginType", 2));
		play.Wait(0.2f);
		play.Do("click StartGame");
		PlayerPrefs.SetInt("Coin", 777);
		play.Do("click Option");
		// Calling the buttons' onClick directly lets the in-progress text be read while the backup
		// runs. It also lets closing the dialog be tried meanwhile, and that close is refused with
		// the error sound.
		play.Scene.dicButton["Backup"].onClick.Invoke();
		Assert.Equal("백업 중입니다.", play.Scene.CommonCanvasMgr.BackupText.text);
		play.Scene.dicButton["CloseOption"].onClick.Invoke();
		Assert.Equal("ButtonError", play.LastSound);
		play.Wait(0.2f);
		Assert.Contains("BackupMsg: 백업이 완료되었습니다.", play.Screen);
		// The finished backup writes SavedGame_GameData under strDataPath, holding the coin value
		// set just before.
		Assert.Contains("Coin#1#777#*", File.ReadAllText(Path.Combine(play.strDataPath, "SavedGame_GameData")));
		play.Do("click CloseOption");
		Assert.DoesNotContain("BackupMsg:", play.Screen);
	}

	[Fact]
	public void BackKeyOpensTheQuitDialogWhoseOkMovesTheTaskToTheBack()
	{
		using Play play = Play.AtHome(() => PlayerPrefs.SetInt("Gacha", 1));
		play.Do("back");
		Assert.Contains("GameQuitMsg:", play.Screen);
		play.Do("click QuitCancel");
		Assert.DoesNotContain("GameQuitMsg:", play.Screen);

		play.Do("click GoPiggy");
		play.Do("click Gacha");
		// Back does nothing while the gacha runs. Once GachaOK is pressed, back opens the quit
		// dialog again.
		play.Do("back");
		Assert.DoesNotContain("GameQuitMsg:", play.Screen);
		play.Wait(4.5f);
		play.Do("click GachaOK");
		play.Do("back");
		Assert.Contains("GameQuitMsg:", play.Screen);
		play.Do("click QuitCancel");

		play.Do("click GoHome");
		play.Wait(2.2f);
		play.Do("click StartAdventure");
		play.Wait(4.3f);
		// During a round, back asks about going home instead of quitting.
		play.Do("back");
		Assert.Contains("GoHomeMsg:", play.Screen);
		play.Do("click GoHomeHome");
		play.Wait(2.2f);

		// Resetting LastPlayDT to None shows whether QuitOK stores a fresh play time.
		PlayerPrefs.SetString("LastPlayDT", "None");
		play.Do("back");
		// Console output is captured because the Android bridge stub prints each call. The finally
		// block restores the writer even if the click throws.
		TextWriter Console0 = Console.Out;
		StringWriter Device = new StringWriter();
		Console.SetOut(Device);
		try { play.Do("click QuitOK"); } finally { Console.SetOut(Console0); }
		// OK sends the app to the background through the current activity rather than closing it.
		Assert.Contains("[java] com.unity3d.player.UnityPlayer.currentActivity.moveTaskToBack(True)", Device.ToString());
		Assert.NotEqual("None", PlayerPrefs.GetString("LastPlayDT"));
		Assert.DoesNotContain("GameQuitMsg:", play.Screen);
	}

	[Fact]
	public void PauseQuitAndHomeSaveTheData()
	{
		using Play play = new Play(() => PlayerPrefs.SetInt("LoginType", 2));
		play.Wait(0.2f);
		play.Do("click StartGame");
		string strCloud = Path.Combine(play.strDataPath, "SavedGame_GameData");

		PlayerPrefs.SetInt("Coin", 11);
		PlayerPrefs.SetString("LastPlayDT", "None");
		// Within the 0.1 s wait, pause writes the cloud copy and a new LastPlayDT.
		play.Do("pause");
		play.Wait(0.1f);
		Assert.Contains("Coin#1#11#*", File.ReadAllText(strCloud));
		Assert.NotEqual("None", PlayerPrefs.GetString("LastPlayDT"));

		PlayerPrefs.SetInt("Coin", 22);
		play.Do("click GoStore");
		// Coming home from the store saves as well.
		play.Do("click GoHome");
		Assert.Contains("Coin#1#22#*", File.ReadAllText(strCloud));

		PlayerPrefs.SetInt("Coin", 33);
		PlayerPrefs.SetString("LastPlayDT", "None");
		// Quit saves both the cloud copy and the PlayerPrefs file. The stub writes each entry as
		// type, key and value separated by tabs, so LastPlayDT followed by a tab and None would
		// mean the old value stayed.
		play.Do("quit");
		play.Wait(0.1f);
		Assert.Contains("Coin#1#33#*", File.ReadAllText(strCloud));
		Assert.Contains("LastPlayDT", File.ReadAllText(Path.Combine(play.strDataPath, "PlayerPrefs.txt")));
		Assert.DoesNotContain("LastPlayDT\tNone", File.ReadAllText(Path.Combine(play.strDataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void RoundMusicCrossfadesAndEffectsPlayAtTheirVolume()
	{
		using Play play = Play.AtHome(() => { PlayerPrefs.SetInt("BGMOption", 3); PlayerPrefs.SetInt("EffSoundOption", 1); });
		SoundManager Sound = play.Scene.SoundMgr;
		Assert.True(Sound.MainBGMSrcMgr.isPlaying);
		play.Do("click StartAdventure");
		Assert.Equal("GameBGM0", Sound.GameBGMSrcMgr.clip.name);
		Assert.True(Sound.GameBGMSrcMgr.isPlaying);
		// After 0.3 s the home music is partway through its fade. After 4 s more, the round music
		// is at full volume and the home music has stopped.
		play.Wait(0.3f);
		Assert.InRange(Sound.MainBGMSrcMgr.volume, 0.01f, 0.99f);
		play.Wait(4f);
		Assert.Equal(1f, Sound.GameBGMSrcMgr.volume);
		Assert.False(Sound.MainBGMSrcMgr.isPlaying);
		// The countdown sounds play in the order 3, 2, 1, start on the game effect source.
		Assert.Equal(new[] { "Count3", "Count2", "Count1", "CountStart" }, Sound.GameEffScrMgr.arrPlayedClip.Select(c => c.name).Where(n => n.StartsWith("Count")));
		Assert.Equal(0.3f, Sound.CardEffScrMgr.volume, 3);
		play.Do("touch " + Round.Deck(play).Last());
		Assert.Equal("TouchDeckCard", Sound.CardEffScrMgr.arrPlayedClip.Last().name);

		play.Do("click GameGoHome");
		play.Do("click GoHomeHome");
		Assert.True(Sound.MainBGMSrcMgr.isPlaying);
		// Back home, the main music restarts at once and reaches full volume after the 2.2 s
		// loading screen.
		play.Wait(2.2f);
		Assert.Equal(1f, Sound.MainBGMSrcMgr.volume);
		Assert.False(Sound.GameBGMSrcMgr.isPlaying);
	}
}
