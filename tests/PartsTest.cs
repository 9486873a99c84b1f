using UnityEngine;
using Xunit;

public class PartsTest
{
	[Fact]
	public void BackupTextPutsTheSavedKeysBack()
	{
		using Play play = new Play();
		DataParsingManager Parser = play.Scene.DataParsingMgr;
		PlayerPrefs.SetInt("Coin", 1234);
		PlayerPrefs.SetString("TicketGiftTgtDT", "5249215710000000000");
		string strText = Parser.GetPlayerInformation() + Parser.GetPiggyInformation() + Parser.GetPiggyEffectInformation() + Parser.GetDungeonInformation();
		Assert.Contains("Coin#1#1234#*", strText);

		PlayerPrefs.SetInt("Coin", 7);
		PlayerPrefs.SetString("TicketGiftTgtDT", "None");
		PlayerPrefs.SetInt("LastStage", 6);
		Parser.SetGameData(strText);

		Assert.Equal(1234, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("5249215710000000000", PlayerPrefs.GetString("TicketGiftTgtDT"));
		Assert.Equal(0, PlayerPrefs.GetInt("LastStage"));
	}
}
