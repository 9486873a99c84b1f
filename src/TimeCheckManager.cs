/*
 * Drives every wall-clock countdown of the game from FixedUpdate: a daily reset of free tickets
 * and coins, ticket regeneration up to a maximum, three gift cooldowns shown on the piggy canvas,
 * the elapsed time of a Tripeaks round and a short combo window. Each countdown pairs a target
 * DateTime with a boolean flag, and every tick FixedUpdate tests each flagged target against
 * DateTime.Now, then either pushes remaining time to the canvas managers or runs the expiry
 * action. Targets are stored in GameDataManager, so the Reset*TargetDateTime methods copy them
 * into local fields and raise the matching flag. Initialization reconciles tickets earned while
 * the game was closed and arms the other timers.
 */
using UnityEngine;

public class TimeCheckManager : MonoBehaviour {

    public GameDataManager             GameDataMgr;
    public CommonCanvasManager         CommonCanvasMgr;
    public PiggyCanvasManager          PiggyCanvasMgr;
    public GameCanvasManager           GameCanvasMgr;
    public TripeaksGameManager         TripeaksGameMgr;

    /// <summary>
    /// Set through SetCurrentCanvasMode; the gift expiry branches deliver their reward only while
    /// this equals CanvasMode.Piggy.
    /// </summary>
    private CanvasMode                 CurCanvasMode;
    /// <summary>
    /// Each flag gates one countdown in FixedUpdate; while a flag is false its target field is
    /// ignored.
    /// </summary>
    private bool                       bCheckFreeTicketCoin;  
    private bool                       bCheckTicket;
    private bool                       bCheckTicketGift;
    private bool                       bCheckGachaGift;
    private bool                       bCheckUndoGift;
    private bool                       bCheckGameTime;
    private bool                       bCheckCombo;
    /// <summary>
    /// Local copies of targets read from GameDataManager; FreeTicketCoinTgtDT holds the last play
    /// date and is compared by calendar day only.
    /// </summary>
    private System.DateTime            FreeTicketCoinTgtDT;
    private System.DateTime            TicketTgtDT;
    private System.DateTime            TicketGiftTgtDT;
    private System.DateTime            GachaGiftTgtDT;
    private System.DateTime            UndoGiftTgtDT;
    private System.DateTime            StartTripeaksGameDT;    // 플레이 시작 시간
    private System.DateTime            ComboTgtDT;             // 수집 간격의 제한 시간
    /// <summary>
    /// Full gift cooldown of 3 hours, 10800 seconds, used only as the denominator of the progress
    /// ratio sent to the piggy canvas.
    /// </summary>
    private float                      fGiftCoolTimeSec = 3 * 60 * 60;  

    // Use this for initialization
    void Awake () {
        // bCheckGameTime and bCheckCombo are not set here and keep the bool default of false until
        // their Reset methods run.
        bCheckFreeTicketCoin   = false;
        bCheckTicket           = false;
        bCheckTicketGift       = false;
        bCheckGachaGift        = false;
        bCheckUndoGift         = false;
    }

