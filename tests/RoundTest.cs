/*
 * Checks the rules of a round: the countdown and deal, the board layouts of ten dungeons, score
 * and coins per board play, wrong touches, deck draws, combo timing and missions. Private reads
 * int fields of TripeaksGameMgr by reflection. AssertComboScores plays until a two-combo, checking
 * every board play along the way.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTest
{
	const int WIN = 1, LOSE = 4;

	static int Private(Play play, string strName) => Peek.Field<int>(play.Scene.TripeaksGameMgr, strName);

	[Fact]
	public void DealCountsDownThenLaysEachLayout()
	{
		using Play play = Round.AtHome(0, 0);
		play.Do("click StartAdventure");
		Assert.Equal("3", play.Scene.GameCanvasMgr.StartCountText.text);
		// "Start" appears after 3.1 s. By 4.3 s the deal is done, with 33 deck cards and a hand
		// card in the Current state.
		play.Wait(3.1f);
		Assert.Equal("Start", play.Scene.GameCanvasMgr.StartCountText.text);
		play.Wait(1.2f);
		Assert.Equal("남은 덱 카드 수 : 33장", play.Scene.GameCanvasMgr.RemainDeckCardText.text);
		Assert.Equal(CardState.Current, play.Scene.arrCard[Round.Hand(play)].GetCardState());

		// These are the expected board card counts for dungeons 0 to 9. For d > 0 the layout is
		// dealt directly and given 0.8 s to settle.
		int[] arrBoardCard = { 18, 24, 26, 27, 29, 30, 30, 30, 31, 30 };
		for (int d = 0; d < 10; d++)
		{
			if (d > 0)
			{
				play.Scene.TripeaksGameMgr.StartGame(d, 0, 0);
				play.Scene.TripeaksGameMgr.LocateCardForStart();
				play.Wait(0.8f);
			}
			CardManager[] arrBoard = play.Scene.arrCard.Where(c => c.GetCardState() == CardState.Board).ToArray();
			Assert.Equal(arrBoardCard[d], arrBoard.Length);
			Assert.Equal(arrBoardCard[d], Round.Board(play).Count);
			foreach (CardManager Card in arrBoard)
			{
				// A board card is open exactly when nothing covers it, and every cover is still on
				// the board and sits higher in y.
				int nCovers = Card.GetNumberOfCoveredCard();
				Assert.Equal(nCovers == 0, Card.IsCardOpen());
				for (int i = 0; i < nCovers; i++)
				{
					CardManager Cover = play.Scene.arrCard[Card.GetAtCoveredCardIndex(i)];
					Assert.Equal(CardState.Board, Cover.GetCardState());
					Assert.True(Cover.GetCardPosition().y > Card.GetCardPosition().y);
				}
			}
		}
	}

	[Fact]
	public void BoardPlayScoresCombosAndOpensCoveredCards()
	{
		using Play play = Round.AtHome(0, 0);
		Round.Start(play, 0, 0, WIN);
		AssertComboScores(play, 100, 200);
		foreach (int nCard in Round.Board(play))
		{
			CardManager Card = play.Scene.arrCard[nCard];
			// After play, a card is open exactly when none of its covering cards remain in
			// BoardCardIdxList.
			bool bUncovered = Enumerable.Range(0, Card.GetNumberOfCoveredCard()).All(i => !Round.Board(play).Contains(Card.GetAtCoveredCardIndex(i)));
			Assert.Equal(bUncovered, Card.IsCardOpen());
		}

		// Relaunching on the same data with JustPiggy and PiratePiggy owned changes the base score
		// to 120 and the combo step to 210.
		play.Launch(() => { PlayerPrefs.SetInt("JustPiggy", 1); PlayerPrefs.SetInt("PiratePiggy", 1); PlayerPrefs.SetInt("LoginType", 1); });
		play.Do("click StartGame");
		Round.Start(play, 0, 0, WIN);
		AssertComboScores(play, 120, 210);
	}

	/// <summary>Plays until a combo of two, checking each board play's score and coins.</summary>
	static void AssertComboScores(Play play, int nBase, int nComboStep)
	{
		while (Private(play, "nCombo") < 2)
		{
			int nCard = Round.Playable(play);
			if (nCard < 0)
			{
				// A deck draw is not a board play, so the loop skips the score checks for it.
				Round.Touch(play, Round.Deck(play).Last());
				continue;
			}
			int nScore = Private(play, "nScore"), nCoin = Private(play, "nCoin");
			Round.Touch(play, nCard);
			int nCombo = Private(play, "nCombo");
			Assert.Equal(nCard, Round.Hand(play));
			// Each play adds base + (combo - 1) × step, and coins rise by combo × 20 - 10. For
			// example, a second combo play adds 100 + 200 = 300 points and 30 coins.
			Assert.Equal(nScore + nBase + (nCombo - 1) * nComboStep, Private(play, "nScore"));
			Assert.Equal(nCoin + nCombo * 20 - 10, Private(play, "nCoin"));
			Assert.Equal(Private(play, "nScore").ToString("N0") + " 점", play.Scene.GameCanvasMgr.ScoreText.text);
		}
		Assert.Contains("2 콤보", play.Screen);
	}

	[Fact]
	public void WrongCardShakesAndFailsTheNoWrongTouchMission()
	{
		using Play play = Round.AtHome(0, 9);
		Round.Start(play, 0, 9, WIN);
		Assert.Equal("★ 한번도 실수하지 않고 클리어하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
		Assert.Equal("★ 60초 안에 보드 클리어하기", play.Scene.GameCanvasMgr.arrMissionText[2].text);
		int nCard = Round.Playable(play);
		Round.Touch(play, nCard);
		int nWrong = Round.Unplayable(play);
		play.Scene.arrCard[nWrong].gameObject.SendMessage("OnMouseDown");
		// A wrong touch turns the card to y 355.5, resets the combo to 0 and leaves the card on
		// the board. It also fails the no-mistake mission, and the card turns back to 0 by 0.3 s.
		Assert.Equal(355.5f, play.Scene.arrCard[nWrong].transform.rotation.eulerAngles.y);
		Assert.Equal(0, Private(play, "nCombo"));
		Assert.Equal(CardState.Board, play.Scene.arrCard[nWrong].GetCardState());
		Assert.Equal("☆ 한번도 실수하지 않고 클리어하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
		Assert.False(Peek.Field<bool>(play.Scene.TripeaksGameMgr, "bMissionCondition"));
		play.Wait(0.3f);
		Assert.Equal(0f, play.Scene.arrCard[nWrong].transform.rotation.eulerAngles.y);
	}

	[Fact]
	public void DeckDrawTakesOnlyTheTopCardAndMarksMissedCards()
	{
		using Play play = Round.AtHome(1, 4);
		Round.Start(play, 1, 4, WIN);
		Assert.Equal("★ 덱 카드 7장 이상 남기기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
		// Deck[0] is the bottom card; touching it leaves it in the deck, and only the last entry
		// can be drawn.
		int nUnder = Round.Deck(play)[0];
		Round.Touch(play, nUnder);
		Assert.Equal(CardState.Deck, play.Scene.arrCard[nUnder].GetCardState());

		int nMissed = Round.Playable(play);
		Assert.True(nMissed >= 0);
		int nTop = Round.Deck(play).Last();
		play.Scene.arrCard[nTop].gameObject.SendMessage("OnMouseDown");
		// Drawing while a fitting board card is open enlarges that card to mark it as missed. The
		// deck then reads 26.
		Assert.True(play.Scene.arrCard[nMissed].transform.localScale.x > 1f);
		Assert.Equal(nTop, Round.Hand(play));
		Assert.Equal("남은 덱 카드 수 : 26장", play.Scene.GameCanvasMgr.RemainDeckCardText.text);

		while (Round.Deck(play).Count >= 7) Round.Touch(play, Round.Deck(play).Last());
		Assert.Equal("☆ 덱 카드 7장 이상 남기기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
		while (Round.Deck(play).Count > 0) Round.Touch(play, Round.Deck(play).Last());
		// With the deck empty and nothing fitting, game over is already showing, and the title
		// reads as a failure.
		if (Round.Playable(play) < 0) Assert.True(play.Scene.GameCanvasMgr.GameOverMsgObj.activeSelf);
		Round.PlayOut(play);
		Assert.Equal("스테이지 클리어 실패...", play.Scene.GameCanvasMgr.GameOverTitleText.text);
	}

	[Fact]
	public void ComboWindowClosesAfterItsTime()
	{
		using Play play = Round.AtHome(0, 0);
		Round.Start(play, 0, 0, WIN);
		while (Round.Playable(play) < 0) Round.Touch(play, Round.Deck(play).Last());
		Round.Touch(play, Round.Playable(play));
		// The combo is still 1 at 0.9 s and back to 0 by 1.4 s. With PunkPiggy it lasts past 1.5 s
		// and ends by 1.9 s.
		Assert.Equal(1, Private(play, "nCombo"));
		play.Wait(0.9f);
		Assert.Equal(1, Private(play, "nCombo"));
		play.Wait(0.5f);
		Assert.Equal(0, Private(play, "nCombo"));

		play.Launch(() => { PlayerPrefs.SetInt("PunkPiggy", 1); PlayerPrefs.SetInt("LoginType", 1); });
		play.Do("click StartGame");
		Round.Start(play, 0, 0, WIN);
		while (Round.Playable(play) < 0) Round.Touch(play, Round.Deck(play).Last());
		Round.Touch(play, Round.Playable(play));
		play.Wait(1.5f);
		Assert.Equal(1, Private(play, "nCombo"));
		play.Wait(0.4f);
		Assert.Equal(0, Private(play, "nCombo"));
	}

	[Fact]
	public void ComboMissionTurnsCompleteAsPlayed()
	{
		using Play play = Round.AtHome(0, 4);
		Round.Start(play, 0, 4, WIN);
		Assert.Equal("1-5 스테이지 미션", play.Scene.GameCanvasMgr.MissionTitleText.text);
		// Stage 1-5 has a single mission line. Seed WIN reaches a best combo of at least 3, which
		// fills its star.
		Assert.Equal("☆ 3콤보 이상 성공하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
		Assert.Equal(string.Empty, play.Scene.GameCanvasMgr.arrMissionText[2].text);
		Round.PlayOut(play);
		Assert.True(Private(play, "nBestCombo") >= 3);
		Assert.Equal("★ 3콤보 이상 성공하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
	}
}
