/*
 * Plays stages through to the game-over panel and checks coin pay, stage unlock, the one-time
 * mission reward, and the continue, retry and home buttons with their ticket costs. WIN and LOSE
 * are seeds for Random.InitState before the deal. With Round.PlayOut's greedy play, the asserts
 * expect WIN to clear and LOSE to fail on the stages used.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class ResultTest
{
	const int WIN = 1, LOSE = 4;

	[Fact]
	public void GameOverPaysAndUnlocksAndGivesTheMissionRewardOnce()
	{
		using Play play = Round.AtHome(0, 4);
		Round.Start(play, 0, 4, WIN);
		Round.PlayOut(play);
		GameCanvasManager Game = play.Scene.GameCanvasMgr;
		int nRemain = Round.Deck(play).Count;
		// Expected coins are the round's nCoin plus 15 per card left in the deck; for example, 400
		// round coins with 3 cards left gives 445. The score line counts 100 per remaining card.
		int nCoin = Peek.Field<int>(play.Scene.TripeaksGameMgr, "nCoin") + nRemain * 15;
		Assert.Equal("스테이지 클리어!!!", Game.GameOverTitleText.text);
		Assert.StartsWith("게임 시간 : ", Game.GameOverResInfo01Text.text);
		Assert.Contains("(남은 덱 카드 " + nRemain + "장 * 100)", Game.GameOverResInfo02Text.text);
		Assert.Equal(nCoin, play.Scene.GameDataMgr.GetCoin());
		Assert.Equal(nCoin.ToString("N0") + " 코인 획득", Game.GameOverCoinRewardText.text);
		// Clearing stage index 4 opens index 5, and the mission reward raises undo from 5 to 6.
		Assert.Equal(5, play.Scene.GameDataMgr.GetLastStageIndex());
		Assert.Equal("되돌리기 아이템 획득", Game.GameOverMissionRewardText.text);
		Assert.Equal(6, play.Scene.GameDataMgr.GetNumberOfUndo());
		Assert.Equal("다음 스테이지", Game.GameOverContinueBtnText.text);

		play.Do("click GameOverHome");
		play.Wait(2.2f);
		Assert.True(play.Scene.HomeCanvasMgr.arrDungeonMapObjMgr[0].arrBtnCurIconObj[4].activeSelf);
		// The same seed replays the same round, now with ElitPiggy owned. The mission reward is
		// already paid, so undo stays 6, and the bonus adds (int)(nCoin * 1.2): 500 earlier coins
		// become 500 + 600 = 1100.
		PlayerPrefs.SetInt("ElitPiggy", 1);
		Round.Start(play, 0, 4, WIN);
		Round.PlayOut(play);
		Assert.Equal("지급 완료", Game.GameOverMissionRewardText.text);
		Assert.Equal(6, play.Scene.GameDataMgr.GetNumberOfUndo());
		Assert.Equal(5, play.Scene.GameDataMgr.GetLastStageIndex());
		Assert.True(Game.GameOverCoinRewardBonusText.gameObject.activeSelf);
		Assert.Equal(nCoin + (int)(nCoin * 1.2f), play.Scene.GameDataMgr.GetCoin());

		play.Do("click GameOverHome");
		play.Wait(2.2f);
		// A lost stage keeps the last stage at 5 and turns the button into a retry that needs a
		// ticket.
		Round.Start(play, 0, 5, LOSE);
		Round.PlayOut(play);
		Assert.Equal("스테이지 클리어 실패...", Game.GameOverTitleText.text);
		Assert.Equal("다시 하기", Game.GameOverContinueBtnText.text);
		Assert.True(Game.NeedTicketImgObj.activeSelf);
		Assert.Equal(5, play.Scene.GameDataMgr.GetLastStageIndex());
	}

	[Fact]
	public void ResultButtonsGoOnRetryOrGoHome()
	{
		using Play play = Round.AtHome(0, 0);
		Round.Start(play, 0, 0, WIN);
		Round.PlayOut(play);
		play.Do("click GameOverContinue");
		Assert.Equal("1-2 스테이지 미션", play.Scene.GameCanvasMgr.MissionTitleText.text);
		// Tickets go 20 to 17 at the first start. Continuing after a win is free, while the
		// restart and the retry below cost 3 each: 17, then 14, then 11.
		Assert.Equal(17, play.Scene.GameDataMgr.GetNumberOfTicket());
		play.Wait(4.1f);

		// Seeding LOSE before the redeal makes the round fail, so GameOverContinue acts as a
		// retry.
		Random.InitState(LOSE);
		play.Do("click GameGoHome");
		play.Do("click GoHomeRestart");
		play.Wait(4.1f);
		Round.PlayOut(play);
		Random.InitState(LOSE);
		play.Do("click GameOverContinue");
		Assert.Equal(11, play.Scene.GameDataMgr.GetNumberOfTicket());
		Assert.False(play.Scene.GameCanvasMgr.GameOverMsgObj.activeSelf);
		play.Wait(4.1f);
		Round.PlayOut(play);
		// With only 2 tickets the retry is refused with a warning, and the count is unchanged.
		PlayerPrefs.SetInt("Ticket", 2);
		play.Do("click GameOverContinue");
		Assert.Contains("GameOverWarning: 입장권이 부족합니다...", play.Screen);
		Assert.Equal(2, play.Scene.GameDataMgr.GetNumberOfTicket());

		int nShown = InterstitialAd.nShown;
		Random.InitState(3);
		// The expected ad count assumes the game's draw after Random.InitState(3) matches
		// System.Random(3).Next(0, 2) == 0.
		bool bAd = new System.Random(3).Next(0, 2) == 0;
		play.Do("click GameOverHome");
		Assert.Equal(nShown + (bAd ? 1 : 0), InterstitialAd.nShown);
		Assert.Contains("== LoadingCanvas ==", play.Screen);
		play.Wait(2.2f);
		Assert.Contains("== HomeCanvas ==", play.Screen);
		Assert.Contains("Ticket: 2/20", play.Screen);
	}

	[Fact]
	public void GoHomeDialogContinuesRestartsOrGoesHome()
	{
		using Play play = Round.AtHome(0, 0);
		Round.Start(play, 0, 0, WIN);
		play.Do("click GameGoHome");
		Assert.Contains("GoHomeMsg:", play.Screen);
		// The card is either a fitting board card or the top deck card. While GoHomeMsg is open
		// the touch is ignored, and after GoHomeContinue the same touch takes effect.
		int nCard = Round.Playable(play) >= 0 ? Round.Playable(play) : Round.Deck(play).Last();
		play.Do("touch " + nCard);
		Assert.NotEqual(nCard, Round.Hand(play));
		play.Do("click GoHomeContinue");
		Assert.DoesNotContain("GoHomeMsg:", play.Screen);
		play.Do("touch " + nCard);
		Assert.Equal(nCard, Round.Hand(play));

		play.Do("click GameGoHome");
		play.Do("click GoHomeRestart");
		// A restart costs 3 tickets (17 to 14) and the countdown starts over at "3".
		Assert.Equal(14, play.Scene.GameDataMgr.GetNumberOfTicket());
		Assert.Equal("3", play.Scene.GameCanvasMgr.StartCountText.text);
		play.Wait(4.1f);

		PlayerPrefs.SetInt("Ticket", 2);
		play.Do("click GameGoHome");
		play.Do("click GoHomeRestart");
		Assert.Contains("RestartWarning: 입장권이 부족합니다...", play.Screen);
		// The warning is gone after 2.5 s and no ticket was taken.
		play.Wait(2.5f);
		Assert.DoesNotContain("RestartWarning:", play.Screen);
		Assert.Equal(2, play.Scene.GameDataMgr.GetNumberOfTicket());
		play.Do("click GoHomeHome");
		Assert.Contains("== LoadingCanvas ==", play.Screen);
		play.Wait(2.2f);
		Assert.Contains("== HomeCanvas ==", play.Screen);
	}
}