    void FixedUpdate () {

        // One timestamp per tick, so every countdown in this pass is measured against the same
        // instant.
        System.DateTime CurDT = System.DateTime.Now;

        if(bCheckFreeTicketCoin == true)
        {
            CheckFreeTicketAndCoin (CurDT);
        }


        if(bCheckTicket == true)
        {
            double fTimeDiff = (TicketTgtDT - CurDT).TotalSeconds;

            // 시간이 다 됐을 때
            if (fTimeDiff <= 0.0)
            {
                // One ticket is added per expiry, however far CurDT is past the target.
                GameDataMgr.AddTicket (1);

                // 목숨이 꽉 차면 해당 타이머 체크를 종료해야 함
                if (GameDataMgr.GetNumberOfTicket () >= GameDataMgr.GetMaximumNumberOfTicket ())
                {
                    bCheckTicket = false;
                } else {
                     // The next target is stored in GameDataManager first, so
                     // ResetTicketTargetDateTime then reads the new value instead of the expired
                     // one.
                     GameDataMgr.SetTicketTargetDateTime ();
                     ResetTicketTargetDateTime ();
                }
                CommonCanvasMgr.UpdateTicketHUD ();
            } else {
                CommonCanvasMgr.UpdateTicketRemainTime (GetRemainTime (TicketTgtDT, CurDT));
            }
        }

        // 무조껀 열려있기 때문에 열려있으면 항상 시간확인
        if (bCheckTicketGift == true)
        {
            double fTimeDiff = (TicketGiftTgtDT - CurDT).TotalSeconds;

            // 시간이 다 됐을 때
            if (fTimeDiff <= 0.0)
            {
                // Outside the piggy canvas the flag stays raised, so the expired timer is retested
                // every tick and the reward becomes ready once the mode is Piggy; no
                // remaining-time update is sent meanwhile.
                if (CurCanvasMode == CanvasMode.Piggy)
                {
                    CommonCanvasMgr.ShowPiggyButtonNewUpdate (true);
                    PiggyCanvasMgr.ReadyToTicketGiftReward ();
                    bCheckTicketGift = false;
                }
            } else {
                // Share of the cooldown still to run, e.g. 5400 seconds left gives 5400 / 10800 =
                // 0.5; it exceeds 1 if the stored target lies more than 3 hours ahead.
                float fRatio = (float)(fTimeDiff / fGiftCoolTimeSec);
                PiggyCanvasMgr.UpdateTicketGiftRemainTime (GetRemainTime (TicketGiftTgtDT, CurDT),fRatio);
            }
        }

        if(bCheckGachaGift == true)
        {
            double fTimeDiff = (GachaGiftTgtDT - CurDT).TotalSeconds;

            if (fTimeDiff <= 0.0)
            {
                // Same deferral as the ticket gift: delivery waits for the piggy canvas.
                if (CurCanvasMode == CanvasMode.Piggy)
                {
                    CommonCanvasMgr.ShowPiggyButtonNewUpdate (true);
                    PiggyCanvasMgr.ReadyToGachaGiftReward ();
                    bCheckGachaGift = false;
                }
            } else {
                float fRatio = (float)(fTimeDiff / fGiftCoolTimeSec);
                PiggyCanvasMgr.UpdateGachaGiftRemainTime (GetRemainTime (GachaGiftTgtDT, CurDT), fRatio);
            }
        }

        if(bCheckUndoGift == true)
        {
            double fTimeDiff = (UndoGiftTgtDT - CurDT).TotalSeconds;

            if (fTimeDiff <= 0.0)
            {
                // Same rule for the undo gift.
                if (CurCanvasMode == CanvasMode.Piggy)
                {
                    CommonCanvasMgr.ShowPiggyButtonNewUpdate (true);
                    PiggyCanvasMgr.ReadyToUndoGiftReward ();
                    bCheckUndoGift = false;
                }
            }
            else
            {
                float fRatio = (float)(fTimeDiff / fGiftCoolTimeSec);
                PiggyCanvasMgr.UpdateUndoGiftRemainTime (GetRemainTime (UndoGiftTgtDT, CurDT), fRatio);
            }
        }

        if(bCheckGameTime == true)
        {
            // Sends both the formatted text and the raw seconds elapsed since
            // ResetStartTripeaksGameDateTime.
            GameCanvasMgr.UpdateGameTime(GetTripeaksGameTime (CurDT),(CurDT - StartTripeaksGameDT).TotalSeconds);
        }

        if(bCheckCombo == true)
        {
            // The combo expires once, resets in TripeaksGameMgr and stays off until
            // ResetComboDateTime rearms it.
            if(CurDT >= ComboTgtDT)
            {
                TripeaksGameMgr.ResetCombo ();
                bCheckCombo = false;
            }
        }
    }

