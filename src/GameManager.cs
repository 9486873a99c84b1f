/*
 * Drives the app's screen flow by switching a fixed set of canvas GameObjects according to a
 * CanvasMode, while tracking the previous and current mode. Start caches each canvas's manager
 * component, requests the ads and shows the Start canvas. ShowCanvas hides every canvas and then
 * enables the ones that belong to the new mode. Returning to Home from any mode other than Start
 * goes through the loading canvas, and FinishLoadingCanvasShow later reveals Home and refreshes it
 * based on the previous mode. Game data is saved as one string through GooglePlayManager on pause,
 * on quit and on each return to Home via loading.
 */
using UnityEngine;
using UnityEngine.UI;


public class GameManager : MonoBehaviour
{
    // Canvas Objects
    public GameObject StartCanvasObj;
    public GameObject CommonCanvasObj;
    public GameObject HomeCanvasObj;
    public GameObject StoreCanvasObj;
    public GameObject PiggyCanvasObj;
    public GameObject GameCanvasObj;
    public GameObject LoadingCanvasObj;
    public GameObject TutorialCanvasObj;
    
    public GameDataManager GameDataMgr;
    public SoundManager    SoundMgr;
    public TimeCheckManager TimeCheckMgr;

    public TripeaksGameManager TripeaksGameMgr;

    private CommonCanvasManager   CommonCanvasMgr;
    private HomeCanvasManager     HomeCanvasMgr;
    private StoreCanvasManager    StoreCanvasMgr;
    private PiggyCanvasManager    PiggyCanvasMgr;
    private GameCanvasManager     GameCanvasMgr;
    private LoadingCanvasManager  LoadingCanvasMgr;
    private TutorialCanvasManager TutorialCanvasMgr;

    /// <summary>
    /// PreCanvasMode holds the mode that was current before the latest ShowCanvas change.
    /// FinishLoadingCanvasShow and the first-start check read it to decide what to refresh.
    /// </summary>
    private CanvasMode PreCanvasMode;
    private CanvasMode CurCanvasMode;

    /// <summary>
    /// These are set by SetLastPlayDungeonAndStageIndex and read only when FinishLoadingCanvasShow
    /// returns from Game, to move the dungeon map to that dungeon and stage.
    /// </summary>
    private int nCurLastPlayDungeonIdx;
    private int nCurLastPlayStageIdx;
    
    public GoogleAdsManager GoogleAdsMgr;
    public DataParsingManager DataParsingMgr;

    private void Start()
    {
        // Keeps the device screen from dimming or locking while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // Components are looked up once here, so each canvas object must carry its manager; a
        // missing one leaves null and the first call on it throws.
        CommonCanvasMgr   = CommonCanvasObj.GetComponent<CommonCanvasManager>();
        HomeCanvasMgr     = HomeCanvasObj.GetComponent<HomeCanvasManager>();
        StoreCanvasMgr    = StoreCanvasObj.GetComponent<StoreCanvasManager>();
        PiggyCanvasMgr    = PiggyCanvasObj.GetComponent<PiggyCanvasManager>();
        GameCanvasMgr     = GameCanvasObj.GetComponent<GameCanvasManager>();
        LoadingCanvasMgr  = LoadingCanvasObj.GetComponent<LoadingCanvasManager>();
        TutorialCanvasMgr = TutorialCanvasObj.GetComponent<TutorialCanvasManager>(); 

        // ReadyRewardAds must come before RequestRewardAds, because the latter uses the
        // RewardBasedVideoAd instance the former stores. The banner loads hidden and is first
        // shown on entering Home from Start.
        GoogleAdsMgr.RequestBanner();
        GoogleAdsMgr.RequestInterstitial();
        GoogleAdsMgr.ReadyRewardAds();
        GoogleAdsMgr.RequestRewardAds();

        ShowCanvas(CanvasMode.Start);
    }

