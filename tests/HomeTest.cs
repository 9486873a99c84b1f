/*
 * Checks the home screen through the Play harness: moving between dungeon maps by buttons and
 * swipes, choosing stages and card packs, the checks made before an adventure starts, the loading
 * screen and the tutorial. Dungeon and stage positions are seeded with PlayerPrefs. They are read
 * back from each map's stage label and current-stage marker, both addressed by zero-based index.
 */
using UnityEngine;
using Xunit;

public class HomeTest
{
	/// <summary>
	/// Dungeon and stage indexes are zero-based while labels count from one, so dungeon 2, stage 3
	/// reads as 3-4.
	/// </summary>
	static string StageText(Play play, int nDungeonIdx) => play.Scene.HomeCanvasMgr.arrDungeonMapObjMgr[nDungeonIdx].StageInfoText.text;
	static bool StageIcon(Play play, int nDungeonIdx, int nStageIdx) => play.Scene.HomeCanvasMgr.arrDungeonMapObjMgr[nDungeonIdx].arrBtnCurIconObj[nStageIdx].activeSelf;

	/// <summary>
	/// LastDungeon 2 and LastStage 3 put the player on the map labelled 3-4.
	/// </summary>
	static Play AtDungeon3Stage4()
	{
		return Play.AtHome(() =>
		{
			PlayerPrefs.SetInt("LastDungeon", 2);
			PlayerPrefs.SetInt("LastStage", 3);
		});
	}

	[Fact]
	public void DungeonMapMovesByButtonsAndSwipe()
	{
		using Play play = AtDungeon3Stage4();
		Assert.Equal("3-4 스테이지", StageText(play, 2));
		Assert.True(StageIcon(play, 2, 3));

		// NextMap moves to dungeon index 3, marks its first stage and clears the marker on the old
		// map.
		play.Do("click NextMap");
		Assert.Equal("4-1 스테이지", StageText(play, 3));
		Assert.True(StageIcon(play, 3, 0));
		Assert.False(StageIcon(play, 2, 3));

		// Two steps back reach a dungeon already cleared, which marks its last stage: index 9,
		// labelled 2-10.
		play.Do("click PreviousMap");
		play.Do("click PreviousMap");
		Assert.Equal("2-10 스테이지", StageText(play, 1));
		Assert.True(StageIcon(play, 1, 9));

		// A drag of -500 moves one map forward, from index 1 to 2, where the player's own stage is
		// marked again.
		play.Do("drag DungeonMaps -500");
		Assert.Equal(2, Peek.Field<int>(play.Scene.HomeCanvasMgr, "nCurDungeonIdx"));
		Assert.True(StageIcon(play, 2, 3));

		play.Do("click NextMap");
		play.Do("click NextMap");
		// MyMap returns to the player's own map from two maps ahead, and the marker on the map it
		// leaves goes off.
		play.Do("click MyMap");
		Assert.Equal(2, Peek.Field<int>(play.Scene.HomeCanvasMgr, "nCurDungeonIdx"));
		Assert.True(StageIcon(play, 2, 3));
		Assert.False(StageIcon(play, 4, 0));
	}

	[Fact]
	public void StageButtonMarksThatStage()
	{
		using Play play = AtDungeon3Stage4();
		play.Do("click Map3Stage2");
		Assert.Equal("3-2 스테이지", StageText(play, 2));
		Assert.True(StageIcon(play, 2, 1));
		Assert.False(StageIcon(play, 2, 3));
	}

	[Fact]
	public void CardPackNotCollectedFallsBackToTheBasePack()
	{
		using Play play = Play.AtHome(() => PlayerPrefs.SetInt("BlackGiftReward", 1));
		Assert.Contains("나의 카드팩 : 2/5", play.Screen);
		// The first swipe lands on a pack not collected, so the chosen pack stays 0 and a warning
		// shows. The next swipe reaches collected pack 2 and the warning goes away.
		play.Do("drag CardPacks -110");
		Assert.Equal(0, play.Scene.GameDataMgr.GetLastCardPack());
		Assert.Contains("CardPackWarning:", play.Screen);

		play.Do("drag CardPacks -110");
		Assert.Equal(2, play.Scene.GameDataMgr.GetLastCardPack());
		Assert.DoesNotContain("CardPackWarning:", play.Screen);
	}

	[Fact]
	public void StartAdventureChecksLocksAndTicketsThenSpendsThree()
	{
		using Play play = AtDungeon3Stage4();
		// Map index 3 lies past LastDungeon 2, so it is locked. Stage 5 lies past the player's
		// stage 4, so it is locked too. Neither refusal spends a ticket.
		play.Do("click NextMap");
		play.Do("click StartAdventure");
		Assert.Contains("Warning: 오픈되지 않은 맵을 선택한 상태입니다.", play.Screen);
		play.Do("click Map3Stage5");
		play.Do("click StartAdventure");
		Assert.Contains("Warning: 오픈되지 않은 스테이지를 선택한 상태입니다.", play.Screen);
		Assert.Equal(20, play.Scene.GameDataMgr.GetNumberOfTicket());

		// Two tickets are fewer than the three a start costs, so the start is refused and the
		// count stays at 2.
		PlayerPrefs.SetInt("Ticket", 2);
		play.Do("click Map3Stage3");
		play.Do("click StartAdventure");
		Assert.Contains("Warning: 입장권이 부족합니다.", play.Screen);
		Assert.Equal(2, play.Scene.GameDataMgr.GetNumberOfTicket());

		PlayerPrefs.SetInt("Ticket", 20);
		// A start spends three of 20, shows the round's mission and starts the refill countdown in
		// minutes and seconds.
		play.Do("click StartAdventure");
		Assert.Equal(17, play.Scene.GameDataMgr.GetNumberOfTicket());
		string strScreen = play.Screen;
		Assert.Contains("== GameCanvas ==", strScreen);
		Assert.Contains("MissionTitle: 3-3 스테이지 미션", strScreen);
		Assert.Equal("17/20", play.Scene.CommonCanvasMgr.TicketText.text);
		Assert.True(play.Scene.TimeCheckMgr.GetTicketCheckingState());
		play.Wait(0.5f);
		Assert.Matches("^1분\\d+초$", play.Scene.CommonCanvasMgr.TicketRemainTimeText.text);
	}

