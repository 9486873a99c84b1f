using UnityEngine;

public enum BackupMode {
	idle,
	ongoing,
	Error,
	Complete
}

public enum CanvasMode {
	None,
	Start,
	Home,
	Store,
	Piggy,
	Game,
	Loading
}

public enum CardState {
	Board,
	Current,
	Deck
}

public enum CardType {
	RedType,
	BlackType
}

public enum CardPackIdx {
	Pink,
	Black,
	Flower
}

/// <summary>
/// With no access modifier this enum is internal.
/// </summary>
enum DataFormat {
	StringFormat,
	IntFormat,
	FloatFormat
}

public struct DataType {
	public string strName;
	/// <summary>
	/// This is an int rather than DataFormat because a public field of an internal enum type in a
	/// public struct would not compile.
	/// </summary>
	public int nFormat;
}

/// <summary>
/// Board layouts by dungeon; int constants so that they can be switch case labels.
/// </summary>
public static class eDungeonIdx {
	public const int ED_CANDY = 0;
	public const int ED_DOUGHNUT = 1;
	public const int ED_COOKIE = 2;
	public const int ED_HAMBURGER = 3;
	public const int ED_JELLY = 4;
	public const int ED_CHOCOLATE = 5;
	public const int ED_ICE_CREAM = 6;
	public const int ED_BREAD = 7;
	public const int ED_MACARON = 8;
	public const int ED_CAKE = 9;
}

public enum EffectMode {
	Destroy,
	MissionClear,
	ItemBtn,
	Joker,
	DeleteCard
}

public enum FileType {
	None,
	Player,
	Piggy,
	PiggyEffect,
	Dungeon
}

public struct GameResultInformation {
	public bool bBoardCompletion;
	public bool bScoreCompletion;
	public bool bMissionCompletion;
	public int nBaseScore;
	public int nBaseCoin;
	public int nNumOfRemainDeckCard;
}

public enum LerpMode {
	None,
	Left,
	Right
}

public enum LoginType {
	None,
	GuestLogin,
	GoogleLogin
}

public struct MissionCondition {
	public MissionType Type;
	public int nCondition;
	public int nLimitedTimeSec;
}

public enum MissionType {
	Combo,
	NoWrongTouch,
	NoItem,
	RemainDeckCard
}

public enum OrderProgress {
	Idle,
	Ready,
	OnGoing,
	Finish,
	Failed
}

public enum PanelIdx {
	StatusGift,
	BasePiggy,
	ItemPiggy
}

public enum PiggyBaseIdx {
	StageScoreUp,
	ExtendedCombo,
	ComboScoreUp,
	TicketCoolTimeDown,
	ScoreBonus,
	CoinBonus
}

/// <summary>
/// Index of the gacha gift among the three timed gift buttons.
/// </summary>
public enum PiggyGachaIdx {
	Gift = 1
}

public enum PiggyItemIdxRevise {
	Joker,
	AddDeckCard,
	ShowDeckCard,
	DeleteCard,
	MixCard,
	Restart
}

/// <summary>
/// Index of the ticket gift among the three timed gift buttons.
/// </summary>
public enum PiggyTicketIdx {
	Gift = 0
}

public enum PiggyType {
	Base,
	Gift,
	Item
}

/// <summary>
/// Index of the undo gift among the three timed gift buttons.
/// </summary>
public enum PiggyUndoIdx {
	Gift = 2
}

public enum RewardType {
	Ticket,
	Coin
}

public enum ScrollMode {
	Dungeon,
	Piggy,
	CardPack
}

public enum TutorialMode {
	Home,
	TriPeaks
}

public enum UndoMode {
	None,
	TouchBoardCard,
	TouchDeckCard
}

public enum VolumeControllMode {
	Play,
	Mute
}