    void Update()
    {
        if(Application.platform == RuntimePlatform.Android)
        {
            // GetKeyDown is true only on the frame the key goes down, so the back handler runs once
            // per press.
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                OnTouchBackButtonHWKey();           
            }
            else if( Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu) )
            {
                // GetKey stays true on every frame the key is held, so the last-play time can be
                // written repeatedly during one press.
                GameDataMgr.SetLastPlayDateTime();
            }
        }
    }

    public void ShowCanvas(CanvasMode Mode)
    {
        // Selecting the mode that is already current does nothing: no save, no HUD refresh and no
        // change to PreCanvasMode.
        if(CurCanvasMode == Mode)
            return;

        PreCanvasMode = CurCanvasMode;
        CurCanvasMode = Mode;

        // Animations on the screen being left are stopped before its canvas is deactivated.
        if(PreCanvasMode == CanvasMode.Home)
            HomeCanvasMgr.StopAnimation();

        if(PreCanvasMode == CanvasMode.Home || PreCanvasMode == CanvasMode.Piggy || PreCanvasMode == CanvasMode.Store)
            CommonCanvasMgr.StopAllAnimation();

        // Every canvas is switched off first and the switch re-enables only the set for the new
        // mode. A mode with no case, such as one handled elsewhere, leaves all canvases hidden.
        StartCanvasObj.SetActive(false);
        
        CommonCanvasObj.SetActive(false);
        HomeCanvasObj.SetActive(false);
        StoreCanvasObj.SetActive(false);
        PiggyCanvasObj.SetActive(false);
        GameCanvasObj.SetActive(false);
        LoadingCanvasObj.SetActive(false);
        TutorialCanvasObj.SetActive(false);

        switch(Mode)
        {
            case CanvasMode.Start:
                StartCanvasObj.SetActive(true);
                break;

            case CanvasMode.Home:

                // Coming from Start, Home is shown directly, with the tutorial overlay for
                // tutorial players. From any other mode, data is saved and only the loading canvas
                // is shown; Home appears in FinishLoadingCanvasShow.
                if(PreCanvasMode == CanvasMode.Start)
                {
                    HomeCanvasObj.SetActive(true);
                    CommonCanvasObj.SetActive(true);

                    if(GameDataMgr.IsTutorialTargetPlayer())
                    {
                        TutorialCanvasObj.SetActive(true);
                        TutorialCanvasMgr.StartTutorial();
                    }
                    GoogleAdsMgr.ShowBanner();
                }
                else
                {
                    SaveGameData();
                    LoadingCanvasObj.SetActive(true);
                    LoadingCanvasMgr.StartLoadingAnimation();
                }
                break;

            case CanvasMode.Store:
                StoreCanvasObj.SetActive(true);
                CommonCanvasObj.SetActive(true);
                break;

            case CanvasMode.Piggy:
                PiggyCanvasObj.SetActive(true);
                CommonCanvasObj.SetActive(true);
                PiggyCanvasMgr.UpdateNumberOfGacha();
                break;

            case CanvasMode.Game:
                GameCanvasObj.SetActive(true);
                break;
        }

        // Ticket and coin displays are refreshed for every mode except Game and Start. This
        // includes Home reached via loading, even though the common canvas is still inactive at
        // that point.
        if(CurCanvasMode != CanvasMode.Game && CurCanvasMode != CanvasMode.Start)
        {
            CommonCanvasMgr.UpdateFreeTicket();
            CommonCanvasMgr.UpdateFreeCoin();
        }

        // first start
        if(PreCanvasMode == CanvasMode.Start)
        {
            // On leaving Start, time checking is activated and initialised before the main BGM
            // starts, so the check below reaches the new manager.
            TimeCheckMgr.gameObject.SetActive(true);
            TimeCheckMgr.Initialization();
            
            SoundMgr.PlayMainBGM();
        }

        // TimeCheck
        if(TimeCheckMgr.gameObject.activeSelf)
            TimeCheckMgr.SetCurrentCanvasMode(CurCanvasMode);
    }

    /// <summary>
    /// PreCanvasMode still names the mode before Home, because nothing has changed the mode since
    /// ShowCanvas(Home). For example, coming back from Game refreshes the map to the stored dungeon
    /// and stage plus both HUDs. Coming from Piggy or Store refreshes both card-pack views.
    /// </summary>
    public void FinishLoadingCanvasShow()
    {
        LoadingCanvasObj.SetActive(false);
        HomeCanvasObj.SetActive(true);
        CommonCanvasObj.SetActive(true);

        if(PreCanvasMode == CanvasMode.Game) 
        {
            HomeCanvasMgr.UpdateDungeonMap(nCurLastPlayDungeonIdx, nCurLastPlayStageIdx);
            CommonCanvasMgr.UpdateTicketHUD();
            CommonCanvasMgr.UpdateCoinHUD();
        }
        else if(PreCanvasMode == CanvasMode.Piggy || PreCanvasMode == CanvasMode.Store)   
        {
            HomeCanvasMgr.UpdateMyCardPack();
            HomeCanvasMgr.UpdateCardPack();
        }
    }

    public void ShowCommonCanvas(bool bShowFlag)
    {
        CommonCanvasObj.SetActive(bShowFlag);

        // Ticket and coin displays are refreshed only when the canvas is being shown.
        if(bShowFlag)
        {
            CommonCanvasMgr.UpdateTicketHUD();
            CommonCanvasMgr.UpdateCoinHUD();
        }
    }

    public void StartTripeaksGame(int nDungeonIdx, int nStageIdx, int nCardPackIdx)
    {
        // This does not change the canvas mode. Touch blocking is set before both the game logic
        // and the game canvas receive the same dungeon, stage and card-pack indices.
        SoundMgr.PlayGameBGM(nDungeonIdx);
        
        TripeaksGameMgr.SetDoNotTouchFlag(true);
        TripeaksGameMgr.StartGame(nDungeonIdx, nStageIdx, nCardPackIdx);
        GameCanvasMgr.StartGame(nDungeonIdx, nStageIdx, nCardPackIdx);
    }

    public void SetLastPlayDungeonAndStageIndex(int nLastPlayDungeonIdx, int nLastPlayStageIdx)
    {
        nCurLastPlayDungeonIdx = nLastPlayDungeonIdx;
        nCurLastPlayStageIdx   = nLastPlayStageIdx;
    }

    public void StartTutorialTripeaksGame()
    {
        TripeaksGameMgr.SetDoNotTouchFlag(true);
        TripeaksGameMgr.StartTutorialGame();
        GameCanvasMgr.StartTutorialGame();
    }

    /// <summary>
    /// bBoardCompleation defaults to false and is passed straight to the tutorial canvas.
    /// </summary>
    public void ContinueTutorialForTripeaksGame(bool bBoardCompleation = false)
    {
        TutorialCanvasObj.SetActive(true);
        TutorialCanvasMgr.StartTripeaksGameTutorial(bBoardCompleation);
    }

    public void FinishTutorial()
    {
        // A finished tutorial grants one gacha and flags the piggy button as new; SkipTutorial
        // grants neither. If Home is already the current mode, ShowCanvas returns without changing
        // anything.
        GameDataMgr.FinishTutorial();
        GameDataMgr.AddGacha(1);
        ShowCanvas(CanvasMode.Home);
        CommonCanvasMgr.ShowPiggyButtonNewUpdate(true);
    }

    public void SkipTutorial()
    {
        GameDataMgr.FinishTutorial();
        ShowCanvas(CanvasMode.Home);
    }

    public void OnTouchBackButtonHWKey()
    {
        // The hardware back key is ignored entirely while the player is still a tutorial target.
        if(GameDataMgr.IsTutorialTargetPlayer())
            return;

        switch(CurCanvasMode)
        {
            // A back press opens the quit prompt on Home, and on Store or Piggy only when no
            // purchase or gacha animation is in progress. In Game it goes home unless touches are
            // blocked. Other modes ignore it.
            case CanvasMode.Store:
                if(!StoreCanvasMgr.GetBuyingFlag())
                    CommonCanvasMgr.ShowGameQuitMessage();
                break;

            case CanvasMode.Home:
                CommonCanvasMgr.ShowGameQuitMessage();
                break;

            case CanvasMode.Piggy:
                if(!PiggyCanvasMgr.GetGachaAnimationFalg())
                    CommonCanvasMgr.ShowGameQuitMessage();
                break;

            case CanvasMode.Game:
                if(!GameCanvasMgr.GetDoNotTouchButtonAndCard())
                    GameCanvasMgr.OnClickGoHomeButton();
                break;
        }
    }

    void OnApplicationPause(bool pause)
    {
        // pause is true when the app goes to the background, so data is saved and the time is
        // stamped before the process may be stopped.
        if(pause)
        {
            SaveGameData();
            GameDataMgr.SetLastPlayDateTime();
        }
    }

    public void GameQuit()
    {
        SaveGameData();
        GameDataMgr.SetLastPlayDateTime();

        // On Android the activity is moved to the back instead of terminating, so the process
        // keeps running. Data is saved first on every platform.
        if(Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call<bool>("moveTaskToBack", true);
        }
        else
            Application.Quit();
    }

    void OnApplicationQuit()
    {
        SaveGameData();
        GameDataMgr.SetLastPlayDateTime();
    }

    public void SaveGameData()
    {
        // The cloud save is a single string built from these four sections, always in this order.
        string file_content = DataParsingMgr.GetPlayerInformation() +
                              DataParsingMgr.GetPiggyInformation() +
                              DataParsingMgr.GetPiggyEffectInformation() +
                              DataParsingMgr.GetDungeonInformation();

        GooglePlayManager.GetInstance().SaveToCloud(file_content);
    }

    /// <summary>
    /// Refreshes the HUDs, home and piggy views whether or not their canvases are active. The
    /// dungeon map uses the last indices stored in GameDataMgr, not the nCurLastPlay fields.
    /// </summary>
    public void UpdateCanvas()
    {
        CommonCanvasMgr.UpdateCoinHUD();
        CommonCanvasMgr.UpdateTicketHUD();
        HomeCanvasMgr.UpdateCardPack();
        HomeCanvasMgr.UpdateDungeonMap(GameDataMgr.GetLastDungeonIndex(), GameDataMgr.GetLastStageIndex());
        HomeCanvasMgr.UpdateMyCardPack();
        PiggyCanvasMgr.UpdateMyPiggy();
        PiggyCanvasMgr.UpdateNumberOfGacha();
    }
}