	[Fact]
	public void LoadingScreenShowsATipThenHomeRefreshed()
	{
		using Play play = Play.AtHome(() => PlayerPrefs.SetInt("Coin", 10000));
		play.Do("click GoStore");
		// Buying and then going home passes through the loading screen. It shows one of the listed
		// tips for about two seconds before the home screen comes back.
		play.Do("click Buy10");
		play.Do("click BuyOK");
		play.Do("click GoHome");
		string strScreen = play.Screen;
		Assert.Contains("== LoadingCanvas ==", strScreen);
		Assert.DoesNotContain("== HomeCanvas ==", strScreen);
		Assert.Contains(play.Scene.LoadingCanvasMgr.TipTitleText.text, new[] { "상점 이용하기", "피기 도감 이용하기", "모험 하기", "입장권", "피기 뽑기권", "되돌리기 아이템",
			"조커 카드 아이템", "덱 카드 추가 아이템", "덱 카드 확인 아이템", "카드 삭제 아이템", "카드 섞기 아이템", "다시하기 아이템" });
		play.Wait(2.2f);
		strScreen = play.Screen;
		Assert.DoesNotContain("== LoadingCanvas ==", strScreen);
		Assert.Contains("== HomeCanvas ==", strScreen);
		Assert.Contains("나의 카드팩 : 2/5", strScreen);
	}

	[Fact]
	public void TutorialGuidesThroughThePracticeRoundToTheReward()
	{
		using Play play = new Play();
		play.Do("click SignInWithGuest");
		play.Do("click StartGame");
		play.Do("click TutorialNext");
		play.Do("click TutorialYes");
		for (int i = 0; i < 2; i++) play.Do("click TutorialNext");
		Assert.True(play.Scene.TutorialCanvasMgr.arrHUDGuideObj[0].activeSelf);
		for (int i = 0; i < 3; i++) play.Do("click TutorialNext");
		play.Do("click TutorialAdventure");
		play.Wait(5.6f);
		Assert.Contains("GuideText: 이제 모험이 시작되었어!", play.Screen);
		for (int i = 0; i < 11; i++) play.Do("click TutorialNext");

		// Cards are touched by index in the order the guide asks. Each 1.3 s wait lets a move
		// finish before the next guide text is checked.
		play.Do("touch 7");
		Assert.Equal(CardState.Deck, play.Scene.arrCard[7].GetCardState());
		play.Do("touch 9");
		play.Wait(1.3f);
		Assert.Contains("GuideText: 잘 했어!!!", play.Screen);
		for (int i = 0; i < 3; i++) play.Do("click TutorialNext");
		play.Do("touch 1");
		play.Wait(1.3f);
		for (int i = 0; i < 4; i++) play.Do("click TutorialNext");
		play.Do("touch 0");
		play.Do("touch 12");
		play.Wait(1.3f);
		Assert.Contains("GuideText: 잘 하는데~ 멋진 콤보였어.", play.Screen);
		for (int i = 0; i < 4; i++) play.Do("click TutorialNext");
		foreach (int nCard in new[] { 7, 6, 5, 4 }) play.Do("touch " + nCard);
		play.Wait(1.3f);
		Assert.Contains("GuideText: 멋지게 게임을 마무리 했군!!!", play.Screen);

		// After the last guide lines and the loading screen, the reward gives one gacha draw,
		// flags the piggy book as new and clears the tutorial flag.
		for (int i = 0; i < 7; i++) play.Do("click TutorialNext");
		Assert.Contains("== LoadingCanvas ==", play.Screen);
		play.Wait(2.2f);
		Assert.Contains("== HomeCanvas ==", play.Screen);
		Assert.Contains("PiggyNew: NEW", play.Screen);
		Assert.Equal(1, play.Scene.GameDataMgr.GetNumberOfGacha());
		Assert.False(play.Scene.GameDataMgr.IsTutorialTargetPlayer());
	}

	[Fact]
	public void TutorialSkipEndsTheTutorial()
	{
		using Play play = new Play();
		play.Do("click SignInWithGuest");
		play.Do("click StartGame");
		play.Do("click TutorialNext");
		// Declining shows one more line and then closes the tutorial. Back then opens the quit
		// dialog, as on the ordinary home screen.
		play.Do("click TutorialNo");
		Assert.Contains("GuideText: 좋아! 멋진 자신감이군...", play.Screen);
		play.Do("click TutorialNext");
		Assert.DoesNotContain("== TutorialCanvas ==", play.Screen);
		Assert.False(play.Scene.GameDataMgr.IsTutorialTargetPlayer());
		play.Do("back");
		Assert.Contains("GameQuitMsg:", play.Screen);
	}

	[Fact]
	public void HomeAfterTheLastDungeonShowsItsLastStage()
	{
		using Play play = Play.AtHome(() => PlayerPrefs.SetInt("LastDungeon", 10));
		Assert.Equal("10-10 스테이지", StageText(play, 9));
		Assert.Contains("나의 카드팩 : 1/5", play.Screen);
	}
}
