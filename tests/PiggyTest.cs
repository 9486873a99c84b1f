/*
 * Drives the piggy book through Host commands: browsing each piggy's info page, the gacha draw,
 * the summary tabs, and the timed and card-pack gifts. InBook passes Before into Play.AtHome, so
 * owned piggies are set in PlayerPrefs before the scene is built, and then it opens the book.
 * arrPiggyKey holds the 18 keys that mark a piggy as a friend, and Info reads one text slot of the
 * info panel.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class PiggyTest
{
	static Play InBook(Action Before = null)
	{
		Play play = Play.AtHome(Before);
		play.Do("click GoPiggy");
		return play;
	}

	static readonly string[] arrPiggyKey = { "JustPiggy", "PinkPiggy", "SpotPiggy", "BlackPiggy", "GentlePiggy", "ShyPiggy", "SamoaPiggy", "FlowerPiggy", "PunkPiggy",
	                                         "PiratePiggy", "NerdPiggy", "ProfPiggy", "ElitPiggy", "PartyPiggy", "CrossPiggy", "BullPiggy", "HulkPiggy", "GoldPiggy" };

	/// <summary>
	/// As these tests use them, slot 0 is the name, 1 the type, 2 the friend effect, 3 a
	/// description and 6 a quote or the "be friends first" line.
	/// </summary>
	static string Info(Play play, int i) => play.Scene.PiggyCanvasMgr.arrPiggyInfoText[i].text;

	[Fact]
	public void BrowseShowsEachPiggyAndTheStoryOnceFriends()
	{
		using Play play = InBook(() => PlayerPrefs.SetInt("PinkPiggy", 1));
		// Only PinkPiggy is owned, so the count reads 01 / 18 and the first page, which is not
		// owned, shows the locked line in slot 6.
		Assert.Contains("MyPiggy: 친구 피기 : 01 / 18", play.Screen);
		Assert.Equal("저스트 피기", Info(play, 0));
		Assert.Equal("피기 유형 : 기본형", Info(play, 1));
		Assert.Equal("친구 효과 : 기본 점수 증가", Info(play, 2));
		Assert.Equal("먼저 친구가 되세요...", Info(play, 6));
		play.Do("click NextPiggy");
		Assert.Equal("핑크 피기", Info(play, 0));
		Assert.Equal("셀카 찍는 것과 SNS를 좋아해요.", Info(play, 3));
		Assert.Equal("\"핑크는 진리에요!!!\"", Info(play, 6));
		// From the second page, a drag of -600 moves two pages forward to a piggy that is not
		// owned, which is why its slot 3 is empty. PreviousPiggy then steps back one page.
		play.Do("drag Piggies -600");
		Assert.Equal("블랙 피기", Info(play, 0));
		Assert.Equal(string.Empty, Info(play, 3));
		play.Do("click PreviousPiggy");
		Assert.Equal("땡땡 피기", Info(play, 0));
		Assert.Equal("피기 유형 : 아이템형", Info(play, 1));
	}

	[Fact]
	public void GachaMakesANewFriendOrPaysForADuplicate()
	{
		using (Play play = InBook())
		{
			// With no draws left, Gacha only plays ButtonError and the panel stays closed.
			play.Do("click Gacha");
			Assert.Equal("ButtonError", play.LastSound);
			Assert.False(play.Scene.PiggyCanvasMgr.GachaPanelObj.activeSelf);

			PlayerPrefs.SetInt("Gacha", 1);
			play.Do("click Gacha");
			// The draw is spent at once: the count and its label both read 0 before any animation
			// time passes.
			Assert.Equal(0, play.Scene.GameDataMgr.GetNumberOfGacha());
			Assert.Equal("0", play.Scene.PiggyCanvasMgr.NumOfGachaText.text);
			play.Wait(0.6f);
			// At 0.6 s the main BGM is silent. By 4.6 s in total, the result panel shows the new
			// friend.
			Assert.Equal(0f, play.Scene.SoundMgr.MainBGMSrcMgr.volume);
			play.Wait(4f);
			string strName = play.Scene.PiggyCanvasMgr.GachaPiggyNameText.text;
			// The drawn piggy is found by matching the shown name against GetPiggyName for indices
			// 0 to 17. First throws when nothing matches, which fails the test.
			int nPiggy = Enumerable.Range(0, 18).First(i => play.Scene.GameDataMgr.GetPiggyName(i) == strName);
			Assert.Equal("축하합니다!!! " + strName + "와 친구가 되셨어요~", play.Scene.PiggyCanvasMgr.GachaOverlapText.text);
			Assert.True(play.Scene.GameDataMgr.GetPiggyCollection(nPiggy));
			play.Do("click GachaOK");
			// GachaOK hides the effect image at once (zero scale, alpha 0). The BGM is back at 0.6
			// half a second later.
			Assert.True(play.Scene.PiggyCanvasMgr.GachaEffImage02.transform.localScale == Vector3.zero);
			Assert.Equal(0f, play.Scene.PiggyCanvasMgr.GachaEffImage02.color.a);
			play.Wait(0.5f);
			Assert.Equal(0.6f, play.Scene.SoundMgr.MainBGMSrcMgr.volume, 3);
			Assert.Equal(strName, Info(play, 0));
			Assert.Equal(Color.white.ToString(), play.Scene.PiggyCanvasMgr.arrPiggyObjMgr[nPiggy].GetComponentsInChildren<UnityEngine.UI.Image>()[1].color.ToString());
			Assert.Contains("MyPiggy: 친구 피기 : 01 / 18", play.Screen);
			PiggyType Type = play.Scene.GameDataMgr.GetPiggyTpye(nPiggy);
			// The summary tab expected to open follows the piggy's type: Gift opens StatusGift,
			// Base opens BasePiggy, and anything else opens ItemPiggy.
			PanelIdx Tab = Type == PiggyType.Gift ? PanelIdx.StatusGift : Type == PiggyType.Base ? PanelIdx.BasePiggy : PanelIdx.ItemPiggy;
			Assert.True(play.Scene.SummaryPanelMgr.arrPanelTabObj[(int)Tab].activeSelf);
		}

		using (Play play = InBook(() =>
		{
			// All 18 piggies are owned here, so any draw is a duplicate and the text names a
			// compensation.
			for (int i = 0; i < 18; i++) PlayerPrefs.SetInt(arrPiggyKey[i], 1);
			PlayerPrefs.SetInt("Gacha", 1);
		}))
		{
			int nCoin = play.Scene.GameDataMgr.GetCoin(), nTicket = play.Scene.GameDataMgr.GetNumberOfTicket(), nUndo = play.Scene.GameDataMgr.GetNumberOfUndo();
			play.Do("click Gacha");
			play.Wait(4.5f);
			string strResult = play.Scene.PiggyCanvasMgr.GachaOverlapText.text;
			Assert.Contains("와 이미 친구시네요... 미안한 마음 담아 ", strResult);
			// Each compensation is checked against its own counter. Coins must match the amount
			// after "담아 " in N0 format, tickets the shown count, undo must rise by one, and
			// otherwise the draw is given back.
			if (strResult.EndsWith("코인을 드려요..."))
				Assert.Equal(strResult.Split("담아 ")[1].Replace("코인을 드려요...", ""), (play.Scene.GameDataMgr.GetCoin() - nCoin).ToString("N0"));
			else if (strResult.Contains("입장권"))
				Assert.Contains("입장권" + (play.Scene.GameDataMgr.GetNumberOfTicket() - nTicket) + "장", strResult);
			else if (strResult.Contains("되돌리기"))
				Assert.Equal(nUndo + 1, play.Scene.GameDataMgr.GetNumberOfUndo());
			else
				Assert.Equal(1, play.Scene.GameDataMgr.GetNumberOfGacha());
			play.Do("click GachaOK");
			// A duplicate leaves the friend count at 18 / 18.
			Assert.Contains("MyPiggy: 친구 피기 : 18 / 18", play.Screen);
		}
	}

	[Fact]
	public void SummaryTabsSwitchAndLightCollectedBonuses()
	{
		using Play play = InBook(() => { PlayerPrefs.SetInt("JustPiggy", 1); PlayerPrefs.SetInt("SpotPiggy", 1); });
		PiggySummaryPanelManager Summary = play.Scene.SummaryPanelMgr;
		// Only the clicked tab's panel is active. Button i uses sprite PanelBtn_0(2i), or
		// PanelBtn_0(2i+1) when selected; with tab 1 selected that gives PanelBtn_00, PanelBtn_03
		// and PanelBtn_04.
		for (int nTab = 0; nTab < 3; nTab++)
		{
			play.Do("click Tab" + nTab);
			for (int i = 0; i < 3; i++)
			{
				Assert.Equal(i == nTab, Summary.arrPanelTabObj[i].activeSelf);
				Assert.Equal("PanelBtn_0" + (i * 2 + (i == nTab ? 1 : 0)), Summary.arrPanelBtnImage[i].sprite.name);
			}
		}
		// With JustPiggy and SpotPiggy owned, StageScoreUp and Joker are lit white, while
		// ExtendedCombo stays black and Restart stays disabled.
		Assert.Equal(Color.white.ToString(), Summary.arrBasePiggyImage[(int)PiggyBaseIdx.StageScoreUp].color.ToString());
		Assert.Equal(Color.black.ToString(), Summary.arrBasePiggyImage[(int)PiggyBaseIdx.ExtendedCombo].color.ToString());
		Assert.Equal(Color.white.ToString(), Summary.arrItemPiggyImage[(int)PiggyItemIdxRevise.Joker].color.ToString());
		Assert.False(Summary.arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Joker].activeSelf);
		Assert.True(Summary.arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Restart].activeSelf);
	}

	[Fact]
	public void TimedGiftsCountDownThenAreClaimed()
	{
		using Play play = InBook(() =>
		{
			PlayerPrefs.SetInt("CrossPiggy", 1);
			PlayerPrefs.SetInt("BullPiggy", 1);
			PlayerPrefs.SetInt("HulkPiggy", 1);
			// The ticket gift target is 90 minutes ahead. Over the 3-hour ticket interval checked
			// below, that gives 90 / 180 = 0.5 fill, and the label reads 1시간29분 or 1시간30분
			// depending on the seconds already elapsed.
			PlayerPrefs.SetString("TicketGiftTgtDT", DateTime.Now.AddMinutes(90).ToBinary().ToString());
		});
		play.Do("click Tab0");
		play.Wait(0.2f);
		PiggySummaryPanelManager Summary = play.Scene.SummaryPanelMgr;
		Assert.Matches("^1시간(29|30)분$", Summary.arrPiggyGiftButton[0].GetComponentInChildren<UnityEngine.UI.Text>().text);
		Assert.Equal(0.5f, Summary.arrPiggyGiftBtnCoolTimeImage[0].fillAmount, 2);
		Assert.False(Summary.arrPiggyGiftButton[0].enabled);
		Assert.Contains("GachaGiftReady: NEW", play.Screen);
		Assert.Contains("UndoGiftReady: NEW", play.Screen);
		Assert.Contains("PiggyNew: NEW", play.Screen);

		// Claiming moves gacha from 0 to 1 and undo from 5 to 6, and sets new targets about 12 h
		// and 3 h ahead. The InRange lower bounds allow for time spent during the test.
		play.Do("click GachaGift");
		play.Do("click UndoGift");
		Assert.Equal(1, play.Scene.GameDataMgr.GetNumberOfGacha());
		Assert.Equal("1", play.Scene.PiggyCanvasMgr.NumOfGachaText.text);
		Assert.Equal(6, play.Scene.GameDataMgr.GetNumberOfUndo());
		Assert.DoesNotContain("GachaGiftReady:", play.Screen);
		Assert.False(Summary.arrPiggyGiftButton[1].enabled);
		Assert.InRange((play.Scene.GameDataMgr.GetGachaGiftTargetDateTime() - DateTime.Now).TotalHours, 11.9, 12);
		Assert.InRange((play.Scene.GameDataMgr.GetUndoGiftTargetDateTime() - DateTime.Now).TotalHours, 2.9, 3);

		// Clearing the target and calling ResetTicketGiftTargetDateTime makes the ticket gift
		// ready. Claiming it raises tickets from 10 to 11.
		PlayerPrefs.SetString("TicketGiftTgtDT", "None");
		PlayerPrefs.SetInt("Ticket", 10);
		play.Scene.TimeCheckMgr.ResetTicketGiftTargetDateTime();
		play.Wait(0.2f);
		Assert.Contains("TicketGiftReady: NEW", play.Screen);
		play.Do("click TicketGift");
		Assert.Equal(11, play.Scene.GameDataMgr.GetNumberOfTicket());
		Assert.InRange((play.Scene.GameDataMgr.GetTicketGiftTargetDateTime() - DateTime.Now).TotalHours, 2.9, 3);
	}

	[Fact]
	public void CardPackGiftIsClaimedOnceAndCountsAtHome()
	{
		using Play play = InBook(() => PlayerPrefs.SetInt("PinkPiggy", 1));
		play.Do("click Tab0");
		// Only the owned Pink pack's button is enabled. Claiming it switches its label to "지급 완료"
		// and disables it.
		Assert.Contains("PinkCardPackGiftLabel: 선물 받기", play.Screen);
		Assert.Contains("[PinkCardPackGift]", play.Screen);
		Assert.Contains("[BlackCardPackGift (off)]", play.Screen);
		play.Do("click PinkCardPackGift");
		Assert.Contains("PinkCardPackGiftLabel: 지급 완료", play.Screen);
		Assert.Contains("[PinkCardPackGift (off)]", play.Screen);
		play.Do("click GoHome");
		play.Wait(2.2f);
		// Back home the pack count reads 2/5. A drag of -110 selects pack index 1 without a
		// warning.
		Assert.Contains("나의 카드팩 : 2/5", play.Screen);
		play.Do("drag CardPacks -110");
		Assert.Equal(1, play.Scene.GameDataMgr.GetLastCardPack());
		Assert.DoesNotContain("CardPackWarning:", play.Screen);
	}
}
