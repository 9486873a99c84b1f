/*
 * Keeps the player's save data in Unity PlayerPrefs and holds fixed per-dungeon tables for board
 * size, stage completion score and missions. Start fills in each of its listed keys that is
 * missing, saves once, then builds the tables, so the table getters depend on Start having run.
 * Counters such as tickets, gacha, undo and coins are not cached in fields: each call reads the
 * stored value, changes it and writes it back with an immediate Save. Dates are stored as the
 * decimal string of DateTime.ToBinary, with "None" marking an unset date. The 18 piggy flags,
 * indexed 0 to 17, record the collection and also gate gifts, item unlocks and the ticket
 * cooldown.
 */
using UnityEngine;
using System;



/// <summary>
/// As a MonoBehaviour it has to sit on an active scene object for Start to run. Until Start runs,
/// the three table fields are null and the dungeon getters throw NullReferenceException.
/// </summary>
public class GameDataManager : MonoBehaviour
{
    /// <summary>
    /// Board card count for each dungeon, indexed by dungeon number from 0. It is filled in
    /// SetDungeonInformation and read by GetDungeonInformation.
    /// </summary>
    private int[] arrNumOfBoardCard;
    /// <summary>
    /// Flattened dungeon-by-stage table: entry dungeon * nMaxStageIdx + stage holds that stage's
    /// completion score. For example, dungeon 1 stage 0 is entry 10 and dungeon 9 stage 9 is entry
    /// 99.
    /// </summary>
    private int[] arrStageCompletionScore;
    /// <summary>
    /// Two mission slots per dungeon. GetDungeonMissionInformation returns column 0 for stage index
    /// 4 and column 1 for stage index 9.
    /// </summary>
    private MissionCondition[ , ] arrMissionCondition;


    private bool bFirstPlay;
    /// <summary>
    /// Held only in memory. Start sets it only when LastPlayDT is absent and FinishTutorial clears
    /// it, so it is false on every launch after the first one that saved LastPlayDT.
    /// </summary>
    private bool bTutorialTgt;


    /// <summary>
    /// Ticket count written on first launch and by SetMaximumTicket. AddTicket does not cap against
    /// it.
    /// </summary>
    private int nMaxTicket = 20;


    /// <summary>
    /// Total number of piggy kinds. It matches the indices 0 to 17 handled by every piggy switch in
    /// this class.
    /// </summary>
    private int nNumOfPiggy = 18;


    private int nMaxDungeonIdx = 10;    //  최대 던전 수
    private int nMaxStageIdx = 10;      //  던전 당 최대 스테이지 수
    /// <summary>
    /// Total number of card packs. GetNumverOfCollectedCardPack counts 1 plus four flags, so its
    /// result reaches this value when all four flags are 1.
    /// </summary>
    private int nMaxCardPack = 5;


