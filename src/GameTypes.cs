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

public enum PiggyType {
	Base,
	Gift,
	Item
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
