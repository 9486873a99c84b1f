// The host's scene: every manager and canvas of the game on its GameObject, the public fields
// wired as the inspector would, and each button's click calling its handler. The host and the
// tests both build it here.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class GameScene
{
	public GameManager GameMgr;
	public GameDataManager GameDataMgr;
	public DataParsingManager DataParsingMgr;
	public SoundManager SoundMgr;
	public GoogleAdsManager GoogleAdsMgr;
	public TimeCheckManager TimeCheckMgr;
	public PurchaserManager PurchaserMgr;
	public TripeaksGameManager TripeaksGameMgr;
	public BoardLocationManager BoardLocationMgr;
	/// <summary>
	/// Fifty-two slots, filled in Make as Card00 to Card51 under the Cards object; the host's touch
	/// command indexes this array directly, so a card's index here is the number it is touched by.
	/// </summary>
	public CardManager[] arrCard = new CardManager[52];
	public DestroyParticleController DestroyParticleCtrl;
	public StartCanvasManager StartCanvasMgr;
	public CommonCanvasManager CommonCanvasMgr;
	public HomeCanvasManager HomeCanvasMgr;
	public StoreCanvasManager StoreCanvasMgr;
	public PiggyCanvasManager PiggyCanvasMgr;
	public PiggySummaryPanelManager SummaryPanelMgr;
	public GameCanvasManager GameCanvasMgr;
	public LoadingCanvasManager LoadingCanvasMgr;
	public TutorialCanvasManager TutorialCanvasMgr;
	/// <summary>
	/// Keyed by the name given to Scroll (DungeonMaps, CardPacks, Piggies); Drag finds a list here
	/// by key, ignoring case, and Screen uses every value to decide which list items are out of
	/// sight.
	/// </summary>
	public Dictionary<string, ScrollRectSnapManager> dicScroll = new Dictionary<string, ScrollRectSnapManager>();
	/// <summary>
	/// Filled by Canvas in build order (Start, Common, Home, Store, Piggy, Game, Loading,
	/// Tutorial), which is also the order Screen prints the active ones in.
	/// </summary>
	public List<GameObject> arrCanvasObj = new List<GameObject>();
	/// <summary>
	/// Keyed by the button's object name; a second Btn call with a name already present would
	/// replace the first entry, and Click searches only these values, so the first button would no
	/// longer be reachable by name.
	/// </summary>
	public Dictionary<string, Button> dicButton = new Dictionary<string, Button>();

	/// <summary>
	/// Every object in the scene is created through here; a null Parent leaves the object at the
	/// root, as the managers, guides and canvases are.
	/// </summary>
	GameObject Obj(string strName, GameObject Parent = null) { return new GameObject(strName, Parent); }
	/// <summary>
	/// Each component gets its own new GameObject named strName, so two components made this way
	/// never share an object; a second component on the same object has to be added with
	/// AddComponent, as Btn and Effect do.
	/// </summary>
	T Comp<T>(string strName, GameObject Parent) where T : Component, new() { return Obj(strName, Parent).AddComponent<T>(); }

	/// <summary>
	/// The text defaults to empty, and Screen skips empty texts, so a label made without text stays
	/// out of the screen listing until a manager writes to it.
	/// </summary>
	Text Txt(string strName, GameObject Parent, string strText = "")
	{
		Text text = Comp<Text>(strName, Parent);
		text.text = strText;
		return text;
	}

	Image Img(string strName, GameObject Parent) { return Comp<Image>(strName, Parent); }

	/// <summary>
	/// The Image goes onto the button's own object, so GetComponent&lt;Image&gt;() on a button
	/// (used for stage, option and tab images) finds it. A null label makes no child, letting
	/// callers add and keep their own label Text; an empty string still makes a label child with no
	/// text, as the gift buttons do.
	/// </summary>
	Button Btn(string strName, GameObject Parent, UnityAction OnClick, string strLabel = null)
	{
		GameObject BtnObj = Obj(strName, Parent);
		BtnObj.AddComponent<Image>();
		Button btn = BtnObj.AddComponent<Button>();
		btn.onClick.AddListener(OnClick);
		if (strLabel != null) Txt(strName + "Label", BtnObj, strLabel);
		dicButton[strName] = btn;
		return btn;
	}

	/// <summary>
	/// Make runs for 0 to nCount-1 in order, so objects it creates become siblings in index order;
	/// a zero count gives an empty array. Because i is the lambda's own parameter, each click
	/// lambda built inside Make keeps its own index rather than sharing one loop variable.
	/// </summary>
	T[] Many<T>(int nCount, System.Func<int, T> Make)
	{
		T[] arr = new T[nCount];
		for (int i = 0; i < nCount; i++) arr[i] = Make(i);
		return arr;
	}

	/// <summary>
	/// The canvas is a root object sized to Screen.width by Screen.height as read at build time;
	/// the cast needs the transform to be a RectTransform, or it throws InvalidCastException, and
	/// Scroll and the store list rely on the same cast.
	/// </summary>
	GameObject Canvas(string strName)
	{
		GameObject CanvasObj = Obj(strName);
		((RectTransform)CanvasObj.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
		arrCanvasObj.Add(CanvasObj);
		return CanvasObj;
	}

	/// <summary>
	/// Every sprite in the scene comes from here with the same fixed size; only the name differs.
	/// </summary>
	Sprite Blank(string strName) { return new Sprite(strName, 1165, 651); }

	/// <summary>
	/// Builds the view object with two children: the panel, which holds the items and is what Drag
	/// moves, and the centre marker Screen measures item distances against. The caller fills
	/// arrImgRectTras after creating the items under PanelObj, and every call in this file passes
	/// the canvas itself as the message target.
	/// </summary>
	ScrollRectSnapManager Scroll(string strName, GameObject Parent, GameObject TargetObj, ScrollMode Mode, out GameObject PanelObj)
	{
		GameObject ViewObj = Obj(strName, Parent);
		PanelObj = Obj(strName + "Panel", ViewObj);
		ScrollRectSnapManager Snap = ViewObj.AddComponent<ScrollRectSnapManager>();
		Snap.SendMessageTargetObj = TargetObj;
		Snap.CurScrollMode = Mode;
		Snap.PanelRectTrans = (RectTransform)PanelObj.transform;
		Snap.CenterRectTrans = (RectTransform)Obj(strName + "Center", ViewObj).transform;
		dicScroll[strName] = Snap;
		return Snap;
	}

	/// <summary>Builds the scene; Engine.Load then wakes it as a scene load does.</summary>
	public static GameScene Build()
	{
		GameScene Scene = new GameScene();
		Scene.Make();
		return Scene;
	}

	/// <summary>
	/// Runs in four stages: managers and sound, the board and cards, the canvases, then the cross
	/// references. The cross references come last because GameMgr needs every canvas object, which
	/// exists only after the Make*Canvas calls.
	/// </summary>
	void Make()
	{
		// Managers first: their Start runs before the canvases'.
		GameDataMgr = Comp<GameDataManager>("GameDataManager", null);
		DataParsingMgr = Comp<DataParsingManager>("DataParsingManager", null);
		GameMgr = Comp<GameManager>("GameManager", null);
		SoundMgr = Comp<SoundManager>("SoundManager", null);
		GoogleAdsMgr = Comp<GoogleAdsManager>("GoogleAdsManager", null);
		TimeCheckMgr = Comp<TimeCheckManager>("TimeCheckManager", null);
		// Only this manager is left inactive after the build; nothing in this file turns it back
		// on.
		TimeCheckMgr.gameObject.SetActive(false);
		// Kept only as a local; its two references are wired near the end of Make and no field
		// exposes it.
		MobileHardwareKeyManager KeyMgr = Comp<MobileHardwareKeyManager>("MobileHardwareKeyManager", null);
		PurchaserMgr = Comp<PurchaserManager>("PurchaserManager", null);
		Camera Cam = Comp<Camera>("Main Camera", null);
		// The camera sits 50 units above the y = 0 plane on which the board and deck guides lie.
		Cam.transform.position = new Vector3(0f, 50f, 0f);
		Cam.orthographicSize = 40f;

		// Only the main BGM source gets a clip here; the other four sources start with none, and
		// the clip arrays below are held separately by the sound manager.
		SoundMgr.MainBGMSrcMgr = Comp<AudioSource>("MainBGM", SoundMgr.gameObject);
		SoundMgr.MainBGMSrcMgr.clip = new AudioClip("MainBGM");
		SoundMgr.GameBGMSrcMgr = Comp<AudioSource>("GameBGM", SoundMgr.gameObject);
		SoundMgr.GameOverBGMSrcMgr = Comp<AudioSource>("GameOverBGM", SoundMgr.gameObject);
		SoundMgr.CardEffScrMgr = Comp<AudioSource>("CardEffect", SoundMgr.gameObject);
		SoundMgr.GameEffScrMgr = Comp<AudioSource>("GameEffect", SoundMgr.gameObject);
		// Ten game BGM clips named GameBGM0 to GameBGM9, in index order.
		SoundMgr.arrGameBGMClip = Many(10, i => new AudioClip("GameBGM" + i));
		SoundMgr.arrGameOverBGMClip = new[] { new AudioClip("ClearBGM"), new AudioClip("FailureBGM") };
		// The order of each clip array is the index order the sound manager sees, so reordering an
		// entry changes which clip an index plays.
		SoundMgr.arrCardEffClip = new[] { new AudioClip("TouchDeckCard"), new AudioClip("TouchBoardCard"), new AudioClip("TouchWrongCard"), new AudioClip("Shuffle") };
		SoundMgr.arrCountingClip = new[] { new AudioClip("Count3"), new AudioClip("Count2"), new AudioClip("Count1"), new AudioClip("CountStart") };
		SoundMgr.arrGameOverClip = new[] { new AudioClip("StageClear"), new AudioClip("StageFailure") };
		SoundMgr.arrGameEffClip = new[] { new AudioClip("Combo"), new AudioClip("BuyGoods"), new AudioClip("ShowPanel"), new AudioClip("Button"), new AudioClip("ButtonError"),
		                                  new AudioClip("Gacha"), new AudioClip("ItemButton"), new AudioClip("SelectStage"), new AudioClip("DeleteCard"), new AudioClip("GiftButton") };

		// The board: guides, 52 cards with their three renderers, the board image.
		TripeaksGameMgr = Comp<TripeaksGameManager>("TripeaksGameManager", null);
		BoardLocationMgr = Comp<BoardLocationManager>("BoardLocationManager", null);
		// The four corner guides span x from -45 to 45 and z from -12 to 24, a board area 90 units
		// wide and 36 deep.
		BoardLocationMgr.TopLeftGuideTrans = Obj("TopLeftGuide").transform;
		BoardLocationMgr.TopLeftGuideTrans.position = new Vector3(-45f, 0f, 24f);
		BoardLocationMgr.TopRightGuideTrans = Obj("TopRightGuide").transform;
		BoardLocationMgr.TopRightGuideTrans.position = new Vector3(45f, 0f, 24f);
		BoardLocationMgr.BottomLeftGuideTrans = Obj("BottomLeftGuide").transform;
		BoardLocationMgr.BottomLeftGuideTrans.position = new Vector3(-45f, 0f, -12f);
		BoardLocationMgr.BottomRightGuideTrans = Obj("BottomRightGuide").transform;
		BoardLocationMgr.BottomRightGuideTrans.position = new Vector3(45f, 0f, -12f);
		// The deck guide and the current-card guide both sit at z = -30, below the board's bottom
		// edge at -12; the current guide is also raised 3 units, and the host's board listing
		// reads y as a card's height in a pile.
		TripeaksGameMgr.FirstDeckGuideTrans = Obj("FirstDeckGuide").transform;
		TripeaksGameMgr.FirstDeckGuideTrans.position = new Vector3(-45f, 0f, -30f);
		TripeaksGameMgr.CurrentGuideTrans = Obj("CurrentGuide").transform;
		TripeaksGameMgr.CurrentGuideTrans.position = new Vector3(20f, 3f, -30f);
		TripeaksGameMgr.GameBoardSpriteRenderer = Comp<SpriteRenderer>("GameBoard", null);
		TripeaksGameMgr.GameBoardSpriteRenderer.sprite = Blank("GameBoard");
		TripeaksGameMgr.arrBoardSprite = Many(10, i => Blank("Board" + i));
		TripeaksGameMgr.TutorialBoardSprite = Blank("TutorialBoard");
		// The controller is added to the same object as the ParticleSystem, so the two share one
		// GameObject.
		DestroyParticleCtrl = Comp<ParticleSystem>("DestroyParticle", null).gameObject.AddComponent<DestroyParticleController>();
		TripeaksGameMgr.CardParentObj = Obj("Cards");
		for (int i = 0; i < arrCard.Length; i++)
		{
			// The "00" format pads to two digits, so i = 7 gives Card07 and i = 51 gives Card51.
			arrCard[i] = Comp<CardManager>("Card" + i.ToString("00"), TripeaksGameMgr.CardParentObj);
			arrCard[i].TripeaksGameMgr = TripeaksGameMgr;
			// The three renderers are child objects named Forward, Backward and Number under each
			// card.
			arrCard[i].ForwardSpriteRender = Comp<SpriteRenderer>("Forward", arrCard[i].gameObject);
			arrCard[i].BackwardSpriteRender = Comp<SpriteRenderer>("Backward", arrCard[i].gameObject);
			arrCard[i].NumberSpriteRender = Comp<SpriteRenderer>("Number", arrCard[i].gameObject);
		}

		// CommonCanvas must be built before Home, Store and the Piggy summary panel, which copy
		// CommonCanvasMgr while building, and StartCanvas needs GameMgr already made above.
		MakeStartCanvas();
		MakeCommonCanvas();
		MakeHomeCanvas();
		MakeStoreCanvas();
		MakePiggyCanvas();
		MakeGameCanvas();
		MakeLoadingCanvas();
		MakeTutorialCanvas();

		// GameMgr gets the canvas objects rather than their managers, taken from the managers the
		// Make*Canvas calls just stored.
		GameMgr.StartCanvasObj = StartCanvasMgr.gameObject;
		GameMgr.CommonCanvasObj = CommonCanvasMgr.gameObject;
		GameMgr.HomeCanvasObj = HomeCanvasMgr.gameObject;
		GameMgr.StoreCanvasObj = StoreCanvasMgr.gameObject;
		GameMgr.PiggyCanvasObj = PiggyCanvasMgr.gameObject;
		GameMgr.GameCanvasObj = GameCanvasMgr.gameObject;
		GameMgr.LoadingCanvasObj = LoadingCanvasMgr.gameObject;
		GameMgr.TutorialCanvasObj = TutorialCanvasMgr.gameObject;
		GameMgr.GameDataMgr = GameDataMgr;
		GameMgr.SoundMgr = SoundMgr;
		GameMgr.TimeCheckMgr = TimeCheckMgr;
		GameMgr.TripeaksGameMgr = TripeaksGameMgr;
		GameMgr.GoogleAdsMgr = GoogleAdsMgr;
		GameMgr.DataParsingMgr = DataParsingMgr;
		// Several managers point back at GameMgr or at each other; these references can only be
		// set here, once both sides exist.
		DataParsingMgr.GameMgr = GameMgr;
		SoundMgr.GameDataMgr = GameDataMgr;
		KeyMgr.GameMgr = GameMgr;
		KeyMgr.GameDataMgr = GameDataMgr;
		PurchaserMgr.GameDataMgr = GameDataMgr;
		PurchaserMgr.CommonCanvasMgr = CommonCanvasMgr;
		TimeCheckMgr.GameDataMgr = GameDataMgr;
		TimeCheckMgr.CommonCanvasMgr = CommonCanvasMgr;
		TimeCheckMgr.PiggyCanvasMgr = PiggyCanvasMgr;
		TimeCheckMgr.GameCanvasMgr = GameCanvasMgr;
		TimeCheckMgr.TripeaksGameMgr = TripeaksGameMgr;
		TripeaksGameMgr.GameMgr = GameMgr;
		TripeaksGameMgr.GameDataMgr = GameDataMgr;
		TripeaksGameMgr.SoundMgr = SoundMgr;
		TripeaksGameMgr.TimeCheckMgr = TimeCheckMgr;
		TripeaksGameMgr.GameCanvasMgr = GameCanvasMgr;
		TripeaksGameMgr.BoardLocationMgr = BoardLocationMgr;
	}

	void MakeStartCanvas()
	{
		GameObject CanvasObj = Canvas("StartCanvas");
		StartCanvasMgr = CanvasObj.AddComponent<StartCanvasManager>();
		StartCanvasMgr.GameMgr = GameMgr;
		StartCanvasMgr.SoundMgr = SoundMgr;
		// The Google sign-in button comes first and the guest button second; the start manager
		// sees only this index order.
		StartCanvasMgr.arrSignInBtnObj = new[] {
			Btn("SignInWithGoogle", CanvasObj, StartCanvasMgr.OnClickSignInWithGoogleButton, "Google 로그인").gameObject,
			Btn("SignInWithGuest", CanvasObj, StartCanvasMgr.OnClickSignInWithGuestButton, "게스트 로그인").gameObject };
		StartCanvasMgr.StartBtnObj = Btn("StartGame", CanvasObj, StartCanvasMgr.OnClickStartGameButton, "게임 시작").gameObject;
		StartCanvasMgr.LoadingImgObj = Img("LoadingImage", CanvasObj).gameObject;
		StartCanvasMgr.FailToSignInMsgTextObj = Txt("FailToSignInMsg", CanvasObj, "Google 로그인에 실패했어요...").gameObject;
	}

	void MakeCommonCanvas()
	{
		GameObject CanvasObj = Canvas("CommonCanvas");
		// The chained assignment stores the manager in both the field and the shorter local used
		// below.
		CommonCanvasManager Mgr = CommonCanvasMgr = CanvasObj.AddComponent<CommonCanvasManager>();
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.GameMgr = GameMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;
		Mgr.TicketText = Txt("Ticket", CanvasObj);
		Mgr.TicketRemainTimeText = Txt("TicketRemainTime", CanvasObj);
		Mgr.CoinText = Txt("Coin", CanvasObj);
		Btn("GoStore", CanvasObj, Mgr.OnClickGoStoreButton, "상점");
		Btn("GoHome", CanvasObj, Mgr.OnClickGoHomeButton, "홈");
		Button PiggyBtn = Btn("GoPiggy", CanvasObj, Mgr.OnClickGoPiggyButton, "피기 도감");
		// The NEW text is a child of the piggy button, so it is hidden whenever the button's
		// object is.
		Mgr.PiggyBtnNewUpdateImgObj = Txt("PiggyNew", PiggyBtn.gameObject, "NEW").gameObject;
		// This button is made without a label so its label Text can be kept; the name
		// FreeTicketLabel matches the one Btn would have used.
		Mgr.FreeTicketBtn = Btn("FreeTicket", CanvasObj, Mgr.OnClickAddFreeTicketButton);
		Mgr.FreeTicketText = Txt("FreeTicketLabel", Mgr.FreeTicketBtn.gameObject);
		Mgr.FreeTicketMsgText = Txt("FreeTicketMsg", CanvasObj);
		Mgr.FreeCoinBtn = Btn("FreeCoin", CanvasObj, Mgr.OnClickAddFreeCoinButton);
		Mgr.FreeCoinText = Txt("FreeCoinLabel", Mgr.FreeCoinBtn.gameObject);
		Mgr.FreeCoinMsgText = Txt("FreeCoinMsg", CanvasObj);
		Btn("Option", CanvasObj, Mgr.OnClickOptionButton, "옵션");

		Mgr.OptionPanelObj = Obj("OptionPanel", CanvasObj);
		Txt("OptionTitle", Mgr.OptionPanelObj, "옵션");
		// Four BGM buttons, BGM0 to BGM3, each passing its own index to the handler; the array
		// keeps their Images rather than the buttons.
		Mgr.arrBGMOptionBtnImage = Many(4, i => Btn("BGM" + i, Mgr.OptionPanelObj, () => Mgr.OnClickBGMOptionButtonFromOptionPanel(i), "배경음 " + i).GetComponent<Image>());
		Mgr.arrEffSoundOptionBtnImage = Many(4, i => Btn("EffectSound" + i, Mgr.OptionPanelObj, () => Mgr.OnClickEffectSoundOptionButtonFromOptionPanel(i), "효과음 " + i).GetComponent<Image>());
		Btn("Backup", Mgr.OptionPanelObj, Mgr.OnClickDataSharingOptionButtonFromOptionPanel, "백업");
		Mgr.BackupText = Txt("BackupMsg", Mgr.OptionPanelObj);
		Btn("CloseOption", Mgr.OptionPanelObj, Mgr.OnClickCloseButtonFromOptionPanel, "닫기");

		// The quit panel, like the option panel, is a plain child object whose texts and buttons
		// all sit under it.
		Mgr.GameQuitMsgPanelObj = Obj("GameQuitPanel", CanvasObj);
		Txt("GameQuitMsg", Mgr.GameQuitMsgPanelObj, "게임을 종료하시겠습니까?");
		Btn("QuitOK", Mgr.GameQuitMsgPanelObj, Mgr.OnClickOKButtonFromGameQuitMsgPanel, "확인");
		Btn("QuitCancel", Mgr.GameQuitMsgPanelObj, Mgr.OnClickCancelButtonFromGameQuitMsgPanel, "취소");
	}

	void MakeHomeCanvas()
	{
		GameObject CanvasObj = Canvas("HomeCanvas");
		HomeCanvasManager Mgr = HomeCanvasMgr = CanvasObj.AddComponent<HomeCanvasManager>();
		Mgr.GameMgr = GameMgr;
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;
		Mgr.CommonCanvasMgr = CommonCanvasMgr;

		// The out parameter hands back the panel the ten maps are created under.
		Mgr.DungeonMapScrollSnapMgr = Scroll("DungeonMaps", CanvasObj, CanvasObj, ScrollMode.Dungeon, out GameObject MapPanelObj);
		Mgr.arrDungeonMapObjMgr = Many(10, d =>
		{
			DungeonMapObjManager Map = Comp<DungeonMapObjManager>("Map" + (d + 1), MapPanelObj);
			Map.GameDataMgr = GameDataMgr;
			Map.HomeCanvasMgr = Mgr;
			Map.DungeonMapImage = Img("Map" + (d + 1) + "Image", Map.gameObject);
			// Names count from 1 while handlers get 0-based indexes: clicking Map3Stage5 calls
			// OnClickStageButton(4) on the map at index 2.
			Button[] arrStageBtn = Many(10, s => Btn("Map" + (d + 1) + "Stage" + (s + 1), Map.gameObject, () => Map.OnClickStageButton(s)));
			// Each stage button's Image is the one Btn added, found through GetComponent.
			Map.arrBtnImage = Many(10, s => arrStageBtn[s].GetComponent<Image>());
			// All hundred stage icons share one name; as Images, not buttons, they never collide
			// in dicButton.
			Map.arrBtnCurIconObj = Many(10, s => Img("CurrentStageIcon", arrStageBtn[s].gameObject).gameObject);
			Map.StageInfoText = Txt("Map" + (d + 1) + "StageInfo", Map.gameObject);
			return Map;
		});
		// Items are listed in the same order as the maps, and Screen hides all but the one nearest
		// the centre marker.
		Mgr.DungeonMapScrollSnapMgr.arrImgRectTras = Many(10, d => (RectTransform)Mgr.arrDungeonMapObjMgr[d].transform);
		Btn("PreviousMap", CanvasObj, Mgr.OnClickPreviousDungeonMap, "◀");
		Btn("NextMap", CanvasObj, Mgr.OnClickNextDungeonMap, "▶");
		Btn("MyMap", CanvasObj, Mgr.OnClickMyLastDungeonMap, "MY");

		Mgr.CardPackScrollSnapMgr = Scroll("CardPacks", CanvasObj, CanvasObj, ScrollMode.CardPack, out GameObject PackPanelObj);
		Mgr.arrCardPackObjMgr = Many(5, p =>
		{
			CardPackObjManager Pack = Comp<CardPackObjManager>("CardPack" + p, PackPanelObj);
			Pack.GameDataMgr = GameDataMgr;
			Img("CardPack" + p + "Image", Pack.gameObject);
			// The five pack names are indexed by p, so this array must keep at least as many
			// entries as the Many count.
			Txt("CardPack" + p + "Name", Pack.gameObject, new[] { "기본", "핑크", "블랙", "꽃", "흑백" }[p] + " 카드팩");
			return Pack;
		});
		Mgr.CardPackScrollSnapMgr.arrImgRectTras = Many(5, p => (RectTransform)Mgr.arrCardPackObjMgr[p].transform);
		Mgr.MyCardPackText = Txt("MyCardPack", CanvasObj);
		Mgr.CardPackWarningTextObj = Txt("CardPackWarning", CanvasObj, "아직 얻지 못한 카드팩이에요. 기본 카드팩으로 모험해요.").gameObject;
		// Hidden at build time until the home manager shows it.
		Mgr.CardPackWarningTextObj.SetActive(false);
		Mgr.WarningText = Txt("Warning", CanvasObj);
		Btn("StartAdventure", CanvasObj, Mgr.OnClickStartGameButton, "모험하기");
	}

	void MakeStoreCanvas()
	{
		GameObject CanvasObj = Canvas("StoreCanvas");
		StoreCanvasManager Mgr = StoreCanvasMgr = CanvasObj.AddComponent<StoreCanvasManager>();
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;
		Mgr.CommonCanvasMgr = CommonCanvasMgr;
		Mgr.PurchaserMgr = PurchaserMgr;

		GameObject ListObj = Obj("GoodsList", CanvasObj);
		GameObject PanelObj = Obj("GoodsPanel", ListObj);
		// Goods names and prices are parallel arrays of eleven entries, both indexed by g.
		string[] arrGoods = { "100,000 코인", "입장권 1장", "입장권 5장", "입장권 10+1장", "뽑기권 1장", "뽑기권 5장", "뽑기권 10+1장",
		                      "되돌리기 1개", "되돌리기 5개", "되돌리기 10+1개", "흑백 카드팩" };
		string[] arrPrice = { "1,100원", "5,000 코인", "25,000 코인", "50,000 코인", "30,000 코인", "150,000 코인", "300,000 코인",
		                      "2,000 코인", "10,000 코인", "20,000 코인", "10,000 코인" };
		Text CardPackBuyText = null;
		Mgr.arrGoodsObjRectTrans = Many(11, g =>
		{
			GameObject GoodsObj = Obj("Goods" + g, PanelObj);
			Txt("Goods" + g + "Name", GoodsObj, arrGoods[g]);
			// Goods 10 gets no label from Btn; the next line adds Buy10Label itself and keeps its
			// Text so the store manager can change it.
			Button BuyBtn = Btn("Buy" + g, GoodsObj, () => Mgr.OnClickBuyButton(g), g == 10 ? null : arrPrice[g]);
			if (g == 10) CardPackBuyText = Txt("Buy10Label", BuyBtn.gameObject, arrPrice[g]);
			return (RectTransform)GoodsObj.transform;
		});
		// CardPackBuyText is set inside the Many call above, which has finished running by this
		// line, so it holds the label of goods 10.
		Mgr.arrCardPackBuyBtnText = new[] { CardPackBuyText };
		// The right guide is shared: the store manager and the elastic list hold the same
		// transform.
		Mgr.RightGuideRectTrans = (RectTransform)Obj("GoodsRightGuide", ListObj).transform;
		ScrollRectElasticManager Elastic = ListObj.AddComponent<ScrollRectElasticManager>();
		Elastic.PanelRectTrans = (RectTransform)PanelObj.transform;
		Elastic.LeftGuideRectTrans = (RectTransform)Obj("GoodsLeftGuide", ListObj).transform;
		Elastic.RightGuideRectTrans = Mgr.RightGuideRectTrans;
		// Indexes 0 and 10 are the first and last goods only while the Many count above stays 11.
		Elastic.FirstImgRectTras = Mgr.arrGoodsObjRectTrans[0];
		Elastic.LastImgRectTras = Mgr.arrGoodsObjRectTrans[10];

		Mgr.MessagePanelObj = Obj("BuyPanel", CanvasObj);
		// Five item images on the purchase message panel.
		Mgr.arrMsgPanelItemImgObj = Many(5, i => Img("BuyItemImage" + i, Mgr.MessagePanelObj).gameObject);
		Mgr.MsgPanelTitleText = Txt("BuyTitle", Mgr.MessagePanelObj);
		Mgr.MsgPanelBuyInfoText = Txt("BuyInfo", Mgr.MessagePanelObj);
		Mgr.MsgPanelBuyWarningTextObj = Txt("BuyWarning", Mgr.MessagePanelObj, "코인이 부족합니다...").gameObject;
		Btn("BuyOK", Mgr.MessagePanelObj, Mgr.OnClickOKButtonFromMessagePanel, "확인");
		Btn("BuyCancel", Mgr.MessagePanelObj, Mgr.OnClickCancelButtonFromMeessagePanel, "취소");
	}

	void MakePiggyCanvas()
	{
		GameObject CanvasObj = Canvas("PiggyCanvas");
		PiggyCanvasManager Mgr = PiggyCanvasMgr = CanvasObj.AddComponent<PiggyCanvasManager>();
		Mgr.GameMgr = GameMgr;
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;

		// The field name is used as declared by the piggy manager.
		Mgr.PiggyScorllRectSnapMgr = Scroll("Piggies", CanvasObj, CanvasObj, ScrollMode.Piggy, out GameObject PanelObj);
		Mgr.arrPiggyObjMgr = Many(18, p =>
		{
			PiggyObjManager Piggy = Comp<PiggyObjManager>("Piggy" + p, PanelObj);
			Piggy.GameDataMgr = GameDataMgr;
			Img("Piggy" + p + "BG", Piggy.gameObject);
			Img("Piggy" + p + "Image", Piggy.gameObject);
			return Piggy;
		});
		Mgr.PiggyScorllRectSnapMgr.arrImgRectTras = Many(18, p => (RectTransform)Mgr.arrPiggyObjMgr[p].transform);
		Btn("PreviousPiggy", CanvasObj, Mgr.OnClickPreviousPiggyButton, "◀");
		Btn("NextPiggy", CanvasObj, Mgr.OnClickNextPiggyButton, "▶");
		Mgr.MyPiggyText = Txt("MyPiggy", CanvasObj);
		Mgr.PiggyNameBGImage = Img("PiggyNameBG", CanvasObj);
		// Seven piggy info texts, PiggyInfo0 to PiggyInfo6, all directly on the canvas.
		Mgr.arrPiggyInfoText = Many(7, i => Txt("PiggyInfo" + i, CanvasObj));
		Button GachaBtn = Btn("Gacha", CanvasObj, Mgr.OnClickGachaButton, "뽑기");
		// The gacha count text is a child of the gacha button.
		Mgr.NumOfGachaText = Txt("NumOfGacha", GachaBtn.gameObject);

		// Called only after PiggyCanvasMgr is assigned, since the summary panel reads that field
		// and also links itself back into it.
		MakeSummaryPanel(CanvasObj);

		Mgr.GachaPanelObj = Obj("GachaPanel", CanvasObj);
		Mgr.GachaIconImgObj = Img("GachaIcon", Mgr.GachaPanelObj).gameObject;
		Mgr.GachaEffImage01 = Img("GachaEffect01", Mgr.GachaPanelObj);
		Mgr.GachaEffImage02 = Img("GachaEffect02", Mgr.GachaPanelObj);
		// The reward object groups the piggy image, name, result text and OK button so they can be
		// shown or hidden together.
		Mgr.GachaRewardObj = Obj("GachaReward", Mgr.GachaPanelObj);
		Mgr.GachaPiggyImage = Img("GachaPiggy", Mgr.GachaRewardObj);
		Mgr.GachaPiggyNameText = Txt("GachaPiggyName", Mgr.GachaRewardObj);
		Mgr.GachaOverlapText = Txt("GachaResult", Mgr.GachaRewardObj);
		Btn("GachaOK", Mgr.GachaRewardObj, Mgr.OnClickOKButtonFromGachaPanel, "확인");
	}

	void MakeSummaryPanel(GameObject CanvasObj)
	{
		GameObject PanelObj = Obj("SummaryPanel", CanvasObj);
		PiggySummaryPanelManager Mgr = SummaryPanelMgr = PanelObj.AddComponent<PiggySummaryPanelManager>();
		// Sets the piggy manager's reference to this panel, making the link run both ways.
		PiggyCanvasMgr.SummaryPanelMgr = Mgr;
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;
		Mgr.PiggyCanvasMgr = PiggyCanvasMgr;
		Mgr.CommonCanvasMgr = CommonCanvasMgr;

		string[] arrTab = { "선물형", "기본형", "아이템형" };
		// Three tab buttons, Tab0 to Tab2, each passing its own index to OnClickPanelButton.
		Button[] arrTabBtn = Many(3, i => Btn("Tab" + i, PanelObj, () => Mgr.OnClickPanelButton(i)));
		Mgr.arrPanelBtnImage = Many(3, i => arrTabBtn[i].GetComponent<Image>());
		Mgr.arrPanelBtnText = Many(3, i => Txt("Tab" + i + "Label", arrTabBtn[i].gameObject, arrTab[i]));
		// Tab pages are indexed by casting PanelIdx values; those casts must give 0 to 2, or the
		// lookups below throw IndexOutOfRangeException.
		Mgr.arrPanelTabObj = Many(3, i => Obj("TabPage" + i, PanelObj));

		GameObject GiftTab = Mgr.arrPanelTabObj[(int)PanelIdx.StatusGift];
		// Handlers and names are paired by index i, so both arrays must stay the same length and
		// order.
		UnityAction[] arrGiftClick = { Mgr.OnClickTicketGiftButton, Mgr.OnClickGachaGiftButton, Mgr.OnClickUndoGiftButton };
		string[] arrGift = { "TicketGift", "GachaGift", "UndoGift" };
		// The empty label gives each gift button a label child with no text, which Screen skips.
		Mgr.arrPiggyGiftButton = Many(3, i => Btn(arrGift[i], GiftTab, arrGiftClick[i], ""));
		Mgr.arrPiggyGiftBtnCoolTimeImage = Many(3, i => Img(arrGift[i] + "CoolTime", Mgr.arrPiggyGiftButton[i].gameObject));
		Mgr.arrPiggyGiftBtnPiggyImage = Many(3, i => Img(arrGift[i] + "Piggy", Mgr.arrPiggyGiftButton[i].gameObject));
		Mgr.arrGiftNewUpdateImgObj = Many(3, i => Txt(arrGift[i] + "Ready", Mgr.arrPiggyGiftButton[i].gameObject, "NEW").gameObject);
		UnityAction[] arrPackClick = { Mgr.OnClickPinkCardPackGiftButton, Mgr.OnClickBlackCardPackGiftButton, Mgr.OnClickFlowerCardPackGiftButton };
		string[] arrPack = { "PinkCardPackGift", "BlackCardPackGift", "FlowerCardPackGift" };
		Mgr.arrCardPackGiftButton = Many(3, i => Btn(arrPack[i], GiftTab, arrPackClick[i], ""));
		Mgr.arrCardPackGiftBtnIconImage = Many(3, i => Img(arrPack[i] + "Icon", Mgr.arrCardPackGiftButton[i].gameObject));

		Mgr.arrBasePiggyImage = Many(6, i => Img("BasePiggy" + i, Mgr.arrPanelTabObj[(int)PanelIdx.BasePiggy]));
		Mgr.arrItemPiggyImage = Many(6, i => Img("ItemPiggy" + i, Mgr.arrPanelTabObj[(int)PanelIdx.ItemPiggy]));
		// Each disable overlay is a child of its item piggy image.
		Mgr.arrItemPiggyDisableObj = Many(6, i => Img("ItemPiggy" + i + "Disable", Mgr.arrItemPiggyImage[i].gameObject).gameObject);
	}

	void MakeGameCanvas()
	{
		GameObject CanvasObj = Canvas("GameCanvas");
		GameCanvasManager Mgr = GameCanvasMgr = CanvasObj.AddComponent<GameCanvasManager>();
		Mgr.GameMgr = GameMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.GameDataMgr = GameDataMgr;
		Mgr.TripeaksGameMgr = TripeaksGameMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;

		Mgr.TimeText = Txt("Time", CanvasObj);
		Mgr.ComboText = Txt("BestCombo", CanvasObj);
		Mgr.ScoreText = Txt("Score", CanvasObj);
		Mgr.MissionTitleText = Txt("MissionTitle", CanvasObj);
		Mgr.arrMissionText = Many(3, i => Txt("Mission" + i, CanvasObj));
		Mgr.RemainDeckCardText = Txt("RemainDeckCard", CanvasObj);
		// DeckGuide is a root object that copies the first deck guide's position once; since
		// Vector3 is a struct, moving either object later does not move the other.
		Mgr.DeckObjTransform = Obj("DeckGuide").transform;
		Mgr.DeckObjTransform.position = TripeaksGameMgr.FirstDeckGuideTrans.position;
		// Unlike the deck guide, this shares the very same transform with TripeaksGameMgr.
		Mgr.CurrentCardGuideTransform = TripeaksGameMgr.CurrentGuideTrans;
		Btn("GameGoHome", CanvasObj, Mgr.OnClickGoHomeButton, "홈");

		string[] arrItem = { "Joker", "AddDeckCard", "ShowDeckCard", "Undo", "DeleteCard", "MixCard", "Restart" };
		// Seven item buttons in arrItem order, each passing its own index; index 3 is Undo, which
		// is why the undo count text goes on arrItemButton[3].
		Mgr.arrItemButton = Many(7, i => Btn("Item" + arrItem[i], CanvasObj, () => Mgr.OnClickItemButton(i)));
		Mgr.arrItemBtnDisableObj = Many(7, i => Img("Item" + arrItem[i] + "Disable", Mgr.arrItemButton[i].gameObject).gameObject);
		Mgr.UndoText = Txt("UndoCount", Mgr.arrItemButton[3].gameObject);
		// The third warning is empty, so Screen never lists it unless a manager gives it text.
		string[] arrWarning = { "덱 카드로 돌릴 카드가 부족해요...", "덱 카드가 없어요...", "", "섞을 카드가 부족해요..." };
		Mgr.arrItemWarningText = Many(4, i => Txt("ItemWarning" + i, CanvasObj, arrWarning[i]));

		Mgr.StartCountObj = Obj("StartCount", CanvasObj);
		Mgr.StartCountText = Txt("StartCountText", Mgr.StartCountObj);
		Mgr.ComboTextParentObj = Obj("ComboTexts", CanvasObj);
		// Five combo texts, each a Text plus a ComboTextManager on one object; no field keeps
		// them, so they are reached through their parent.
		for (int i = 0; i < 5; i++) Comp<Text>("ComboText" + i, Mgr.ComboTextParentObj).gameObject.AddComponent<ComboTextManager>();
		Mgr.DestroyEffectParentObj = Obj("DestroyEffects", CanvasObj);
		// Pools of five destroy effects and seven item-button effects; the seven match the seven
		// item buttons.
		for (int i = 0; i < 5; i++) Effect("DestroyEffect" + i, Mgr.DestroyEffectParentObj, EffectMode.Destroy);
		Mgr.ItemBtnEffectParentObj = Obj("ItemButtonEffects", CanvasObj);
		for (int i = 0; i < 7; i++) Effect("ItemButtonEffect" + i, Mgr.ItemBtnEffectParentObj, EffectMode.ItemBtn);
		Mgr.JokerEffectImageObj = Effect("JokerEffect", CanvasObj, EffectMode.Joker).gameObject;
		Mgr.DeleteCardEffectImageObj = Effect("DeleteCardEffect", CanvasObj, EffectMode.DeleteCard).gameObject;

		Mgr.GameOverMsgObj = Obj("GameOverPanel", CanvasObj);
		Mgr.GameOverTitleText = Txt("GameOverTitle", Mgr.GameOverMsgObj);
		Mgr.GameOverResInfo01Text = Txt("GameOverInfo1", Mgr.GameOverMsgObj);
		Mgr.GameOverResInfo02Text = Txt("GameOverInfo2", Mgr.GameOverMsgObj);
		Mgr.GameOverCoinRewardText = Txt("GameOverCoin", Mgr.GameOverMsgObj);
		Mgr.GameOverCoinRewardBonusText = Txt("GameOverCoinBonus", Mgr.GameOverMsgObj, "(엘리트 피기 보너스 20%)");
		Mgr.GameOverMissionRewardImage = Img("GameOverMissionRewardImage", Mgr.GameOverMsgObj);
		Mgr.GameOverMissionRewardText = Txt("GameOverMissionReward", Mgr.GameOverMsgObj);
		Mgr.arrGameOverMissionRewardSprite = new[] { Blank("UndoReward"), Blank("GachaReward") };
		Mgr.GameOverWarningText = Txt("GameOverWarning", Mgr.GameOverMsgObj);
		// The handler name is used as declared by the game canvas manager.
		Btn("GameOverHome", Mgr.GameOverMsgObj, Mgr.OnClickQuiteButtonOnGameOverMessage, "홈으로");
		// Made without a label so its Text can be kept for the manager, like the free ticket
		// button.
		Button ContinueBtn = Btn("GameOverContinue", Mgr.GameOverMsgObj, Mgr.OnClickContinueButtonOnGameOverMessage);
		Mgr.GameOverContinueBtnText = Txt("GameOverContinueLabel", ContinueBtn.gameObject);
		Mgr.NeedTicketImgObj = Img("NeedTicket", ContinueBtn.gameObject).gameObject;

		Mgr.GoHomeMsgObj = Obj("GoHomePanel", CanvasObj);
		Txt("GoHomeMsg", Mgr.GoHomeMsgObj, "모험을 그만두시겠습니까?");
		Btn("GoHomeContinue", Mgr.GoHomeMsgObj, Mgr.OnClickContinueButtonFromGoHomeMessage, "계속하기");
		Btn("GoHomeHome", Mgr.GoHomeMsgObj, Mgr.OnClickGoHomeButtonFromGoHomeMessage, "홈으로");
		Btn("GoHomeRestart", Mgr.GoHomeMsgObj, Mgr.OnClickRestartButtonFromGoHomeMessage, "다시 하기");
		Mgr.RestartWarningText = Txt("RestartWarning", Mgr.GoHomeMsgObj, "입장권이 부족합니다...");
	}

	EffectImageManager Effect(string strName, GameObject Parent, EffectMode Mode)
	{
		// The effect manager goes onto the same object as the Image, and the mode set here is all
		// that tells one effect kind from another.
		GameObject EffectObj = Img(strName, Parent).gameObject;
		EffectImageManager Eff = EffectObj.AddComponent<EffectImageManager>();
		Eff.CurEffMode = Mode;
		return Eff;
	}

	void MakeLoadingCanvas()
	{
		GameObject CanvasObj = Canvas("LoadingCanvas");
		LoadingCanvasManager Mgr = LoadingCanvasMgr = CanvasObj.AddComponent<LoadingCanvasManager>();
		Mgr.GameMgr = GameMgr;
		Mgr.TipImage = Img("TipImage", CanvasObj);
		Mgr.TipTitleText = Txt("TipTitle", CanvasObj);
		Mgr.TipInfoText = Txt("TipInfo", CanvasObj);
		// Twelve tip sprites, Tip0 to Tip11.
		Mgr.arrTipSprite = Many(12, i => Blank("Tip" + i));
	}

	void MakeTutorialCanvas()
	{
		GameObject CanvasObj = Canvas("TutorialCanvas");
		TutorialCanvasManager Mgr = TutorialCanvasMgr = CanvasObj.AddComponent<TutorialCanvasManager>();
		Mgr.GameMgr = GameMgr;
		Mgr.TripeaksGameMgr = TripeaksGameMgr;
		Mgr.TimeCheckMgr = TimeCheckMgr;
		Mgr.SoundMgr = SoundMgr;
		Mgr.BGPanelObj = Img("TutorialBG", CanvasObj).gameObject;
		Mgr.TutorialGuideParentObj = Obj("TutorialGuide", CanvasObj);
		Mgr.GuideText = Txt("GuideText", Mgr.TutorialGuideParentObj);
		// The manager sees these three buttons only by index: Next, Yes, No.
		Mgr.arrTutorialGuideBtnObj = new[] {
			Btn("TutorialNext", Mgr.TutorialGuideParentObj, Mgr.OnClickNextTutorialButton, "다음 ▶").gameObject,
			Btn("TutorialYes", Mgr.TutorialGuideParentObj, Mgr.OnClickStartTutorialButton, "응, 처음이야").gameObject,
			Btn("TutorialNo", Mgr.TutorialGuideParentObj, Mgr.OnClickSkipTutorialButton, "아니, 해봤어").gameObject };
		string[] arrHUD = { "Ticket", "Coin", "Time", "Combo", "Score" };
		// Five HUD guide images named from arrHUD, in the same order.
		Mgr.arrHUDGuideObj = Many(5, i => Img("HUDGuide" + arrHUD[i], CanvasObj).gameObject);
		Mgr.StartTutorialGameBtnObj = Btn("TutorialAdventure", CanvasObj, Mgr.OnClickStartTutorialGameButton, "모험하기").gameObject;
		Mgr.MissionGuideParentObj = Img("MissionGuide", CanvasObj).gameObject;
		Mgr.ItemBtnGuideParentObj = Obj("ItemButtonGuide", CanvasObj);
		Mgr.arrItemBtnGuideObj = Many(7, i => Img("ItemButtonGuide" + i, Mgr.ItemBtnGuideParentObj).gameObject);
		Mgr.RewardImgObj = Img("TutorialReward", CanvasObj).gameObject;
		Mgr.TouchGuideImgObj = Img("TouchGuide", CanvasObj).gameObject;
	}
}