    public void Initialization()
    {
        System.DateTime CurDT = System.DateTime.Now;

        // Applies the daily reset straight away, before the flag lets FixedUpdate repeat the check
        // every tick.
        FreeTicketCoinTgtDT = GameDataMgr.GetLastPlayDateTime ();
        CheckFreeTicketAndCoin (CurDT);
        bCheckFreeTicketCoin = true;


        int MaxTicket = GameDataMgr.GetMaximumNumberOfTicket();
        int TicketNum = GameDataMgr.GetNumberOfTicket();
        // At or above the maximum no regeneration timer runs.
        if (TicketNum < MaxTicket)
        {
            System.DateTime LastTicketDateTime = GameDataMgr.GetTicketTargetDateTime ();

            // 인터넷이 잘못 됐을 경우 확인하는 로직
            //  현재 시간 빠른 일이 지속된 후 돌아온다면 생기는 문제점 해결
            if(LastTicketDateTime > CurDT)
            {
                // With the target still ahead, nothing was earned offline, so the stored target is
                // loaded and counted down.
                ResetTicketTargetDateTime ();
            } else {
                double fTotalMinuteDiff = (CurDT - LastTicketDateTime).TotalMinutes;
                // One ticket per full 3 minutes past the target, plus one for reaching the target
                // itself; e.g. 7 minutes past gives (int)(7 / 3.0) + 1 = 3.
                int iGetNum = (int)(fTotalMinuteDiff / 3.0) + 1;    
                int NewTicketNum = TicketNum + iGetNum;
                // Example: 2 tickets of a maximum of 5 plus 3 earned reaches 5, so the count is
                // capped and no timer runs.
                if (NewTicketNum >= MaxTicket)
                {
                    GameDataMgr.SetMaximumTicket ();
                    bCheckTicket = false;
                }
                else
                {
                    GameDataMgr.AddTicket (iGetNum);
                    // The target moves forward from the old target by 3 minutes per ticket
                    // granted, keeping partial progress: 7 minutes past with 3 tickets moves it 9
                    // minutes, to 2 minutes after now.
                    System.DateTime NewTicketTargetDateTime = LastTicketDateTime.AddMinutes(3.0 * iGetNum);
                    GameDataMgr.SetTicketTargetDateTime (NewTicketTargetDateTime);
                    ResetTicketTargetDateTime ();
                    
                }
                CommonCanvasMgr.UpdateTicketHUD ();
            }
        }
        else
        {
            bCheckTicket = false;
        }

        // Each gift timer is armed only if its gift is open in the saved data.
        if(GameDataMgr.GetTicketGiftOpen() == true)
        {
            ResetTicketGiftTargetDateTime ();
            bCheckTicketGift = true;
        } else {
            bCheckTicketGift = false;
        }

        if(GameDataMgr.GetGachaGiftOpen() == true)
        {
            ResetGachaGiftTargetDateTime ();
            bCheckGachaGift = true;
        } else {
            bCheckGachaGift = false;
        }

        if(GameDataMgr.GetUndoGiftOpen() == true)
        {
            ResetUndoGiftTargetDateTime ();
            bCheckUndoGift = true;
        } else {
            bCheckUndoGift = false;
        }
    }

    /// <summary>
    /// Resets when CurDT falls on a later calendar date than the stored one, comparing year, then
    /// month, then day, so the time of day never matters; a same or earlier date changes nothing.
    /// </summary>
    public void CheckFreeTicketAndCoin(System.DateTime CurDT)
    {
        // 년도 체크
        if(CurDT.Year > FreeTicketCoinTgtDT.Year)
        {
            this.InitializeFreeTicketAndCoin ();
        }
        else if(CurDT.Year == FreeTicketCoinTgtDT.Year)
        {
            // 월 체크
            if (CurDT.Month > FreeTicketCoinTgtDT.Month)
            {
                this.InitializeFreeTicketAndCoin ();
            }
            else if (CurDT.Month == FreeTicketCoinTgtDT.Month)
            {
                // 일 체크
                if (CurDT.Day > FreeTicketCoinTgtDT.Day)
                {
                    this.InitializeFreeTicketAndCoin ();
                }
            }

        }
    }


    /// <summary>
    /// Saves the new play date first and reads it back last, so later checks compare against today
    /// and do not fire again until the date changes.
    /// </summary>
    private void InitializeFreeTicketAndCoin()
    {
        GameDataMgr.SetLastPlayDateTime ();
        GameDataMgr.SetDefaultFreeTicket ();
        GameDataMgr.SetDefaultFreeCoin ();
        CommonCanvasMgr.UpdateFreeTicket ();
        CommonCanvasMgr.UpdateFreeCoin ();
        FreeTicketCoinTgtDT = GameDataMgr.GetLastPlayDateTime ();
    }

    public void SetCurrentCanvasMode(CanvasMode Mode)
    {
        CurCanvasMode = Mode;
    }

   

    public bool GetTicketCheckingState()
    {
        return bCheckTicket;
    }

    /// <summary>
    /// Must follow any change to GameDataManager's ticket target, since FixedUpdate reads only this
    /// local copy.
    /// </summary>
    public void ResetTicketTargetDateTime()
    {
        TicketTgtDT = GameDataMgr.GetTicketTargetDateTime ();
        bCheckTicket = true;
    }

    public void ResetTicketGiftTargetDateTime()
    {
        TicketGiftTgtDT = GameDataMgr.GetTicketGiftTargetDateTime ();
        bCheckTicketGift = true;
    }

    public void ResetGachaGiftTargetDateTime()
    {
        GachaGiftTgtDT = GameDataMgr.GetGachaGiftTargetDateTime ();
        bCheckGachaGift = true;
    }

