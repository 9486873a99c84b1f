/*
 * Checks the start screen: whether sign-in buttons or StartGame show, depending on the saved
 * LoginType; guest and Google sign-in; restoring a cloud save file; the sign-in failure message;
 * and what home shows after StartGame. Play's constructor clears GPGS_NO_ACCOUNT, so setting it
 * affects only later launches within the same Play.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class StartTest
{
	[Fact]
	public void LaunchShowsSignInButtonsOrStartByTheSavedLogin()
	{
		using (Play play = new Play())
		{
			Assert.Contains("[SignInWithGoogle] [SignInWithGuest]", play.Screen);
			Assert.DoesNotContain("[StartGame]", play.Screen);
			// On a first launch the banner is loaded but hidden, and the rewarded video is loaded.
			BannerView Banner = Peek.Field<BannerView>(play.Scene.GoogleAdsMgr, "AdmobBannerView");
			Assert.True(Banner.bLoaded);
			Assert.False(Banner.bShown);
			Assert.True(RewardBasedVideoAd.Instance.IsLoaded());

			play.Launch(() => PlayerPrefs.SetInt("LoginType", 1));
			Assert.Contains("[StartGame]", play.Screen);
			Assert.DoesNotContain("SignInWithGoogle]", play.Screen);

			// LoginType 2 signs in to Play Games within 0.2 s and shows StartGame.
			play.Launch(() => PlayerPrefs.SetInt("LoginType", 2));
			play.Wait(0.2f);
			Assert.True(GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated());
			Assert.Contains("[StartGame]", play.Screen);
		}
	}

	[Fact]
	public void GuestSignInShowsStartAndSavesTheLoginType()
	{
		using Play play = new Play();
		play.Do("click SignInWithGuest");
		Assert.Contains("[StartGame]", play.Screen);
		Assert.DoesNotContain("SignInWithGuest]", play.Screen);
		Assert.Equal(LoginType.GuestLogin, play.Scene.GameDataMgr.GetLoginType());
	}

	[Fact]
	public void GoogleSignInRestoresTheCloudSaveOrShowsTheFailure()
	{
		using Play play = new Play();
		// The save file is written in the key#1#value#* form before sign-in. Afterwards coins read
		// 4,321, tickets 7/20, and LastDungeon 2 with LastStage 3 lights map 2's stage icon 3,
		// with no tutorial.
		File.WriteAllText(Path.Combine(play.strDataPath, "SavedGame_GameData"), "Ticket#1#7#*Coin#1#4321#*LastDungeon#1#2#*LastStage#1#3#*");
		play.Do("click SignInWithGoogle");
		play.Wait(0.2f);
		Assert.Contains("[StartGame]", play.Screen);
		Assert.Equal(LoginType.GoogleLogin, play.Scene.GameDataMgr.GetLoginType());
		Assert.Equal("4,321", play.Scene.CommonCanvasMgr.CoinText.text);
		Assert.True(play.Scene.HomeCanvasMgr.arrDungeonMapObjMgr[2].arrBtnCurIconObj[3].activeSelf);
		Assert.Equal("7/20", play.Scene.CommonCanvasMgr.TicketText.text);
		Assert.False(play.Scene.GameDataMgr.IsTutorialTargetPlayer());

		// With no account available, sign-in shows a failure message that is gone by 3 s. Guest
		// sign-in still works after it.
		Environment.SetEnvironmentVariable("GPGS_NO_ACCOUNT", "1");
		play.Launch();
		play.Do("click SignInWithGoogle");
		Assert.Contains("FailToSignInMsg:", play.Screen);
		Assert.Contains("[SignInWithGoogle] [SignInWithGuest]", play.Screen);
		play.Wait(3f);
		Assert.DoesNotContain("FailToSignInMsg:", play.Screen);
		play.Do("click SignInWithGuest");
		Assert.Contains("[StartGame]", play.Screen);
	}

	[Fact]
	public void StartButtonOpensHomeWithTheHudAndTheTutorial()
	{
		using Play play = new Play();
		play.Do("click SignInWithGuest");
		play.Do("click StartGame");
		string strScreen = play.Screen;
		// A new guest at home has 20 tickets, 0 coins, both free counters at 5/5 and the tutorial
		// greeting. The banner is shown, the BGM is playing and the timer object is active.
		Assert.Contains("Ticket: 20/20", strScreen);
		Assert.Contains("Coin: 0", strScreen);
		Assert.Contains("무료 입장권 (5/5)", strScreen);
		Assert.Contains("무료 코인 (5/5)", strScreen);
		Assert.Contains("GuideText: 안녕!", strScreen);
		Assert.DoesNotContain("StartCanvas", strScreen);
		Assert.True(Peek.Field<BannerView>(play.Scene.GoogleAdsMgr, "AdmobBannerView").bShown);
		Assert.True(play.Scene.SoundMgr.MainBGMSrcMgr.isPlaying);
		Assert.True(play.Scene.TimeCheckMgr.gameObject.activeSelf);
	}
}
