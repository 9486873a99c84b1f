using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>Starts rounds and reads the table, as a player looking at it would.</summary>
public static class Round
{
	public static List<int> Board(Play play) => Peek.Field<List<int>>(play.Scene.TripeaksGameMgr, "BoardCardIdxList");
	public static List<int> Deck(Play play) => Peek.Field<List<int>>(play.Scene.TripeaksGameMgr, "DeckCardIdxList");
	public static int Hand(Play play) => Peek.Field<List<int>>(play.Scene.TripeaksGameMgr, "CurrentCardIdxList").Last();
	public static int Number(Play play, int nCard) => play.Scene.arrCard[nCard].GetCardNumber();

	public static void Touch(Play play, int nCard) { play.Do("touch " + nCard); }

	public static bool Fits(int nHand, int nBoard) => System.Math.Abs(nHand - nBoard) == 1 || System.Math.Abs(nHand - nBoard) == 12;

	/// <summary>An open board card that fits the hand card, or -1.</summary>
	public static int Playable(Play play)
	{
		int nHand = Number(play, Hand(play));
		foreach (int nCard in Board(play))
			if (play.Scene.arrCard[nCard].IsCardOpen() && Fits(nHand, Number(play, nCard))) return nCard;
		return -1;
	}

	/// <summary>An open board card that does not fit the hand card, or -1.</summary>
	public static int Unplayable(Play play)
	{
		int nHand = Number(play, Hand(play));
		foreach (int nCard in Board(play))
			if (play.Scene.arrCard[nCard].IsCardOpen() && !Fits(nHand, Number(play, nCard))) return nCard;
		return -1;
	}

	/// <summary>Home, a seeded deal, the stage's button, the adventure button and the countdown.</summary>
	public static void Start(Play play, int nDungeonIdx, int nStageIdx, int nSeed = 1)
	{
		Random.InitState(nSeed);
		play.Do("click Map" + (nDungeonIdx + 1) + "Stage" + (nStageIdx + 1));
		play.Do("click StartAdventure");
		play.Wait(4.3f);
	}

	/// <summary>A guest at home with every stage up to the given one open.</summary>
	public static Play AtHome(int nDungeonIdx, int nStageIdx, System.Action Before = null)
	{
		return Play.AtHome(() =>
		{
			PlayerPrefs.SetInt("LastDungeon", nDungeonIdx);
			PlayerPrefs.SetInt("LastStage", nStageIdx);
			Before?.Invoke();
		});
	}

	/// <summary>Plays greedily: any fitting board card, else the top deck card, until the round ends.</summary>
	public static void PlayOut(Play play)
	{
		while (!play.Scene.GameCanvasMgr.GameOverMsgObj.activeSelf)
		{
			int nCard = Playable(play);
			if (nCard < 0) nCard = Deck(play).Last();
			play.Scene.arrCard[nCard].gameObject.SendMessage("OnMouseDown");
			play.Wait(0.05f);
		}
	}
}
