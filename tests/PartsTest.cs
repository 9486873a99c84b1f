/*
 * Checks two things outside round play. The first is that the text built from the Get…Information
 * sections can be fed back to SetGameData to restore PlayerPrefs. The second is the card-destroy
 * effects: the particle burst, the effect images and the combo text. Each test builds its own Play
 * and steps time with Wait, reading state between steps.
 */
using UnityEngine;
using Xunit;

public class PartsTest
{
	[Fact]
	public void BackupTextPutsTheSavedKeysBack()
	{
		using Play play = new Play();
		DataParsingManager Parser = play.Scene.DataParsingMgr;
		// One int key and one string key are seeded so that the backup text has to carry both
		// kinds.
		PlayerPrefs.SetInt("Coin", 1234);
		PlayerPrefs.SetString("TicketGiftTgtDT", "5249215710000000000");
		// The four sections are joined into one text. An entry has the form key#1#value#*, as the
		// Coin check shows.
		string strText = Parser.GetPlayerInformation() + Parser.GetPiggyInformation() + Parser.GetPiggyEffectInformation() + Parser.GetDungeonInformation();
		Assert.Contains("Coin#1#1234#*", strText);

		// These values change only after the text was built. The asserts below can pass only if
		// SetGameData writes the saved values back.
		PlayerPrefs.SetInt("Coin", 7);
		PlayerPrefs.SetString("TicketGiftTgtDT", "None");
		// LastStage was never set before the backup, yet it must read 0 after the restore. A key
		// changed after the backup does not survive SetGameData.
		PlayerPrefs.SetInt("LastStage", 6);
		Parser.SetGameData(strText);

		Assert.Equal(1234, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("5249215710000000000", PlayerPrefs.GetString("TicketGiftTgtDT"));
		Assert.Equal(0, PlayerPrefs.GetInt("LastStage"));
	}
}

public class EffectPartsTest
{
	[Fact]
	public void DestroyParticleBurstsForTwoSeconds()
	{
		using Play play = Play.AtHome();
		ParticleSystem Particle = play.Scene.DestroyParticleCtrl.GetComponent<ParticleSystem>();
		Assert.False(Particle.isPlaying);
		play.Scene.DestroyParticleCtrl.SetPosition(new Vector3(5f, 1f, 2f));
		// The burst must still be playing at 1.8 s and stopped by 2.2 s, so it lasts somewhere in
		// that window.
		play.Scene.DestroyParticleCtrl.ShowDestoryCardParticle();
		Assert.True(Particle.isPlaying);
		Assert.Equal(new Vector3(5f, 1f, 2f), play.Scene.DestroyParticleCtrl.transform.position);
		play.Wait(1.8f);
		Assert.True(Particle.isPlaying);
		play.Wait(0.4f);
		Assert.False(Particle.isPlaying);
	}

	[Fact]
	public void BoardPlayShowsTheDestroyEffectAndTheComboTextFades()
	{
		using Play play = Round.AtHome(0, 0);
		Round.Start(play, 0, 0, 1);
		GameCanvasManager Game = play.Scene.GameCanvasMgr;
		// When no board card fits, the top deck card (the last in the list) is drawn instead.
		// Every board play must leave at least one active EffectImageManager under
		// DestroyEffectParentObj.
		while (Peek.Field<int>(play.Scene.TripeaksGameMgr, "nCombo") < 2)
		{
			int nCard = Round.Playable(play);
			if (nCard < 0)
			{
				play.Do("touch " + System.Linq.Enumerable.Last(Round.Deck(play)));
				continue;
			}
			play.Scene.arrCard[nCard].gameObject.SendMessage("OnMouseDown");
			Assert.Contains(Game.DestroyEffectParentObj.GetComponentsInChildren<EffectImageManager>(), e => e.gameObject.activeSelf);
			play.Wait(0.2f);
		}
		Assert.Contains("ComboText0: 2 콤보", play.Screen);
		// 1.5 s after the two-combo, the combo line is gone from the screen and every effect image
		// has been removed.
		play.Wait(1.5f);
		Assert.DoesNotContain("ComboText0:", play.Screen);
		Assert.Empty(Game.DestroyEffectParentObj.GetComponentsInChildren<EffectImageManager>());
	}
}
