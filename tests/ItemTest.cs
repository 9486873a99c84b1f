/*
 * Checks the seven in-round items: joker, add deck card, show deck card, undo, delete, mix and
 * restart. Rounds are set up and started through Round, with the item piggies owned or not. Cards
 * are found and touched by index through Round. Effects are read from the board and deck lists,
 * card states, button enabled flags, and the private nScore through Peek.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ItemTest
{
	const int WIN = 1;

	/// <summary>
	/// Owning these six piggies unlocks the items. Without them, only the joker, button 3, can be
	/// pressed.
	/// </summary>
	static Play WithItemPiggies()
	{
		return Round.AtHome(4, 9, () =>
		{
			foreach (string strPiggy in new[] { "SpotPiggy", "GentlePiggy", "ShyPiggy", "SamoaPiggy", "PartyPiggy", "GoldPiggy" })
				PlayerPrefs.SetInt(strPiggy, 1);
		});
	}


	[Fact]
	public void ItemsAreLockedWithoutTheirPiggyAndJokerTakesAnyCard()
	{
		// Without the piggies, buttons 0 to 2 and 4 to 6 are disabled under their cover objects. A
		// click on a disabled button comes back as does not answer.
		using (Play play = Round.AtHome(4, 9))
		{
			Round.Start(play, 4, 9, WIN);
			foreach (int i in new[] { 0, 1, 2, 4, 5, 6 })
			{
				Assert.False(play.Scene.GameCanvasMgr.arrItemButton[i].enabled);
				Assert.True(play.Scene.GameCanvasMgr.arrItemBtnDisableObj[i].activeSelf);
			}
			Assert.True(play.Scene.GameCanvasMgr.arrItemButton[3].enabled);
			Assert.Contains("does not answer", play.Do("click ItemJoker"));
		}

		using (Play play = WithItemPiggies())
		{
			Round.Start(play, 4, 9, WIN);
			// The mission line shows a filled star until an item is used, then an empty one.
			Assert.Equal("★ 모든 아이템 사용하지 않고 클리어하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
			int nHand = Round.Hand(play);
			play.Do("click ItemJoker");
			// A back press held through several frames while the joker runs is refused once.
			var arrPlayed = play.Scene.SoundMgr.GameEffScrMgr.arrPlayedClip;
			int nPlayed = arrPlayed.Count;
			play.Do("back");
			Assert.Equal(new[] { "ButtonError" }, arrPlayed.Skip(nPlayed).Select(c => c.name));
			play.Wait(0.5f);
			// After half a second the joker holds the hand slot. Any card can then be played on
			// it, after which the hand is that card and the joker can't be used again in the
			// round.
			Assert.True(play.Scene.arrCard[nHand].IsJokerCard());
			Assert.Equal("☆ 모든 아이템 사용하지 않고 클리어하기", play.Scene.GameCanvasMgr.arrMissionText[1].text);
			int nCard = Round.Unplayable(play);
			Round.Touch(play, nCard);
			Assert.Equal(nCard, Round.Hand(play));
			Assert.False(play.Scene.arrCard[nHand].IsJokerCard());
			Assert.Contains("does not answer", play.Do("click ItemJoker"));
		}
	}

	[Fact]
	public void AddDeckShowDeckAndUndo()
	{
		using Play play = WithItemPiggies();
		Round.Start(play, 4, 9, WIN);
		// An early add-deck press only warns and leaves the button enabled. Undo with no move
		// warns too, and the 2.5 s wait lets the warnings clear.
		play.Do("click ItemAddDeckCard");
		Assert.Contains("ItemWarning0:", play.Screen);
		Assert.True(play.Scene.GameCanvasMgr.arrItemButton[1].enabled);
		play.Do("click ItemUndo");
		Assert.Contains("ItemWarning2: 되돌리기 할 게 없어요...", play.Screen);
		play.Wait(2.5f);

		while (Round.Playable(play) < 0) Round.Touch(play, Round.Deck(play).Last());
		int nScore = Peek.Field<int>(play.Scene.TripeaksGameMgr, "nScore");
		int nCard = Round.Playable(play);
		Round.Touch(play, nCard);
		// Undo puts the card back on the board, restores the score and uses one undo, leaving 4.
		play.Do("click ItemUndo");
		Assert.Contains(nCard, Round.Board(play));
		Assert.Equal(CardState.Board, play.Scene.arrCard[nCard].GetCardState());
		Assert.Equal(nScore, Peek.Field<int>(play.Scene.TripeaksGameMgr, "nScore"));
		Assert.Equal(4, play.Scene.GameDataMgr.GetNumberOfUndo());
		Assert.Equal("4", play.Scene.GameCanvasMgr.UndoText.text);

		int nDeck = Round.Deck(play).Count;
		// Undoing a draw returns the card to the deck and restores the count label.
		Round.Touch(play, Round.Deck(play).Last());
		play.Do("click ItemUndo");
		Assert.Equal(nDeck, Round.Deck(play).Count);
		Assert.Equal("남은 덱 카드 수 : " + nDeck + "장", play.Scene.GameCanvasMgr.RemainDeckCardText.text);

		for (int i = 0; i < 3; i++) Round.Touch(play, Round.Deck(play).Last());
		nDeck = Round.Deck(play).Count;
		// After three more draws, the add-deck item puts three cards on the deck and disables
		// itself.
		play.Do("click ItemAddDeckCard");
		Assert.Equal(nDeck + 3, Round.Deck(play).Count);
		Assert.False(play.Scene.GameCanvasMgr.arrItemButton[1].enabled);

		int nTop = Round.Deck(play).Last();
		// Show-deck opens the top deck card for about 2.3 s, then closes it and disables itself.
		play.Do("click ItemShowDeckCard");
		Assert.True(play.Scene.arrCard[nTop].IsCardOpen());
		play.Wait(2.3f);
		Assert.False(play.Scene.arrCard[nTop].IsCardOpen());
		Assert.False(play.Scene.GameCanvasMgr.arrItemButton[2].enabled);

		// With one undo left, using it brings the count to 0 and disables the button.
		PlayerPrefs.SetInt("Undo", 1);
		Round.Touch(play, Round.Deck(play).Last());
		play.Do("click ItemUndo");
		Assert.Equal(0, play.Scene.GameDataMgr.GetNumberOfUndo());
		Assert.Contains("does not answer", play.Do("click ItemUndo"));
	}

	[Fact]
	public void DeleteMixAndRestart()
	{
		using Play play = WithItemPiggies();
		Round.Start(play, 4, 9, WIN);
		List<int> arrDeal = Round.Board(play).ToList();
		int nHand = Round.Hand(play);

		// Delete takes the next touched card off the board even if it can't be played. It moves
		// the card to Current without changing the hand and scores 100.
		play.Do("click ItemDeleteCard");
		int nCard = Round.Unplayable(play);
		Round.Touch(play, nCard);
		Assert.DoesNotContain(nCard, Round.Board(play));
		Assert.Equal(CardState.Current, play.Scene.arrCard[nCard].GetCardState());
		Assert.Equal(nHand, Round.Hand(play));
		Assert.Equal(100, Peek.Field<int>(play.Scene.TripeaksGameMgr, "nScore"));

		// The delete mode ends with its card: a touch while the deck card is shown removes nothing.
		play.Do("click ItemShowDeckCard");
		nCard = Round.Board(play).First(n => play.Scene.arrCard[n].IsCardOpen());
		Round.Touch(play, nCard);
		Assert.Contains(nCard, Round.Board(play));
		play.Wait(2.3f);

		// Mix puts the same cards in a new order, then opens exactly those that no board card
		// covers. Every card it covers sits at a larger y than the card itself.
		List<int> arrBefore = Round.Board(play).ToList();
		play.Do("click ItemMixCard");
		play.Wait(1.5f);
		Assert.Equal(arrBefore.OrderBy(n => n), Round.Board(play).OrderBy(n => n));
		Assert.NotEqual(arrBefore, Round.Board(play));
		foreach (int nBoard in Round.Board(play))
		{
			CardManager Card = play.Scene.arrCard[nBoard];
			bool bUncovered = Enumerable.Range(0, Card.GetNumberOfCoveredCard()).All(i => !Round.Board(play).Contains(Card.GetAtCoveredCardIndex(i)));
			Assert.Equal(bUncovered, Card.IsCardOpen());
			for (int i = 0; i < Card.GetNumberOfCoveredCard(); i++)
				Assert.True(play.Scene.arrCard[Card.GetAtCoveredCardIndex(i)].GetCardPosition().y > Card.GetCardPosition().y);
		}

		// Restart brings back the first deal, the hand and a zero score, and then can't be used
		// again.
		play.Do("click ItemRestart");
		play.Wait(1.5f);
		Assert.Equal(arrDeal, Round.Board(play));
		Assert.Equal(nHand, Round.Hand(play));
		Assert.Equal(0, Peek.Field<int>(play.Scene.TripeaksGameMgr, "nScore"));
		Assert.False(play.Scene.GameCanvasMgr.arrItemButton[6].enabled);
	}
}
