/*
 * Buys store goods through the confirm dialog and checks each price and grant, the ticket timer,
 * the error sound, the low-coin warning, billing for the coin pack, and input blocking while a
 * dialog is open. Buy clicks a good and confirms it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTest
{
	static void Buy(Play play, int nGoods)
	{
		play.Do("click Buy" + nGoods);
		play.Do("click BuyOK");
	}

	[Fact]
	public void EachGoodSpendsCoinsAndGrants()
	{
		using Play play = Play.AtHome(() => { PlayerPrefs.SetInt("Coin", 700000); PlayerPrefs.SetInt("Ticket", 5); });
		play.Do("click GoStore");
		play.Do("click Buy3");
		// Good 3 costs 50,000 coins for 10 tickets plus 1 bonus ticket. Cancelling closes the
		// dialog and spends nothing.
		Assert.Contains("BuyTitle: 입장권 10장 구매 (보너스 +1장)", play.Screen);
		Assert.Contains("BuyInfo: 50,000코인으로 입장권을 구매하시겠습니까?", play.Screen);
		play.Do("click BuyCancel");
		Assert.DoesNotContain("BuyTitle:", play.Screen);
		Assert.Equal(700000, play.Scene.GameDataMgr.GetCoin());

		Buy(play, 1);
		Buy(play, 2);
		// Goods 1 and 2 take tickets from 5 to 12 while the ticket timer keeps running. Good 3
		// lifts them to 23, over the 20 shown as the cap, and the timer stops.
		Assert.Equal(12, play.Scene.GameDataMgr.GetNumberOfTicket());
		Assert.True(play.Scene.TimeCheckMgr.GetTicketCheckingState());
		Buy(play, 3);
		Assert.Equal(23, play.Scene.GameDataMgr.GetNumberOfTicket());
		Assert.False(play.Scene.TimeCheckMgr.GetTicketCheckingState());
		Assert.Contains("Ticket: 23/20", play.Screen);
		Buy(play, 4); Buy(play, 5); Buy(play, 6);
		// Goods 4 to 6 add 17 draws in total, and goods 7 to 9 add 17 undos on top of the starting
		// 5.
		Assert.Equal(17, play.Scene.GameDataMgr.GetNumberOfGacha());
		Assert.Contains("PiggyNew: NEW", play.Screen);
		Buy(play, 7); Buy(play, 8); Buy(play, 9);
		Assert.Equal(5 + 17, play.Scene.GameDataMgr.GetNumberOfUndo());
		Buy(play, 10);
		Assert.True(play.Scene.GameDataMgr.BWCardPackCollection());
		Assert.Equal("구매 완료", play.Scene.StoreCanvasMgr.arrCardPackBuyBtnText[0].text);
		// The prices are subtracted in buying order for goods 1 to 10, leaving 98,000 coins.
		int nCoin = 700000 - 5000 - 25000 - 50000 - 30000 - 150000 - 300000 - 2000 - 10000 - 20000 - 10000;
		Assert.Equal(nCoin, play.Scene.GameDataMgr.GetCoin());
		Assert.Contains("Coin: " + nCoin.ToString("N0"), play.Screen);

		// The black-and-white pack is already owned, so Buy10 only plays ButtonError.
		play.Do("click Buy10");
		Assert.Equal("ButtonError", play.LastSound);
		Assert.DoesNotContain("BuyTitle:", play.Screen);

		// Good 6 costs 300,000, more than the 98,000 left. A warning shows for under 1.2 s, the
		// coins are untouched and the dialog stays open.
		play.Do("click Buy6");
		play.Do("click BuyOK");
		Assert.Contains("BuyWarning: 코인이 부족합니다...", play.Screen);
		Assert.Equal(nCoin, play.Scene.GameDataMgr.GetCoin());
		play.Wait(1.2f);
		Assert.DoesNotContain("BuyWarning:", play.Screen);
		Assert.Contains("BuyTitle:", play.Screen);
	}

	[Fact]
	public void CoinPackGoesThroughBillingWhichDeclinesUnlessPaid()
	{
		using Play play = Play.AtHome();
		play.Do("click GoStore");
		Buy(play, 0);
		Assert.Equal(0, play.Scene.GameDataMgr.GetCoin());
		Assert.DoesNotContain("BuyTitle:", play.Screen);

		// Billing declines by default. TestPayNextPurchase lets exactly one purchase pass, adding
		// 100,000 coins, and the next one is declined again.
		StandardPurchasingModule.TestPayNextPurchase();
		Buy(play, 0);
		Assert.Equal(100000, play.Scene.GameDataMgr.GetCoin());
		Assert.Contains("Coin: 100,000", play.Screen);
		Buy(play, 0);
		Assert.Equal(100000, play.Scene.GameDataMgr.GetCoin());
	}

	[Fact]
	public void OpenPanelBlocksTheHudAndTheBackKey()
	{
		using Play play = Play.AtHome();
		play.Do("click GoStore");
		// While the buy dialog is open, HUD buttons play ButtonError and back shows no quit
		// prompt. Once the dialog is cancelled, back asks to quit.
		play.Do("click Buy1");
		play.Do("click GoHome");
		Assert.Equal("ButtonError", play.LastSound);
		play.Do("click GoPiggy");
		Assert.Equal("ButtonError", play.LastSound);
		Assert.Contains("== StoreCanvas ==", play.Screen);
		play.Do("back");
		Assert.DoesNotContain("GameQuitMsg:", play.Screen);
		play.Do("click BuyCancel");
		play.Do("back");
		Assert.Contains("GameQuitMsg:", play.Screen);
	}
}