    public void ResetUndoGiftTargetDateTime()
    {
        UndoGiftTgtDT = GameDataMgr.GetUndoGiftTargetDateTime ();
        bCheckUndoGift = true;
    }

    /// <summary>
    /// Counting starts at this call; FixedUpdate then reports elapsed time until
    /// StopTritpeaksGameTimeCheck.
    /// </summary>
    public void ResetStartTripeaksGameDateTime()
    {
        StartTripeaksGameDT = System.DateTime.Now;
        bCheckGameTime = true;
    }

    public void ResetComboDateTime()
    {
        // Combo window of 1.5 seconds, or 2.0 when the combo time-up option is open; each call
        // restarts the window from now.
        double fTime = 1.5;
        if(GameDataMgr.GetComboTimeUpOpen() == true)
        {
            fTime = 2.0;
        }
        ComboTgtDT = System.DateTime.Now.AddSeconds (fTime);
        bCheckCombo = true;
    }

    /// <summary>
    /// Formats the time left until TgtDT with hour, minute and second suffixes, each unit truncated
    /// toward zero; a remainder under one second returns an empty string.
    /// </summary>
    private string GetRemainTime(System.DateTime TgtDT, System.DateTime CurDT)
    {
        string RemainTime = string.Empty;

        int RemainTimeHours      = (int)((TgtDT - CurDT).TotalHours);
        int RemainTimeMinutes    = (int)((TgtDT - CurDT).TotalMinutes);
        int RemainTimeSeconds    = (int)((TgtDT - CurDT).TotalSeconds);

        if(RemainTimeSeconds <= 0)
        {
            return RemainTime;
        }

        // From one hour up only hours and leftover minutes show, e.g. 3725 seconds gives 1 hour
        // and 62 - 60 = 2 minutes with seconds dropped, and a zero minute part is omitted; 125
        // seconds gives 2 minutes and 125 - 120 = 5 seconds.
        if(RemainTimeHours > 0)
        {
            RemainTime = RemainTimeHours.ToString () + "시간";
            if((RemainTimeMinutes - (RemainTimeHours * 60)) > 0)
            {
                RemainTime += ((RemainTimeMinutes - (RemainTimeHours * 60)).ToString () + "분");
            }
        }
        else if(RemainTimeMinutes > 0)
        {
            RemainTime = RemainTimeMinutes.ToString () + "분";
            RemainTime += ((RemainTimeSeconds - RemainTimeMinutes*60).ToString () + "초");
        }
        else
        {
            RemainTime = RemainTimeSeconds.ToString () + "초";
        }
        return RemainTime;
    }

    /// <summary>
    /// Same layout as GetRemainTime for the time since StartTripeaksGameDT, but with no empty case:
    /// under one second elapsed yields a seconds text of 0.
    /// </summary>
    private string GetTripeaksGameTime(System.DateTime CurDT)
    {
        string GameTime = string.Empty;

        int GameTimeHours = (int)((CurDT - StartTripeaksGameDT).TotalHours);
        int GameTimeMinutes = (int)((CurDT - StartTripeaksGameDT).TotalMinutes);
        int GameTimeSeconds = (int)((CurDT - StartTripeaksGameDT).TotalSeconds);

        if (GameTimeHours > 0)
        {
            GameTime = GameTimeHours.ToString () + "시간";
            if ((GameTimeMinutes - (GameTimeHours * 60)) > 0)
            {
                GameTime += (GameTimeMinutes - (GameTimeHours * 60)).ToString () + "분";
            }
        } else if (GameTimeMinutes > 0)
        {
            GameTime = GameTimeMinutes.ToString () + "분";
            GameTime += (GameTimeSeconds - GameTimeMinutes * 60).ToString () + "초";
        } else
        {
            GameTime = GameTimeSeconds.ToString () + "초";
        }
        return GameTime;
    }
    /// <summary>
    /// Halts ticket regeneration and refreshes the ticket HUD.
    /// </summary>
    public void StopTicketTimeCheck()
    {
        bCheckTicket = false;
        CommonCanvasMgr.UpdateTicketHUD ();
    }

    public void StopTritpeaksGameTimeCheck()
    {
        bCheckGameTime = false;
    }

    /// <summary>
    /// Cancels a pending combo expiry, so ResetCombo is not called for it.
    /// </summary>
    public void StopComboTimeCheck()
    {
        bCheckCombo = false;
    }
}