    //  게임 시작 시 데이터 초기화 및 체크
    void Start()
    {
        // LastPlayDT doubles as the first-launch marker. It is absent only if no earlier Start has
        // saved it, so the first-play and tutorial flags are raised here and only here.
        if ( !PlayerPrefs.HasKey( "LastPlayDT" ) )
        {
            PlayerPrefs.SetString( "LastPlayDT", "None" );
            bFirstPlay = true;
            bTutorialTgt = true;
        }
        // Each block writes only when its key is missing, so values saved on earlier launches keep
        // their current contents and are never reset by a later Start.
        if ( !PlayerPrefs.HasKey( "Ticket" ) )
        {
            PlayerPrefs.SetInt( "Ticket", nMaxTicket );
        }
        if ( !PlayerPrefs.HasKey( "TicketTgtDT" ) )
        {
            // "None" is the unset marker. Every date getter in this class turns it into
            // DateTime.Now instead of parsing it.
            PlayerPrefs.SetString( "TicketTgtDT", "None" );
        }
        if ( !PlayerPrefs.HasKey( "Gacha" ) )
        {
            PlayerPrefs.SetInt( "Gacha", 0 );
        }
        if ( !PlayerPrefs.HasKey( "Undo" ) )
        {
            PlayerPrefs.SetInt( "Undo", 5 );
        }
        if ( !PlayerPrefs.HasKey( "Coin" ) )
        {
            PlayerPrefs.SetInt( "Coin", 0 );
        }
        if ( !PlayerPrefs.HasKey( "FreeTicket" ) )
        {
            // The free counters start at 5, the same value that SetDefaultFreeTicket and
            // SetDefaultFreeCoin restore later.
            PlayerPrefs.SetInt( "FreeTicket", 5 );
        }
        if ( !PlayerPrefs.HasKey( "FreeCoin" ) )
        {
            PlayerPrefs.SetInt( "FreeCoin", 5 );
        }
        if ( !PlayerPrefs.HasKey( "LastCardPack" ) )
        {
            PlayerPrefs.SetInt( "LastCardPack", 0 );
        }
        if ( !PlayerPrefs.HasKey( "BWCardPack" ) )
        {
            PlayerPrefs.SetInt( "BWCardPack", 0 );
        }
        if (!PlayerPrefs.HasKey("BGMOption"))
        {
            // Both sound options default to the raw value 2. The option getters pass the stored
            // integer through unchanged.
            PlayerPrefs.SetInt( "BGMOption", 2 );
        }
        if (!PlayerPrefs.HasKey("EffSoundOption"))
        {
            PlayerPrefs.SetInt( "EffSoundOption", 2 );
        }
        if (!PlayerPrefs.HasKey("JustPiggy"))
        {
            // Each piggy flag stays 0 until CollectePiggy writes 1 for its index.
            // GetNumberOfCollectedPiggy adds these stored values directly.
            PlayerPrefs.SetInt( "JustPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("PinkPiggy"))
        {
            PlayerPrefs.SetInt( "PinkPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("SpotPiggy"))
        {
            PlayerPrefs.SetInt( "SpotPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("BlackPiggy"))
        {
            PlayerPrefs.SetInt( "BlackPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("GentlePiggy"))
        {
            PlayerPrefs.SetInt( "GentlePiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("ShyPiggy"))
        {
            PlayerPrefs.SetInt( "ShyPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("SamoaPiggy"))
        {
            PlayerPrefs.SetInt( "SamoaPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("FlowerPiggy"))
        {
            PlayerPrefs.SetInt( "FlowerPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("PunkPiggy"))
        {
            PlayerPrefs.SetInt( "PunkPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("PiratePiggy"))
        {
            PlayerPrefs.SetInt( "PiratePiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("NerdPiggy"))
        {
            PlayerPrefs.SetInt( "NerdPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("ProfPiggy"))
        {
            PlayerPrefs.SetInt( "ProfPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("ElitPiggy"))
        {
            PlayerPrefs.SetInt( "ElitPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("PartyPiggy"))
        {
            PlayerPrefs.SetInt( "PartyPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("CrossPiggy"))
        {
            PlayerPrefs.SetInt( "CrossPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("BullPiggy"))
        {
            PlayerPrefs.SetInt( "BullPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("HulkPiggy"))
        {
            PlayerPrefs.SetInt( "HulkPiggy", 0 );
        }
        if (!PlayerPrefs.HasKey("GoldPiggy"))
        {
            PlayerPrefs.SetInt( "GoldPiggy", 0 );
        }
        // The three timed gift targets start as "None", so each reads back as the current time
        // until a reward call stores a real target.
        if ( !PlayerPrefs.HasKey( "TicketGiftTgtDT" ) )
        {
            PlayerPrefs.SetString( "TicketGiftTgtDT", "None" );
        }
        if ( !PlayerPrefs.HasKey( "GachaGiftTgtDT" ) )
        {
            PlayerPrefs.SetString( "GachaGiftTgtDT", "None" );
        }
        if ( !PlayerPrefs.HasKey( "UndoGiftTgtDT" ) )
        {
            PlayerPrefs.SetString( "UndoGiftTgtDT", "None" );
        }
        // Card-pack gift flags go from 0 to 1 once claimed. The same keys also feed
        // GetNumverOfCollectedCardPack.
        if ( !PlayerPrefs.HasKey( "PinkGiftReward" ) )
        {
            PlayerPrefs.SetInt( "PinkGiftReward", 0 );
        }
        if ( !PlayerPrefs.HasKey( "BlackGiftReward" ) )
        {
            PlayerPrefs.SetInt( "BlackGiftReward", 0 );
        }
        if ( !PlayerPrefs.HasKey( "FlowerGiftReward" ) )
        {
            PlayerPrefs.SetInt( "FlowerGiftReward", 0 );
        }
        // Last dungeon and last stage start at 0, the first entry of each table.
        if ( !PlayerPrefs.HasKey( "LastDungeon" ) )
        {
            PlayerPrefs.SetInt( "LastDungeon", 0 );
        }
        if ( !PlayerPrefs.HasKey( "LastStage" ) )
        {
            PlayerPrefs.SetInt( "LastStage", 0 );
        }
        // A single Save flushes all the seeded defaults together instead of once per key.
        PlayerPrefs.Save();


        // The tables live only in memory, so they are rebuilt on every launch after the prefs have
        // been seeded.
        SetDungeonInformation();
    }


    //  데이터 저장
    public bool IsTutorialTargetPlayer ()
    {
        return bTutorialTgt;
    }
    /// <summary>
    /// Nothing is written to PlayerPrefs here. The flag stays off on later launches only because
    /// Start has already saved LastPlayDT during the first launch.
    /// </summary>
    public void FinishTutorial ()
    {
        bTutorialTgt = false;
    }
    public void SetLastPlayDateTime ()
    {
        // ToBinary packs the ticks and the DateTimeKind into one long. It is stored as a decimal
        // string so GetLastPlayDateTime can restore it with FromBinary.
        PlayerPrefs.SetString( "LastPlayDT", DateTime.Now.ToBinary().ToString() );
        PlayerPrefs.Save();
    }
    public DateTime GetLastPlayDateTime ()
    {
        string strDT = PlayerPrefs.GetString( "LastPlayDT" );
        // An unset date returns the current moment, so the difference between now and the result
        // is about zero on a first launch.
        if ( strDT == "None" )
        {
            return DateTime.Now;
        }
        else
        {
            // Any stored text other than "None" must be a decimal long, or Convert.ToInt64 throws
            // FormatException.
            return DateTime.FromBinary( Convert.ToInt64( strDT ) );
        }
    }
    public void AddTicket( int nAddedTicketNum )
    {
        // Adds to the stored count with no upper limit, so rewards can push tickets above
        // nMaxTicket. For example, 19 plus 3 stores 22.
        int nCurTicketNum = GetNumberOfTicket();
        int nAddTicketNum = nCurTicketNum + nAddedTicketNum;
        PlayerPrefs.SetInt( "Ticket", nAddTicketNum );
        PlayerPrefs.Save();
    }
    public void SetMaximumTicket()
    {
        // Refills to nMaxTicket and overwrites the stored count, whether it was higher or lower.
        PlayerPrefs.SetInt( "Ticket", nMaxTicket );
        PlayerPrefs.Save();
    }
    public void UseTicket ( int nUsedTicket )
    {
        int nCurTicketNum = GetNumberOfTicket();
        int nCountTicketNum = nCurTicketNum - nUsedTicket;
        // Clamped at zero: using 3 tickets with 2 left stores 0, not -1.
        if ( nCountTicketNum < 0 )
        {
            nCountTicketNum = 0;
        }
        PlayerPrefs.SetInt( "Ticket", nCountTicketNum );
        PlayerPrefs.Save();
    }
    public int GetNumberOfTicket ()
    {
        return PlayerPrefs.GetInt( "Ticket" );
    }
    public void SetTicketTargetDateTime ()
    {
        // The cooldown is 1.5 minutes when piggy 10 is collected and 2 minutes otherwise. Both are
        // counted from the moment of this call, not from the previous target.
        if ( GetTicketCoolTimeDownOpen() )
        {
            DateTime dt = DateTime.Now.AddMinutes( 1.5f );
            PlayerPrefs.SetString( "TicketTgtDT", dt.ToBinary().ToString() );
        }
        else
        {
            DateTime dt = DateTime.Now.AddMinutes( 2f );
            PlayerPrefs.SetString( "TicketTgtDT", dt.ToBinary().ToString() );
        }
        PlayerPrefs.Save();
    }
    public void SetTicketTargetDateTime ( DateTime TicketTgtDT )
    {
        // Overload that stores a target supplied by the caller, in the same ToBinary string format
        // as the parameterless version.
        PlayerPrefs.SetString( "TicketTgtDT", TicketTgtDT.ToBinary().ToString() );
        PlayerPrefs.Save();
    }
    public DateTime GetTicketTargetDateTime ()
    {
        string strDT = PlayerPrefs.GetString( "TicketTgtDT" );
        // With "None" this returns the current time, so an unset ticket target equals now.
        // Otherwise the stored long is decoded.
        if ( strDT == "None" )
        {
            return DateTime.Now;
        }
        else
        {
            return DateTime.FromBinary( Convert.ToInt64( strDT ) );
        }
    }
    public int GetMaximumNumberOfTicket ()
    {
        return nMaxTicket;
    }
    public void AddGacha (int nAddedGacha)
    {
        // Same read, add, save pattern as AddTicket, with no cap and no check on the sign of the
        // argument.
        int nCurGanchaNum = PlayerPrefs.GetInt( "Gacha" );
        int nAddGanchaNum = nCurGanchaNum + nAddedGacha;
        PlayerPrefs.SetInt( "Gacha", nAddGanchaNum );
        PlayerPrefs.Save();
    }
    public void UseGacha ()
    {
        int nCurGanchaNum = PlayerPrefs.GetInt( "Gacha" );
        // Always consumes exactly one gacha. At 0 the stored value stays 0.
        int nCountGanchaNum = nCurGanchaNum - 1;
        if ( nCountGanchaNum < 0 )
        {
            nCountGanchaNum = 0;
        }
        PlayerPrefs.SetInt( "Gacha", nCountGanchaNum );
        PlayerPrefs.Save();
    }
    public int GetNumberOfGacha ()
    {
        return PlayerPrefs.GetInt( "Gacha" );
    }
    public void AddUndo( int nAddedUndo )
    {
        // Read, add, save with no cap. Start seeds this counter with 5 undos.
        int nCurUndoNum = PlayerPrefs.GetInt( "Undo" );
        int nAddUndoNum = nCurUndoNum + nAddedUndo;
        PlayerPrefs.SetInt( "Undo", nAddUndoNum );
        PlayerPrefs.Save();
    }
    public void UseUndo ()
    {
        int nCurUndoNum = PlayerPrefs.GetInt( "Undo" );
        // Consumes one undo. The result is clamped so the stored count never drops below 0 through
        // this method.
        int nCountUndoNum = nCurUndoNum - 1;
        if ( nCountUndoNum < 0 )
        {
            nCountUndoNum = 0;
        }
        PlayerPrefs.SetInt( "Undo", nCountUndoNum );
        PlayerPrefs.Save();
    }
    public int GetNumberOfUndo ()
    {
        return PlayerPrefs.GetInt( "Undo" );
    }
    public void AddCoin( int nAddedCoin )
    {
        int nCurCoin = GetCoin();
        int nAddCoin = nCurCoin + nAddedCoin;
        PlayerPrefs.SetInt( "Coin", nAddCoin );
        PlayerPrefs.Save();
    }
    public void UseCoin ( int nUsedCoin )
    {
        // Unlike the ticket, gacha and undo methods, there is no clamp here. The difference is
        // stored as it is, so 10 coins minus 15 stores -5.
        int nCurCoin = GetCoin();
        int nCountCoin = nCurCoin - nUsedCoin;
        PlayerPrefs.SetInt( "Coin", nCountCoin );
        PlayerPrefs.Save();
    }
    public int GetCoin ()
    {
        return PlayerPrefs.GetInt( "Coin" );
    }
    public void SetDefaultFreeTicket ()
    {
        // Resets the free-ticket count to 5, whatever its current value.
        PlayerPrefs.SetInt( "FreeTicket", 5 );
        PlayerPrefs.Save();
    }
    public void UseFreeTicket ()
    {
        int nCountFreeTicket = PlayerPrefs.GetInt( "FreeTicket" );
        --nCountFreeTicket;
        // The <= test has the same effect as < here: decrementing from 0 gives -1, which is stored
        // as 0.
        if ( nCountFreeTicket <= 0 )
        {
            nCountFreeTicket = 0;
        }
        PlayerPrefs.SetInt( "FreeTicket", nCountFreeTicket );
        PlayerPrefs.Save();
    }
    public int GetFreeTicket ()
    {
        return PlayerPrefs.GetInt( "FreeTicket" );
    }
    public void SetDefaultFreeCoin ()
    {
        // Resets the free-coin count to 5, matching the default that Start seeds.
        PlayerPrefs.SetInt( "FreeCoin", 5 );
        PlayerPrefs.Save();
    }
    public void UseFreeCoin ()
    {
        int nCountFreeCoin = PlayerPrefs.GetInt( "FreeCoin" );
        --nCountFreeCoin;
        // Same pattern as UseFreeTicket: one is removed per call, and the count floors at 0.
        if ( nCountFreeCoin <= 0 )
        {
            nCountFreeCoin = 0;
        }
        PlayerPrefs.SetInt( "FreeCoin", nCountFreeCoin );
        PlayerPrefs.Save();
    }
    public int GetFreeCoin ()
    {
        return PlayerPrefs.GetInt( "FreeCoin" );
    }
    public void SetLastCardPack ( int nCardPackIdx )
    {
        // The index is stored without any range check.
        PlayerPrefs.SetInt( "LastCardPack", nCardPackIdx );
        PlayerPrefs.Save();
    }
    public int GetLastCardPack ()
    {
        return PlayerPrefs.GetInt( "LastCardPack" );
    }
    public void BuyBWCardPack ()
    {
        // One-way flag: nothing in this class sets BWCardPack back to 0. It is also counted by
        // GetNumverOfCollectedCardPack.
        PlayerPrefs.SetInt( "BWCardPack", 1 );
        PlayerPrefs.Save();
    }
    public bool BWCardPackCollection ()
    {
        int nBuyCardPack = PlayerPrefs.GetInt( "BWCardPack" );
        bool bBuy = true;
        // Any nonzero stored value counts as bought, not just 1.
        if ( nBuyCardPack == 0 ) bBuy = false;

        return bBuy;
    }
    public void SetBGMOption ( int nOption )
    {
        // Stores the option as given. The only value this class writes itself is the default 2
        // from Start.
        PlayerPrefs.SetInt( "BGMOption", nOption );
        PlayerPrefs.Save();
    }
    public int GetBGMOption ()
    {
        return PlayerPrefs.GetInt( "BGMOption" );
    }
    public void SetEffectSoundOption ( int nOption )
    {
	    PlayerPrefs.SetInt( "EffSoundOption", nOption );
	    PlayerPrefs.Save();
    }
    public int GetEffectSoundOption ()
    {
	    return PlayerPrefs.GetInt( "EffSoundOption" );
    }
    public void CollectePiggy ( int nPiggyIdx )
    {
        // Maps piggy index 0 to 17 to its own key and sets that key to 1. Indices outside that
        // range write nothing, but Save still runs. Collecting the same piggy twice changes
        // nothing, because the flag is set rather than incremented.
        switch ( nPiggyIdx )
        {
            case 0:
                PlayerPrefs.SetInt( "JustPiggy", 1 );
                break;
            case 1:
                PlayerPrefs.SetInt( "PinkPiggy", 1 );
                break;
            case 2:
                PlayerPrefs.SetInt( "SpotPiggy", 1 );
                break;
            case 3:
                PlayerPrefs.SetInt( "BlackPiggy", 1 );
                break;
            case 4:
                PlayerPrefs.SetInt( "GentlePiggy", 1 );
                break;
            case 5:
                PlayerPrefs.SetInt( "ShyPiggy", 1 );
                break;
            case 6:
                PlayerPrefs.SetInt( "SamoaPiggy", 1 );
                break;
            case 7:
                PlayerPrefs.SetInt( "FlowerPiggy", 1 );
                break;
            case 8:
                PlayerPrefs.SetInt( "PunkPiggy", 1 );
                break;
            case 9:
                PlayerPrefs.SetInt( "PiratePiggy", 1 );
                break;
            case 10:
                PlayerPrefs.SetInt( "NerdPiggy", 1 );
                break;
            case 11:
                PlayerPrefs.SetInt( "ProfPiggy", 1 );
                break;
            case 12:
                PlayerPrefs.SetInt( "ElitPiggy", 1 );
                break;
            case 13:
                PlayerPrefs.SetInt( "PartyPiggy", 1 );
                break;
            case 14:
                PlayerPrefs.SetInt( "CrossPiggy", 1 );
                break;
            case 15:
                PlayerPrefs.SetInt( "BullPiggy", 1 );
                break;
            case 16:
                PlayerPrefs.SetInt( "HulkPiggy", 1 );
                break;
            case 17:
                PlayerPrefs.SetInt( "GoldPiggy", 1 );
                break;
            default:
                break;
        }
        PlayerPrefs.Save();
    }
    public bool GetPiggyCollection ( int nPiggyIdx )
    {
        int nPiggy = 0;
        // Uses the same index-to-key mapping as CollectePiggy, so the two switches must stay in
        // step. An unknown index leaves nPiggy at 0 and returns false.
        switch ( nPiggyIdx )
        {
            case 0:
                nPiggy = PlayerPrefs.GetInt( "JustPiggy" );
                break;
            case 1:
                nPiggy = PlayerPrefs.GetInt( "PinkPiggy" );
                break;
            case 2:
                nPiggy = PlayerPrefs.GetInt( "SpotPiggy" );
                break;
            case 3:
                nPiggy = PlayerPrefs.GetInt( "BlackPiggy" );
                break;
            case 4:
                nPiggy = PlayerPrefs.GetInt( "GentlePiggy" );
                break;
            case 5:
                nPiggy = PlayerPrefs.GetInt( "ShyPiggy" );
                break;
            case 6:
                nPiggy = PlayerPrefs.GetInt( "SamoaPiggy" );
                break;
            case 7:
                nPiggy = PlayerPrefs.GetInt( "FlowerPiggy" );
                break;
            case 8:
                nPiggy = PlayerPrefs.GetInt( "PunkPiggy" );
                break;
            case 9:
                nPiggy = PlayerPrefs.GetInt( "PiratePiggy" );
                break;
            case 10:
                nPiggy = PlayerPrefs.GetInt( "NerdPiggy" );
                break;
            case 11:
                nPiggy = PlayerPrefs.GetInt( "ProfPiggy" );
                break;
            case 12:
                nPiggy = PlayerPrefs.GetInt( "ElitPiggy" );
                break;
            case 13:
                nPiggy = PlayerPrefs.GetInt( "PartyPiggy" );
                break;
            case 14:
                nPiggy = PlayerPrefs.GetInt( "CrossPiggy" );
                break;
            case 15:
                nPiggy = PlayerPrefs.GetInt( "BullPiggy" );
                break;
            case 16:
                nPiggy = PlayerPrefs.GetInt( "HulkPiggy" );
                break;
            case 17:
                nPiggy = PlayerPrefs.GetInt( "GoldPiggy" );
                break;
            default:
                break;
        }
        bool bCollection = true;
        // Any nonzero stored value counts as collected.
        if ( nPiggy == 0 )  bCollection = false;

        return bCollection;
    }
    public int GetNumberOfCollectedPiggy ()
    {
        int nNumOfTotalPiggy = 0;

        // Adds the raw flag values instead of counting the nonzero ones. The total equals the
        // number of piggies collected while each flag holds 0 or 1, as every write in this class
        // ensures; for example, flags set for indices 0, 1 and 14 give 3.
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "JustPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "PinkPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "SpotPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "BlackPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "GentlePiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "ShyPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "SamoaPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "FlowerPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "PunkPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "PiratePiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "NerdPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "ProfPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "ElitPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "PartyPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "CrossPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "BullPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "HulkPiggy" );
        nNumOfTotalPiggy += PlayerPrefs.GetInt( "GoldPiggy" );

        return nNumOfTotalPiggy;
    }
    public int GetNumberOfAllPiggy ()
    {
        // The constant 18, not a stored value. It pairs with GetNumberOfCollectedPiggy for
        // collection progress.
        return nNumOfPiggy;
    }
    public string GetPiggyName ( int nPiggyIdx )
    {
        string strPiggyName = string.Empty;
        // Returns the Korean display name for each index. Any index outside 0 to 17 returns
        // string.Empty.
        switch ( nPiggyIdx )
        {
            case 0:
                strPiggyName = "저스트 피기";
                break;
            case 1:
                strPiggyName = "핑크 피기";
                break;
            case 2:
                strPiggyName = "땡땡 피기";
                break;
            case 3:
                strPiggyName = "블랙 피기";
                break;
            case 4:
                strPiggyName = "신사 피기";
                break;
            case 5:
                strPiggyName = "부끄 피기";
                break;
            case 6:
                strPiggyName = "사모아 피기";
                break;
            case 7:
                strPiggyName = "꽃 피기";
                break;
            case 8:
                strPiggyName = "펑크 피기";
                break;
            case 9:
                strPiggyName = "해적 피기";
                break;
            case 10:
                strPiggyName = "덕후 피기";
                break;
            case 11:
                strPiggyName = "교수 피기";
                break;
            case 12:
                strPiggyName = "엘리트 피기";
                break;
            case 13:
                strPiggyName = "파티 피기";
                break;
            case 14:
                strPiggyName = "크로스 피기";
                break;
            case 15:
                strPiggyName = "황소 피기";
                break;
            case 16:
                strPiggyName = "헐크 피기";
                break;
            case 17:
                strPiggyName = "골드 피기";
                break;
            default:
                break;
        }

        return strPiggyName;
    }
    public PiggyType GetPiggyInformation ( int nPiggyIdx, ref string[] arrPiggyInfo )
    {
        PiggyType Type = PiggyType.Base;
        // Fills slots 0 to 6 of the caller's array: the name, the category label, the ability
        // text, then four lines of description. The array must already hold at least seven
        // elements, because the method never allocates one. An unknown index leaves the array
        // untouched and returns Base.
        switch ( nPiggyIdx )
        {
            case 0:
            {
                arrPiggyInfo[0] = "저스트 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "기본 점수 증가";
                arrPiggyInfo[3] = "특징도 없고, 잘하는 것도 없어요...";
                arrPiggyInfo[4] = "늘상 먹고, 자고, 먹고, 자지요...";
                arrPiggyInfo[5] = "진짜 그냥 피기에요...";
                arrPiggyInfo[6] = "열심히는 합니다!!!";
                Type = PiggyType.Base;
                break;
            }
            case 1:
            {
                arrPiggyInfo[0] = "핑크 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "카드팩 획득";
                arrPiggyInfo[3] = "셀카 찍는 것과 SNS를 좋아해요.";
                arrPiggyInfo[4] = "양 볼에 있는 볼터치는";
                arrPiggyInfo[5] = "자연산이랍니다.";
                arrPiggyInfo[6] = "핑크는 진리에요!!!";
                Type = PiggyType.Gift;
                break;
            }
            case 2:
            {
                arrPiggyInfo[0] = "땡땡 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "조커 아이템 사용 가능";
                arrPiggyInfo[3] = "블랙 피기와는 절친이었어요...";
                arrPiggyInfo[4] = "그가 자신의 땡땡이 무늬를";
                arrPiggyInfo[5] = "놀리기 전 까지는요...";
                arrPiggyInfo[6] = "단색은 지루하잖아요~";
                Type = PiggyType.Item;
                break;
            }
            case 3:
            {
                arrPiggyInfo[0] = "블랙 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "카드팩 획득";
                arrPiggyInfo[3] = "땡땡 피기가 절교를 선언했다죠?";
                arrPiggyInfo[4] = "친구끼리 치사하게 말이죠...";
                arrPiggyInfo[5] = "생각할수록 열받는 일이에요!!!";
                arrPiggyInfo[6] = "촌스럽게 땡땡이가 뭐야?";
                Type = PiggyType.Gift;
                break;
            }
            case 4:
            {
                arrPiggyInfo[0] = "신사 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "덱카드 추가 아이템 사용 가능";
                arrPiggyInfo[3] = "어느날 셀카를 찍고 있는";
                arrPiggyInfo[4] = "아리따운 핑크색 천사를 보고는";
                arrPiggyInfo[5] = "한 눈에 반해버렸어요.";
                arrPiggyInfo[6] = "핑크핑크핑크핑크";
                Type = PiggyType.Item;
                break;
            }
            case 5:
            {
                arrPiggyInfo[0] = "부끄 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "덱카드 확인 아이템 사용 가능";
                arrPiggyInfo[3] = "언제나 부끄러운 듯";
                arrPiggyInfo[4] = "살포시 웃고 있어요. 하지만,";
                arrPiggyInfo[5] = "왠지 부끄러운 게 다는 아닌거 같아요...";
                arrPiggyInfo[6] = "그렇게 쳐다보지 말아요~";
                Type = PiggyType.Item;
                break;
            }
            case 6:
            {
                arrPiggyInfo[0] = "사모아 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "카드 삭제 아이템 사용 가능";
                arrPiggyInfo[3] = "생계형 타투이스트랍니다.";
                arrPiggyInfo[4] = "하지만, 생각보단 사업이 잘 안되요...";
                arrPiggyInfo[5] = "뭔가 한방이 필요한 것 같아요!!!";
                arrPiggyInfo[6] = "너, 내 타투 모델이 되라!!!";
                Type = PiggyType.Item;
                break;
            }
            case 7:
            {
                arrPiggyInfo[0] = "꽃 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "카드팩 획득";
                arrPiggyInfo[3] = "비오는 날 머리에 꽃을 달고";
                arrPiggyInfo[4] = "거리를 달리며 웃는 것을 좋아해요!!!";
                arrPiggyInfo[5] = "원래는 이러지 않았는데 말이죠...";
                arrPiggyInfo[6] = "냐하하하하하~";
                Type = PiggyType.Gift;
                break;
            }
            case 8:
            {
                arrPiggyInfo[0] = "펑크 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "콤보대기 시간 증가";
                arrPiggyInfo[3] = "사고치기 좋아하고,";
                arrPiggyInfo[4] = "생각없이 노는것을 좋아해요!!!";
                arrPiggyInfo[5] = "그래요... 날라리에요...";
                arrPiggyInfo[6] = "인생 뭐 있어?";
                Type = PiggyType.Base;
                break;
            }
            case 9:
            {
                arrPiggyInfo[0] = "해적 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "콤보 점수 증가";
                arrPiggyInfo[3] = "꽃 피기를 위해";
                arrPiggyInfo[4] = "해적왕의 보물을 찾아";
                arrPiggyInfo[5] = "모험을 하고 있어요...";
                arrPiggyInfo[6] = "꼭 찾아 올께, 기다려줘...";
                Type = PiggyType.Base;
                break;
            }
            case 10:
            {
                arrPiggyInfo[0] = "덕후 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "입장권 쿨타임 감소";
                arrPiggyInfo[3] = "모두가 그를 걱정하지만,";
                arrPiggyInfo[4] = "그는 이해를 할 수 없어요...";
                arrPiggyInfo[5] = "요즘은 좋아하는 피기도 생겼는데 말이죠~";
                arrPiggyInfo[6] = "아~ 현기증나...";
                Type = PiggyType.Base;
                break;
            }
            case 11:
            {
                arrPiggyInfo[0] = "교수 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "전체 점수 보너스";
                arrPiggyInfo[3] = "정말 똑똑하고, 인자하며";
                arrPiggyInfo[4] = "자상한 피기였어요...";
                arrPiggyInfo[5] = "엘리트 피기를 만나기 전까지는요...";
                arrPiggyInfo[6] = "너도 내 논문을 노리냐?";
                Type = PiggyType.Base;
                break;
            }
            case 12:
            {
                arrPiggyInfo[0] = "엘리트 피기";
                arrPiggyInfo[1] = "기본형";
                arrPiggyInfo[2] = "전체 코인 보너스";
                arrPiggyInfo[3] = "모든 것을 다 갖춘 엘리트에요.";
                arrPiggyInfo[4] = "자신의 성공을 위해서는";
                arrPiggyInfo[5] = "물불을 가리지 않죠...";
                arrPiggyInfo[6] = "뭐가 문젠데? 다 그런거 아냐?";
                Type = PiggyType.Base;
                break;
            }
            case 13:
            {
                arrPiggyInfo[0] = "파티 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "카드 섞기 아이템 사용 가능";
                arrPiggyInfo[3] = "파티를 좋아하고, 언제나 최고이고 싶어해요.";
                arrPiggyInfo[4] = "라이벌이었던, 꽃 피기가 이상해지고나서는";
                arrPiggyInfo[5] = "더 이상 적수가 없죠~";
                arrPiggyInfo[6] = "난 항상 최고야! 안그래?";
                Type = PiggyType.Item;
                break;
            }
            case 14:
            {
                arrPiggyInfo[0] = "크로스 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "3시간마다 입장권 선물";
                arrPiggyInfo[3] = "조금은 무뚝뚝하고 괴팍하지만,";
                arrPiggyInfo[4] = "머리 하나는 정말정말 좋답니다.";
                arrPiggyInfo[5] = "모르는게 없을 정도죠~";
                arrPiggyInfo[6] = "근데, 이게 왜 어려운거야?";
                Type = PiggyType.Gift;
                break;
            }
            case 15:
            {
                arrPiggyInfo[0] = "황소 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "12시간마다 뽑기권 선물";
                arrPiggyInfo[3] = "자신의 독특한 외모에";
                arrPiggyInfo[4] = "번뇌하고 고민하고 있어요...";
                arrPiggyInfo[5] = "부끄 피기를 엄마처럼 믿고 있어요.";
                arrPiggyInfo[6] = "뭘봐? 소 닯은 피기 처음 봐?";
                Type = PiggyType.Gift;
                break;
            }
            case 16:
            {
                arrPiggyInfo[0] = "헐크 피기";
                arrPiggyInfo[1] = "선물형";
                arrPiggyInfo[2] = "3시간마다 되돌리기 아이템 선물";
                arrPiggyInfo[3] = "미래 식량난 해결을 위해";
                arrPiggyInfo[4] = "슈퍼 브로콜리를 연구하다가";
                arrPiggyInfo[5] = "이렇게 되었어요...";
                arrPiggyInfo[6] = "저리가~ 화 날려고 하잖아!!!";
                Type = PiggyType.Gift;
                break;
            }
            case 17:
            {
                arrPiggyInfo[0] = "골드 피기";
                arrPiggyInfo[1] = "아이템형";
                arrPiggyInfo[2] = "다시하기 아이템 사용 가능";
                arrPiggyInfo[3] = "엘리트 피기에게 사기를 당하고";
                arrPiggyInfo[4] = "노숙을 하다가 어느날 깨달음을 얻었어요.";
                arrPiggyInfo[5] = "요즘은 '거리의 현자'로 불리고 있어요.";
                arrPiggyInfo[6] = "인생지사 공수레공수거...";
                Type = PiggyType.Item;
                break;
            }
            default:
                break;
        }

        return Type;
    }
    public PiggyType GetPiggyTpye ( int nPiggyIdx )
    {
        PiggyType Type = PiggyType.Base;
        // Gives the same type that GetPiggyInformation assigns for each index, without touching
        // any strings. The two switches must agree, and both fall back to Base for an unknown
        // index.
        switch ( nPiggyIdx )
        {
            case 0:
                Type = PiggyType.Base;
                break;
            case 1:
                Type = PiggyType.Gift;
                break;
            case 2:
                Type = PiggyType.Item;
                break;
            case 3:
                Type = PiggyType.Gift;
                break;
            case 4:
                Type = PiggyType.Item;
                break;
            case 5:
                Type = PiggyType.Item;
                break;
            case 6:
                Type = PiggyType.Item;
                break;
            case 7:
                Type = PiggyType.Gift;
                break;
            case 8:
                Type = PiggyType.Base;
                break;
            case 9:
                Type = PiggyType.Base;
                break;
            case 10:
                Type = PiggyType.Base;
                break;
            case 11:
                Type = PiggyType.Base;
                break;
            case 12:
                Type = PiggyType.Base;
                break;
            case 13:
                Type = PiggyType.Item;
                break;
            case 14:
                Type = PiggyType.Gift;
                break;
            case 15:
                Type = PiggyType.Gift;
                break;
            case 16:
                Type = PiggyType.Gift;
                break;
            case 17:
                Type = PiggyType.Item;
                break;
            default:
                break;
        }

        return Type;
    }
    public bool GetTicketGiftOpen ()
    {
        // The timed ticket gift is unlocked only by collecting piggy 14.
        return GetPiggyCollection( 14 );
    }
    public void TicketGiftRewardCompletion ()
    {
        // Grants one ticket, then restarts the 3-hour wait from now. Claiming late does not carry
        // over the time that passed after the old target.
        AddTicket( 1 );
        SetTicketGiftTargetDateTime();
    }
    public void SetTicketGiftTargetDateTime ()
    {
        // The target is 3 hours after the current local time and is stored in the same ToBinary
        // string format as the other dates.
        DateTime dt = DateTime.Now.AddHours( 3f );
        PlayerPrefs.SetString( "TicketGiftTgtDT", dt.ToBinary().ToString() );
        PlayerPrefs.Save();
    }
    public DateTime GetTicketGiftTargetDateTime ()
    {
        string strDT = PlayerPrefs.GetString( "TicketGiftTgtDT" );
        // Returns the current time while the target is unset, the same rule as the other date
        // getters.
        if ( strDT == "None" )
        {
            return DateTime.Now;
        }
        else
        {
            return DateTime.FromBinary( Convert.ToInt64( strDT ) );
        }
    }
    public bool GetGachaGiftOpen ()
    {
        // The timed gacha gift is unlocked only by collecting piggy 15.
        return GetPiggyCollection( 15 );
    }
    public void GachaGiftRewardCompletion ()
    {
        // Grants one gacha and resets its timer to 12 hours from now.
        AddGacha( 1 );
        SetGachaGiftTargetDateTime();
    }
    public void SetGachaGiftTargetDateTime ()
    {
        DateTime dt = DateTime.Now.AddHours( 12f );
        PlayerPrefs.SetString( "GachaGiftTgtDT", dt.ToBinary().ToString() );
        PlayerPrefs.Save();
    }
    public DateTime GetGachaGiftTargetDateTime ()
    {
        string strDT = PlayerPrefs.GetString( "GachaGiftTgtDT" );
        // Returns the current time for "None"; otherwise it decodes the stored ToBinary value.
        if ( strDT == "None" )
        {
            return DateTime.Now;
        }
        else
        {
            return DateTime.FromBinary( Convert.ToInt64( strDT ) );
        }
    }
    public bool GetUndoGiftOpen ()
    {
        // The timed undo gift is unlocked only by collecting piggy 16.
        return GetPiggyCollection( 16 );
    }
    public void UndoGiftRewardCompletion ()
    {
        // Grants one undo and resets its timer to 3 hours from now, the same period as the ticket
        // gift.
        AddUndo( 1 );
        SetUndoGiftTargetDateTime();
    }
    public void SetUndoGiftTargetDateTime ()
    {
        DateTime dt = DateTime.Now.AddHours( 3f );
        PlayerPrefs.SetString( "UndoGiftTgtDT", dt.ToBinary().ToString() );
        PlayerPrefs.Save();
    }
    public DateTime GetUndoGiftTargetDateTime ()
    {
        string strDT = PlayerPrefs.GetString( "UndoGiftTgtDT" );
        // Returns the current time for "None"; otherwise it decodes the stored ToBinary value.
        if ( strDT == "None" )
        {
            return DateTime.Now;
        }
        else
        {
            return DateTime.FromBinary( Convert.ToInt64( strDT ) );
        }
    }
    public bool GetPinkCardPackGiftOpen ()
    {
        // The pink card-pack gift unlocks with piggy 1. Unlike the timed gifts, it is claimed once
        // and recorded only as a flag.
        return GetPiggyCollection( 1 );
    }
    public void PinkCardPackGiftRewardCompletion()
    {
        // Sets the flag to 1, so calling it again has no further effect on the state or on the
        // card pack count.
        PlayerPrefs.SetInt( "PinkGiftReward", 1 );
        PlayerPrefs.Save();
    }
    public bool GetPinkCardPackGiftRewardState ()
    {
        int nPackState = PlayerPrefs.GetInt( "PinkGiftReward" );
        bool bState = true;
        // Any nonzero stored value reports the gift as already claimed.
        if ( nPackState == 0 ) bState = false;

        return bState;
    }
    public bool GetBlackCardPackGiftOpen ()
    {
        // Unlocked by piggy 3, with the same one-time flag pattern as the pink gift.
        return GetPiggyCollection( 3 );
    }
    public void BlackCardPackGiftRewardCompletion()
    {
        PlayerPrefs.SetInt( "BlackGiftReward", 1 );
        PlayerPrefs.Save();
    }
    public bool GetBlackCardPackGiftRewardState ()
    {
        int nPackState = PlayerPrefs.GetInt( "BlackGiftReward" );
        bool bState = true;
        if ( nPackState == 0 ) bState = false;

        return bState;
    }
    public bool GetFlowerCardPackGiftOpen ()
    {
        // Unlocked by piggy 7, with the same one-time flag pattern as the pink gift.
        return GetPiggyCollection( 7 );
    }
    public void FlowerCardPackGiftRewardCompletion ()
    {
        PlayerPrefs.SetInt( "FlowerGiftReward", 1 );
        PlayerPrefs.Save();
    }
    public bool GetFlowerCardPackGiftRewardState ()
    {
        int nPackState = PlayerPrefs.GetInt( "FlowerGiftReward" );
        bool bState = true;
        if ( nPackState == 0 ) bState = false;

        return bState;
    }
    public bool GetBaseScoreUpOpen ()
    {
        // Each feature check from here on is only the collection flag of one piggy index. For
        // example, the base score boost comes from piggy 0, the joker item from piggy 2 and the
        // restart item from piggy 17.
        return GetPiggyCollection( 0 );
    }
    public bool GetComboTimeUpOpen ()
    {
        return GetPiggyCollection( 8 );
    }
    public bool GetComboScoreUpOpen ()
    {
        return GetPiggyCollection( 9 );
    }
    public bool GetTicketCoolTimeDownOpen ()
    {
        // Also read by SetTicketTargetDateTime, where it shortens the ticket cooldown from 2
        // minutes to 1.5.
        return GetPiggyCollection( 10 );
    }
    public bool GetScoreBonusOpen ()
    {
        return GetPiggyCollection( 11 );
    }
    public bool GetCoinBunusOpen ()
    {
        return GetPiggyCollection( 12 );
    }
    public bool GetJokerItemOpen ()
    {
        return GetPiggyCollection( 2 );
    }
    public bool GetAddDeckCardItemOpen ()
    {
        return GetPiggyCollection( 4 );
    }
    public bool GetShowDeckCardItemOpen ()
    {
        return GetPiggyCollection( 5 );
    }
    public bool GetDeleteCardItemOpen ()
    {
        return GetPiggyCollection( 6 );
    }
    public bool GetMixCardItemOpen ()
    {
        return GetPiggyCollection( 13 );
    }
    public bool GetRestartItemOpen ()
    {
        return GetPiggyCollection( 17 );
    }

    public void SetLastDungeonIndex ( int nDungeonIdx )
    {
        // The index is stored without a check against nMaxDungeonIdx.
        PlayerPrefs.SetInt( "LastDungeon", nDungeonIdx );
        PlayerPrefs.Save();
    }
    public int GetLastDungeonIndex ()
    {
        return PlayerPrefs.GetInt( "LastDungeon" );
    }
    /// <summary>
    /// Returns the table size 10, not a last valid index. Valid dungeon indices run from 0 to 9.
    /// </summary>
    public int GetMaximumDungeonIndex()
    {
        return nMaxDungeonIdx;
    }
    public void SetLastStageIndex ( int nFieldIdx )
    {
        // The index is stored without a check against nMaxStageIdx.
        PlayerPrefs.SetInt( "LastStage", nFieldIdx );
        PlayerPrefs.Save();
    }
    public int GetLastStageIndex ()
    {
        return PlayerPrefs.GetInt( "LastStage" );
    }
    /// <summary>
    /// Returns 10 stages per dungeon. The same value is the stride of the flattened score table.
    /// </summary>
    public int GetMaximumStageIndex ()
    {
        return nMaxStageIdx;
    }
    public int GetNumberOfAllCardPack ()
    {
        return nMaxCardPack;
    }
    public int GetNumverOfCollectedCardPack ()
    {
        // Starts at 1 for a pack that is always counted, then adds the three gift flags and the
        // bought flag. Pink claimed plus the bought pack gives 1 + 1 + 1 = 3; all four flags give
        // 5, equal to nMaxCardPack.
        int nNumOfTotalCardPack = 1;

        nNumOfTotalCardPack += PlayerPrefs.GetInt( "PinkGiftReward" );
        nNumOfTotalCardPack += PlayerPrefs.GetInt( "BlackGiftReward" );
        nNumOfTotalCardPack += PlayerPrefs.GetInt( "FlowerGiftReward" );
        nNumOfTotalCardPack += PlayerPrefs.GetInt( "BWCardPack" );

        return nNumOfTotalCardPack;
    }
    private void SetDungeonInformation ()
    {
        //  던전 별 보드카드 숫자 초과하지 말 것
        arrNumOfBoardCard = new int[nMaxDungeonIdx];
        // Entries are written at fixed indices 0 to 9, so the code assumes nMaxDungeonIdx is 10. A
        // smaller size throws IndexOutOfRangeException, and a larger one leaves the extra dungeons
        // at 0 board cards.
        arrNumOfBoardCard[0] = 18;
        arrNumOfBoardCard[1] = 24;
        arrNumOfBoardCard[2] = 26;
        arrNumOfBoardCard[3] = 27;
        arrNumOfBoardCard[4] = 29;
        arrNumOfBoardCard[5] = 30;
        arrNumOfBoardCard[6] = 30;
        arrNumOfBoardCard[7] = 30;
        arrNumOfBoardCard[8] = 31;
        // Dungeon 9 takes 30 board cards, one fewer than dungeon 8, so the counts do not rise with
        // every dungeon.
        arrNumOfBoardCard[9] = 30;


        //  배열 생성, 초기화
        arrStageCompletionScore = new int[nMaxDungeonIdx * nMaxStageIdx];


        //  스테이지 별 완벽한 스테이지 클리어 조건
        arrStageCompletionScore[0] = 2000;
        arrStageCompletionScore[1] = 2500;
        arrStageCompletionScore[2] = 3000;
        arrStageCompletionScore[3] = 3500;
        arrStageCompletionScore[4] = 4000;
        arrStageCompletionScore[5] = 4500;
        arrStageCompletionScore[6] = 5000;
        arrStageCompletionScore[7] = 5500;
        arrStageCompletionScore[8] = 6000;
        arrStageCompletionScore[9] = 6500;
        // Entry 10 begins dungeon 1 (1 * nMaxStageIdx + 0). Within each block of ten entries the
        // score rises by 500 per stage; for example, dungeon 0 runs from 2000 to 6500 and dungeon
        // 9 from 10500 to 15000.
        arrStageCompletionScore[10] = 2500;
        arrStageCompletionScore[11] = 3000;
        arrStageCompletionScore[12] = 3500;
        arrStageCompletionScore[13] = 4000;
        arrStageCompletionScore[14] = 4500;
        arrStageCompletionScore[15] = 5000;
        arrStageCompletionScore[16] = 5500;
        arrStageCompletionScore[17] = 6000;
        arrStageCompletionScore[18] = 6500;
        arrStageCompletionScore[19] = 7000;
        arrStageCompletionScore[20] = 3500;
        arrStageCompletionScore[21] = 4000;
        arrStageCompletionScore[22] = 4500;
        arrStageCompletionScore[23] = 5000;
        arrStageCompletionScore[24] = 5500;
        arrStageCompletionScore[25] = 6000;
        arrStageCompletionScore[26] = 6500;
        arrStageCompletionScore[27] = 7000;
        arrStageCompletionScore[28] = 7500;
        arrStageCompletionScore[29] = 8000;
        arrStageCompletionScore[30] = 3500;
        arrStageCompletionScore[31] = 4000;
        arrStageCompletionScore[32] = 4500;
        arrStageCompletionScore[33] = 5000;
        arrStageCompletionScore[34] = 5500;
        arrStageCompletionScore[35] = 6000;
        arrStageCompletionScore[36] = 6500;
        arrStageCompletionScore[37] = 7000;
        arrStageCompletionScore[38] = 7500;
        arrStageCompletionScore[39] = 8000;
        arrStageCompletionScore[40] = 5500;
        arrStageCompletionScore[41] = 6000;
        arrStageCompletionScore[42] = 6500;
        arrStageCompletionScore[43] = 7000;
        arrStageCompletionScore[44] = 7500;
        arrStageCompletionScore[45] = 8000;
        arrStageCompletionScore[46] = 8500;
        arrStageCompletionScore[47] = 9000;
        arrStageCompletionScore[48] = 9500;
        arrStageCompletionScore[49] = 10000;
        arrStageCompletionScore[50] = 6000;
        arrStageCompletionScore[51] = 6500;
        arrStageCompletionScore[52] = 7000;
        arrStageCompletionScore[53] = 7500;
        arrStageCompletionScore[54] = 8000;
        arrStageCompletionScore[55] = 8500;
        arrStageCompletionScore[56] = 9000;
        arrStageCompletionScore[57] = 9500;
        arrStageCompletionScore[58] = 10000;
        arrStageCompletionScore[59] = 10500;
        arrStageCompletionScore[60] = 6500;
        arrStageCompletionScore[61] = 7000;
        arrStageCompletionScore[62] = 7500;
        arrStageCompletionScore[63] = 8000;
        arrStageCompletionScore[64] = 8500;
        arrStageCompletionScore[65] = 9000;
        arrStageCompletionScore[66] = 9500;
        arrStageCompletionScore[67] = 10000;
        arrStageCompletionScore[68] = 10500;
        arrStageCompletionScore[69] = 11000;
        arrStageCompletionScore[70] = 7500;
        arrStageCompletionScore[71] = 8000;
        arrStageCompletionScore[72] = 8500;
        arrStageCompletionScore[73] = 9000;
        arrStageCompletionScore[74] = 9500;
        arrStageCompletionScore[75] = 10000;
        arrStageCompletionScore[76] = 10500;
        arrStageCompletionScore[77] = 11000;
        arrStageCompletionScore[78] = 11500;
        arrStageCompletionScore[79] = 12000;
        arrStageCompletionScore[80] = 7500;
        arrStageCompletionScore[81] = 8000;
        arrStageCompletionScore[82] = 8500;
        arrStageCompletionScore[83] = 9000;
        arrStageCompletionScore[84] = 9500;
        arrStageCompletionScore[85] = 10000;
        arrStageCompletionScore[86] = 10500;
        arrStageCompletionScore[87] = 11000;
        arrStageCompletionScore[88] = 11500;
        arrStageCompletionScore[89] = 12000;
        arrStageCompletionScore[90] = 10500;
        arrStageCompletionScore[91] = 11000;
        arrStageCompletionScore[92] = 11500;
        arrStageCompletionScore[93] = 12000;
        arrStageCompletionScore[94] = 12500;
        arrStageCompletionScore[95] = 13000;
        arrStageCompletionScore[96] = 13500;
        arrStageCompletionScore[97] = 14000;
        arrStageCompletionScore[98] = 14500;
        arrStageCompletionScore[99] = 15000;


        // Column 0 of every row, which is served for stage 4, has nLimitedTimeSec 0. Column 1,
        // served for stage 9, has a nonzero limit in every row: 60 for dungeon 0, 50 for dungeon 1
        // and 45 for all the others.
        arrMissionCondition = new MissionCondition[nMaxDungeonIdx, 2];
        //  던전1 미션
        arrMissionCondition[0, 0].Type = MissionType.Combo;
        // Combo and RemainDeckCard entries carry a nonzero nCondition, while every NoWrongTouch
        // entry stores 0.
        arrMissionCondition[0, 0].nCondition = 3;
        arrMissionCondition[0, 0].nLimitedTimeSec = 0;
        arrMissionCondition[0, 1].Type = MissionType.NoWrongTouch;
        arrMissionCondition[0, 1].nCondition = 0;
        arrMissionCondition[0, 1].nLimitedTimeSec = 60;

        //  던전2 미션
        arrMissionCondition[1, 0].Type = MissionType.RemainDeckCard;
        arrMissionCondition[1, 0].nCondition = 7;
        arrMissionCondition[1, 0].nLimitedTimeSec = 0;
        arrMissionCondition[1, 1].Type = MissionType.NoWrongTouch;
        arrMissionCondition[1, 1].nCondition = 0;
        arrMissionCondition[1, 1].nLimitedTimeSec = 50;

        //  던전3 미션
        arrMissionCondition[2, 0].Type = MissionType.Combo;
        arrMissionCondition[2, 0].nCondition = 7;
        arrMissionCondition[2, 0].nLimitedTimeSec = 0;
        arrMissionCondition[2, 1].Type = MissionType.RemainDeckCard;
        arrMissionCondition[2, 1].nCondition = 7;
        arrMissionCondition[2, 1].nLimitedTimeSec = 45;

        //  던전4 미션
        arrMissionCondition[3, 0].Type = MissionType.RemainDeckCard;
        arrMissionCondition[3, 0].nCondition = 8;
        arrMissionCondition[3, 0].nLimitedTimeSec = 0;
        arrMissionCondition[3, 1].Type = MissionType.Combo;
        arrMissionCondition[3, 1].nCondition = 8;
        arrMissionCondition[3, 1].nLimitedTimeSec = 45;


        //  던전5 미션
        arrMissionCondition[4, 0].Type = MissionType.NoWrongTouch;
        arrMissionCondition[4, 0].nCondition = 0;
        arrMissionCondition[4, 0].nLimitedTimeSec = 0;
        arrMissionCondition[4, 1].Type = MissionType.NoItem;
        arrMissionCondition[4, 1].nCondition = 0;
        arrMissionCondition[4, 1].nLimitedTimeSec = 45;

        //  던전6 미션
        arrMissionCondition[5, 0].Type = MissionType.Combo;
        arrMissionCondition[5, 0].nCondition = 7;
        arrMissionCondition[5, 0].nLimitedTimeSec = 0;
        arrMissionCondition[5, 1].Type = MissionType.NoWrongTouch;
        arrMissionCondition[5, 1].nCondition = 0;
        arrMissionCondition[5, 1].nLimitedTimeSec = 45;

        //  던전7 미션
        arrMissionCondition[6, 0].Type = MissionType.NoWrongTouch;
        arrMissionCondition[6, 0].nCondition = 0;
        arrMissionCondition[6, 0].nLimitedTimeSec = 0;
        arrMissionCondition[6, 1].Type = MissionType.RemainDeckCard;
        arrMissionCondition[6, 1].nCondition = 5;
        arrMissionCondition[6, 1].nLimitedTimeSec = 45;

        //  던전8 미션
        arrMissionCondition[7,0].Type = MissionType.Combo;
        arrMissionCondition[7,0].nCondition = 7;
        arrMissionCondition[7,0].nLimitedTimeSec = 0;
        arrMissionCondition[7,1].Type = MissionType.NoWrongTouch;
        arrMissionCondition[7,1].nCondition = 0;
        arrMissionCondition[7,1].nLimitedTimeSec = 45;

        //  던전9 미션
        arrMissionCondition[8,0].Type = MissionType.RemainDeckCard;
        arrMissionCondition[8,0].nCondition = 5;
        arrMissionCondition[8,0].nLimitedTimeSec = 0;
        arrMissionCondition[8,1].Type = MissionType.NoItem;
        arrMissionCondition[8,1].nCondition = 5;
        arrMissionCondition[8,1].nLimitedTimeSec = 45;

        //  던전10 미션
        arrMissionCondition[9,0].Type = MissionType.Combo;
        arrMissionCondition[9,0].nCondition = 10;
        arrMissionCondition[9,0].nLimitedTimeSec = 0;
        arrMissionCondition[9,1].Type = MissionType.NoWrongTouch;
        arrMissionCondition[9,1].nCondition = 0;
        arrMissionCondition[9,1].nLimitedTimeSec = 45;
    }
    /// <summary>
    /// Overwrites both ref outputs without range checks. A dungeon outside 0 to 9 throws, and a
    /// stage past 9 reads into the next dungeon's block; for example, dungeon 0 stage 10 returns
    /// dungeon 1 stage 0's score.
    /// </summary>
    public void GetDungeonInformation ( int nDungeonIdx, int nStageIdx, ref int nNumOfBoardCard, ref int nCompletionScore )
    {
        //  해당 던전의 보드카드갯수
        nNumOfBoardCard = arrNumOfBoardCard[nDungeonIdx];

        //  해당 스테이지의 완벽한 스테이지 클리어 점수 조건
        int nStageArrayIdx = nDungeonIdx * nMaxStageIdx + nStageIdx;
        // Worked example: dungeon 2 stage 3 gives board cards arrNumOfBoardCard[2] = 26 and index
        // 2 * 10 + 3 = 23, so the completion score is 5000.
        nCompletionScore = arrStageCompletionScore[nStageArrayIdx];
    }
    public void GetDungeonMissionInformation ( int nDungeonIdx, int nStageIdx, ref MissionCondition Condition )
    {
        // Only stage indices 4 and 9 carry missions. For any other stage, the caller's Condition
        // is returned exactly as it was passed in, so the caller's starting value decides what "no
        // mission" looks like.
        if ( nStageIdx == 4 )
        {
            Condition.Type = arrMissionCondition[nDungeonIdx, 0].Type;
            Condition.nCondition = arrMissionCondition[nDungeonIdx, 0].nCondition;
            Condition.nLimitedTimeSec = arrMissionCondition[nDungeonIdx, 0].nLimitedTimeSec;
        }
        else if ( nStageIdx == 9 )
        {
            // Fields are copied one at a time from column 1. For example, dungeon 2 stage 9 yields
            // RemainDeckCard with nCondition 7 and a 45-second limit.
            Condition.Type = arrMissionCondition[nDungeonIdx, 1].Type;
            Condition.nCondition = arrMissionCondition[nDungeonIdx, 1].nCondition;
            Condition.nLimitedTimeSec = arrMissionCondition[nDungeonIdx, 1].nLimitedTimeSec;
        }
    }
    public LoginType GetLoginType ()
    {
        // Start does not seed LoginType. PlayerPrefs.GetInt returns 0 for a missing key, which
        // maps to None, and so does any stored value outside 0 to 2.
        int nLoginType = PlayerPrefs.GetInt( "LoginType" );
        LoginType Type = LoginType.None;
        switch ( nLoginType )
        {
            case 0:
                Type = LoginType.None;
                break;
            case 1:
                Type = LoginType.GuestLogin;
                break;
            case 2:
                Type = LoginType.GoogleLogin;
                break;
            default:
                break;
        }

        return Type;
    }
    public void SetLoginType ( LoginType type )
    {
        // Stores the enum's numeric value. GetLoginType reads it back through the 0, 1, 2 mapping,
        // so the value survives the round trip only where the enum's numbers match that mapping.
        PlayerPrefs.SetInt( "LoginType", (int)type );
        PlayerPrefs.Save();
    }
}
