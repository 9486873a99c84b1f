/*
 * Drives a three-tab summary panel of piggies: status and gift buttons, base piggies and item
 * piggies. The Update methods read open and reward flags from GameDataMgr and color images white
 * when open and black when locked. The gift cool-time methods switch a normal gift button between
 * a counting-down state and a claimable state. Clicking a gift button records the reward in
 * GameDataMgr, restarts its timer in TimeCheckMgr where it has one, and refreshes the related
 * display. UpdateAfterGacha refreshes only the tab a newly obtained piggy belongs to and then
 * selects that tab through OnClickPanelButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class PiggySummaryPanelManager : MonoBehaviour
{
    public GameDataManager GameDataMgr;
    public SoundManager SoundMgr;
    public TimeCheckManager TimeCheckMgr;
    public PiggyCanvasManager PiggyCanvasMgr;
    public CommonCanvasManager CommonCanvasMgr;

    /// <summary>
    /// Per panel tab, indexed by PanelIdx; OnClickPanelButton indexes arrPanelBtnText and
    /// arrPanelTabObj with the same index up to arrPanelBtnImage.Length.
    /// </summary>
    public Image[] arrPanelBtnImage;
    public Text[] arrPanelBtnText;
    public GameObject[] arrPanelTabObj;

    /// <summary>
    /// Normal gift slots, indexed by the Gift values of PiggyTicketIdx, PiggyGachaIdx and
    /// PiggyUndoIdx; the cool-time image's fillAmount is 1 while locked or just claimed and 0 when
    /// claimable.
    /// </summary>
    public Button[] arrPiggyGiftButton;
    public Image[] arrPiggyGiftBtnCoolTimeImage;
    public Image[] arrPiggyGiftBtnPiggyImage;

    /// <summary>
    /// Card pack gift slots, indexed by CardPackIdx.
    /// </summary>
    public Button[] arrCardPackGiftButton;
    public Image[] arrCardPackGiftBtnIconImage;

    public Image[] arrBasePiggyImage;

    public Image[] arrItemPiggyImage;

    public GameObject[] arrItemPiggyDisableObj;

    /// <summary>
    /// New-gift marker per normal gift slot, shown by the ReadyTo...GiftReward methods and hidden
    /// when that gift is claimed.
    /// </summary>
    public GameObject[] arrGiftNewUpdateImgObj;

    /// <summary>
    /// OnClickPanelButton reads two sprites per panel button: unselected at 2*i and selected at
    /// 2*i+1.
    /// </summary>
    private Sprite[] arrPanelBtnSprite;

    /// <summary>
    /// Label of each gift button, cached in Awake so later updates don't search children.
    /// </summary>
    private Text[] arrPiggyGiftBtnText;

    private Text[] arrcardPackGiftBtnText;

    /// <summary>
    /// Label color for the selected panel button; PanelDisableTextColor is used for all the others.
    /// </summary>
    private Color PanelAbleTextColor = new Color(0.27058825f, 0.019607844f, 0.05882353f);
    private Color PanelDisableTextColor = new Color(0.61960787f, 0.42745098f, 0.24705882f);

    private void Awake()
    {
        // The order of the loaded sprites decides which sprite OnClickPanelButton picks for each
        // index.
        arrPanelBtnSprite = Resources.LoadAll<Sprite>("UI/PanelBtn");

        arrPiggyGiftBtnText = new Text[arrPiggyGiftButton.Length];
        arrcardPackGiftBtnText = new Text[arrCardPackGiftButton.Length];
        for (int i = 0; i < arrPiggyGiftButton.Length; i++)
        {
            // Caches the first child Text of each button.
            arrPiggyGiftBtnText[i] = arrPiggyGiftButton[i].GetComponentInChildren<Text>();
            arrcardPackGiftBtnText[i] = arrCardPackGiftButton[i].GetComponentInChildren<Text>();
        }

        // All new-gift markers start hidden; in this class only the ReadyTo...GiftReward methods
        // turn them on.
        for (int i = 0; i < arrGiftNewUpdateImgObj.Length; i++)
        {
            arrGiftNewUpdateImgObj[i].SetActive(false);
        }
    }

    #region UpdateMethod
    /// <summary>
    /// Full refresh of every tab from GameDataMgr; unlike UpdateAfterGacha it does not change which
    /// tab is shown.
    /// </summary>
    public void UpdateAllTabControll()
    {
        UpdateNormalGiftPiggyTab();
        UpdateCardPackGiftPiggyTab();
        UpdateBasePiggyTab();
        UpdateItemPiggyTab();
    }

    public void UpdateNormalGiftPiggyTab()
    {
        // Resets every normal gift slot to locked: button disabled, icon black, cool-time fully
        // covering and no label. Open gifts only get a white icon here; making the button
        // claimable is left to the ReadyTo...GiftReward and Update...GiftCoolTime methods.
        for (int i = 0; i < arrPiggyGiftBtnPiggyImage.Length; i++)
        {
            arrPiggyGiftButton[i].enabled = false;
            arrPiggyGiftBtnPiggyImage[i].color = Color.black;
            arrPiggyGiftBtnCoolTimeImage[i].fillAmount = 1.0f;
            arrPiggyGiftBtnText[i].text = string.Empty;
        }

        if (GameDataMgr.GetTicketGiftOpen())
        {
            arrPiggyGiftBtnPiggyImage[(int)PiggyTicketIdx.Gift].color = Color.white;
        }

        if (GameDataMgr.GetGachaGiftOpen())
        {
            arrPiggyGiftBtnPiggyImage[(int)PiggyGachaIdx.Gift].color = Color.white;
        }

        if (GameDataMgr.GetUndoGiftOpen())
        {
            arrPiggyGiftBtnPiggyImage[(int)PiggyUndoIdx.Gift].color = Color.white;
        }
    }

    /// <summary>
    /// Piggy index 14 maps to the ticket gift slot, 15 to the gacha gift slot and 16 to the undo
    /// gift slot. A matching slot is made claimable at once, as ReadyTo...GiftReward does but
    /// without the new-gift marker. Any other index returns false, so UpdateAfterGacha falls back
    /// to refreshing the card pack gifts.
    /// </summary>
    public bool UpdateNormalGiftPiggyTabAfterGacha(int nPiggyIdx)
    {
        bool bFlag = false;
        int nPiggyTgtIdx = 0;

        if (nPiggyIdx == 14)
        {
            nPiggyTgtIdx = (int)PiggyTicketIdx.Gift;
            bFlag = true;
        }
        else if (nPiggyIdx == 15)
        {
            nPiggyTgtIdx = (int)PiggyGachaIdx.Gift;
            bFlag = true;
        }
        else if (nPiggyIdx == 16)
        {
            nPiggyTgtIdx = (int)PiggyUndoIdx.Gift;
            bFlag = true;
        }

        if (bFlag)
        {
            arrPiggyGiftButton[nPiggyTgtIdx].enabled = true;
            arrPiggyGiftBtnPiggyImage[nPiggyTgtIdx].color = Color.white;
            arrPiggyGiftBtnCoolTimeImage[nPiggyTgtIdx].fillAmount = 0.0f;
            arrPiggyGiftBtnText[nPiggyTgtIdx].text = "선물 받기";
        }

        return bFlag;
    }

    /// <summary>
    /// Each card pack gift ends in one of three states: not open (black icon, disabled, empty
    /// label), open and rewarded (white icon, completed label, still disabled), or open and
    /// unclaimed (white icon, enabled, claim label). The reset loop supplies the not-open state, so
    /// each branch only overrides what differs.
    /// </summary>
    public void UpdateCardPackGiftPiggyTab()
    {
        for (int i = 0; i < arrCardPackGiftButton.Length; i++)
        {
            arrCardPackGiftButton[i].enabled = false;
            arrCardPackGiftBtnIconImage[i].color = Color.black;
            arrcardPackGiftBtnText[i].text = string.Empty;
        }

        if (GameDataMgr.GetPinkCardPackGiftOpen())
        {
            arrCardPackGiftBtnIconImage[(int)CardPackIdx.Pink].color = Color.white;
            if (GameDataMgr.GetPinkCardPackGiftRewardState())
            {
                arrcardPackGiftBtnText[(int)CardPackIdx.Pink].text = "지급 완료";
            }
            else
            {
                arrCardPackGiftButton[(int)CardPackIdx.Pink].enabled = true;
                arrcardPackGiftBtnText[(int)CardPackIdx.Pink].text = "선물 받기";
            }
        }

        if (GameDataMgr.GetBlackCardPackGiftOpen())
        {
            arrCardPackGiftBtnIconImage[(int)CardPackIdx.Black].color = Color.white;
            if(GameDataMgr.GetBlackCardPackGiftRewardState())
            {
                arrcardPackGiftBtnText[(int)CardPackIdx.Black].text = "지급 완료";
            }
            else
            {
                arrCardPackGiftButton[(int)CardPackIdx.Black].enabled = true;
                arrcardPackGiftBtnText[(int)CardPackIdx.Black].text = "선물 받기";
            }
        }

        if (GameDataMgr.GetFlowerCardPackGiftOpen())
        {
            arrCardPackGiftBtnIconImage[(int)CardPackIdx.Flower].color = Color.white;
            if (GameDataMgr.GetFlowerCardPackGiftRewardState())
            {
                arrcardPackGiftBtnText[(int)CardPackIdx.Flower].text = "지급 완료";
            }
            else
            {
                arrCardPackGiftButton[(int)CardPackIdx.Flower].enabled = true;
                arrcardPackGiftBtnText[(int)CardPackIdx.Flower].text = "선물 받기";
            }
        }
    }

    /// <summary>
    /// Each of the six base piggy images is set white or black on every call, so no reset pass is
    /// needed first.
    /// </summary>
    public void UpdateBasePiggyTab()
    {
        if (GameDataMgr.GetBaseScoreUpOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.StageScoreUp].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.StageScoreUp].color = Color.black;
        }

        if (GameDataMgr.GetComboTimeUpOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ExtendedCombo].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ExtendedCombo].color = Color.black;
        }

        if (GameDataMgr.GetComboScoreUpOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ComboScoreUp].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ComboScoreUp].color = Color.black;
        }

        if (GameDataMgr.GetTicketCoolTimeDownOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.TicketCoolTimeDown].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.TicketCoolTimeDown].color = Color.black;
        }

        if (GameDataMgr.GetScoreBonusOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ScoreBonus].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.ScoreBonus].color = Color.black;
        }

        if (GameDataMgr.GetCoinBunusOpen())
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.CoinBonus].color = Color.white;
        }
        else
        {
            arrBasePiggyImage[(int)PiggyBaseIdx.CoinBonus].color = Color.black;
        }
    }

    /// <summary>
    /// Same white/black rule as the base tab, plus a disable overlay per item piggy that is hidden
    /// when open and shown when locked.
    /// </summary>
    public void UpdateItemPiggyTab()
    {
        if (GameDataMgr.GetJokerItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.Joker].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Joker].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.Joker].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Joker].SetActive(true);
        }

        if (GameDataMgr.GetAddDeckCardItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.AddDeckCard].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.AddDeckCard].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.AddDeckCard].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.AddDeckCard].SetActive(true);
        }

        if (GameDataMgr.GetShowDeckCardItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.ShowDeckCard].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.ShowDeckCard].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.ShowDeckCard].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.ShowDeckCard].SetActive(true);
        }

        if (GameDataMgr.GetDeleteCardItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.DeleteCard].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.DeleteCard].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.DeleteCard].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.DeleteCard].SetActive(true);
        }

        if (GameDataMgr.GetMixCardItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.MixCard].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.MixCard].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.MixCard].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.MixCard].SetActive(true);
        }

        if (GameDataMgr.GetRestartItemOpen())
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.Restart].color = Color.white;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Restart].SetActive(false);
        }
        else
        {
            arrItemPiggyImage[(int)PiggyItemIdxRevise.Restart].color = Color.black;
            arrItemPiggyDisableObj[(int)PiggyItemIdxRevise.Restart].SetActive(true);
        }
    }

    /// <summary>
    /// Routes a piggy index by its PiggyType to the one tab refresh it affects, then selects that
    /// tab. For a Gift piggy the three normal gifts are tried first, and the card pack tab is
    /// refreshed only when none matched. A type with no case leaves nTgtBtnIdx at 0, so panel 0 is
    /// selected with no refresh; OnClickPanelButton also plays the button sound.
    /// </summary>
    public void UpdateAfterGacha(int nGachaPiggyIdx)
    {
        PiggyType ePiggyType = GameDataMgr.GetPiggyTpye(nGachaPiggyIdx);
        int nTgtBtnIdx = 0;

        switch (ePiggyType)
        {
            case PiggyType.Gift:

                if (!UpdateNormalGiftPiggyTabAfterGacha(nGachaPiggyIdx))
                {
                    UpdateCardPackGiftPiggyTab();
                }

                nTgtBtnIdx = (int)PanelIdx.StatusGift;
                break;
            case PiggyType.Base:

                UpdateBasePiggyTab();
                nTgtBtnIdx = (int)PanelIdx.BasePiggy;
                break;
            case PiggyType.Item:

                UpdateItemPiggyTab();
                nTgtBtnIdx = (int)PanelIdx.ItemPiggy;
                break;
        }

        OnClickPanelButton(nTgtBtnIdx);
    }
    #endregion

    #region GiftCoolTimeMethod
    /// <summary>
    /// Claimable state for the ticket gift: marker shown, cool-time cover cleared, button enabled
    /// with the claim label.
    /// </summary>
    public void ReadyToTicketGiftReward()
    {
        arrGiftNewUpdateImgObj[(int)PiggyTicketIdx.Gift].SetActive(true);
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyTicketIdx.Gift].fillAmount = 0.0f;
        arrPiggyGiftButton[(int)PiggyTicketIdx.Gift].enabled = true;
        arrPiggyGiftBtnText[(int)PiggyTicketIdx.Gift].text = "선물 받기";
    }

    /// <summary>
    /// The remaining fraction goes straight into fillAmount, which Unity clamps to 0..1, so 0.25
    /// leaves a quarter of the icon covered; the button stays disabled and the label shows the
    /// caller's time text.
    /// </summary>
    public void UpdateTicketGiftCoolTime(string strRemainTime, float fRemainPercentage)
    {
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyTicketIdx.Gift].fillAmount = fRemainPercentage;
        arrPiggyGiftButton[(int)PiggyTicketIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyTicketIdx.Gift].text = strRemainTime;
    }

    /// <summary>
    /// Gacha gift counterpart of ReadyToTicketGiftReward.
    /// </summary>
    public void ReadyToGachaGiftReward()
    {
        arrGiftNewUpdateImgObj[(int)PiggyGachaIdx.Gift].SetActive(true);
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyGachaIdx.Gift].fillAmount = 0.0f;
        arrPiggyGiftButton[(int)PiggyGachaIdx.Gift].enabled = true;
        arrPiggyGiftBtnText[(int)PiggyGachaIdx.Gift].text = "선물 받기";
    }

    /// <summary>
    /// Gacha gift counterpart of UpdateTicketGiftCoolTime.
    /// </summary>
    public void UpdateGachaGiftCoolTime(string strRemainTime, float fRemainPercentage)
    {
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyGachaIdx.Gift].fillAmount = fRemainPercentage;
        arrPiggyGiftButton[(int)PiggyGachaIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyGachaIdx.Gift].text = strRemainTime;
    }

    /// <summary>
    /// Undo gift counterpart of ReadyToTicketGiftReward.
    /// </summary>
    public void ReadyToUndoGiftReward()
    {
        arrGiftNewUpdateImgObj[(int)PiggyUndoIdx.Gift].SetActive(true);
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyUndoIdx.Gift].fillAmount = 0.0f;
        arrPiggyGiftButton[(int)PiggyUndoIdx.Gift].enabled = true;
        arrPiggyGiftBtnText[(int)PiggyUndoIdx.Gift].text = "선물 받기";
    }

    /// <summary>
    /// Undo gift counterpart of UpdateTicketGiftCoolTime.
    /// </summary>
    public void UpdateUndoGiftCoolTime(string strRemainTime, float fRemainPercentage)
    {
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyUndoIdx.Gift].fillAmount = fRemainPercentage;
        arrPiggyGiftButton[(int)PiggyUndoIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyUndoIdx.Gift].text = strRemainTime;
    }
    #endregion

    #region ButtonMethod
    /// <summary>
    /// Deselects every panel button first (sprite 2*i, unselected text color, tab hidden), then
    /// selects the requested one with sprite 2*i+1; index 1, for example, goes from sprite 2 to
    /// sprite 3. An index with no PanelIdx case leaves every tab hidden.
    /// </summary>
    public void OnClickPanelButton(int nBtnIdx)
    {
        SoundMgr.PlayButtonSound();

        for (int i = 0; i < arrPanelBtnImage.Length; i++)
        {
            arrPanelBtnImage[i].sprite = arrPanelBtnSprite[i * 2];
            arrPanelBtnText[i].color = PanelDisableTextColor;
            arrPanelTabObj[i].SetActive(false);
        }

        switch(nBtnIdx)
        {
            case (int)PanelIdx.StatusGift:

                arrPanelBtnImage[(int)PanelIdx.StatusGift].sprite = arrPanelBtnSprite[(int)PanelIdx.StatusGift * 2 + 1];
                arrPanelBtnText[(int)PanelIdx.StatusGift].color = PanelAbleTextColor;
                arrPanelTabObj[(int)PanelIdx.StatusGift].SetActive(true);
                break;
            case (int)PanelIdx.BasePiggy:

                arrPanelBtnImage[(int)PanelIdx.BasePiggy].sprite = arrPanelBtnSprite[(int)PanelIdx.BasePiggy * 2 + 1];
                arrPanelBtnText[(int)PanelIdx.BasePiggy].color = PanelAbleTextColor;
                arrPanelTabObj[(int)PanelIdx.BasePiggy].SetActive(true);
                break;
            case (int)PanelIdx.ItemPiggy:

                arrPanelBtnImage[(int)PanelIdx.ItemPiggy].sprite = arrPanelBtnSprite[(int)PanelIdx.ItemPiggy * 2 + 1];
                arrPanelBtnText[(int)PanelIdx.ItemPiggy].color = PanelAbleTextColor;
                arrPanelTabObj[(int)PanelIdx.ItemPiggy].SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Hides the marker, disables the button and shows a fixed label with a full cover until
    /// UpdateTicketGiftCoolTime next writes them. The reward is then recorded, the gift timer
    /// restarted and the ticket HUD refreshed, in that order.
    /// </summary>
    public void OnClickTicketGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        arrGiftNewUpdateImgObj[(int)PiggyTicketIdx.Gift].SetActive(false);
        arrPiggyGiftButton[(int)PiggyTicketIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyTicketIdx.Gift].text = "3시간";
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyTicketIdx.Gift].fillAmount = 1.0f;
        GameDataMgr.TicketGiftRewardCompletion();
        TimeCheckMgr.ResetTicketGiftTargetDateTime();
        CommonCanvasMgr.UpdateTicketHUD();

        // If the ticket count has reached or passed the maximum while ticket time checking is
        // running, that check is stopped.
        if (GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket() &&
            TimeCheckMgr.GetTicketCheckingState())
        {
            TimeCheckMgr.StopTicketTimeCheck();
        }
    }
    /// <summary>
    /// Same claim sequence for the gacha gift with its own fixed label, refreshing the gacha count
    /// on PiggyCanvasMgr instead of the ticket HUD.
    /// </summary>
    public void OnClickGachaGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        arrGiftNewUpdateImgObj[(int)PiggyGachaIdx.Gift].SetActive(false);
        arrPiggyGiftButton[(int)PiggyGachaIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyGachaIdx.Gift].text = "12시간";
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyGachaIdx.Gift].fillAmount = 1.0f;
        GameDataMgr.GachaGiftRewardCompletion();
        TimeCheckMgr.ResetGachaGiftTargetDateTime();
        PiggyCanvasMgr.UpdateNumberOfGacha();
    }
    /// <summary>
    /// Same claim sequence for the undo gift; it restarts the undo timer and refreshes no display.
    /// </summary>
    public void OnClickUndoGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        arrGiftNewUpdateImgObj[(int)PiggyUndoIdx.Gift].SetActive(false);
        arrPiggyGiftButton[(int)PiggyUndoIdx.Gift].enabled = false;
        arrPiggyGiftBtnText[(int)PiggyUndoIdx.Gift].text = "3시간";
        arrPiggyGiftBtnCoolTimeImage[(int)PiggyUndoIdx.Gift].fillAmount = 1.0f;
        GameDataMgr.UndoGiftRewardCompletion();
        TimeCheckMgr.ResetUndoGiftTargetDateTime();
    }

    /// <summary>
    /// Card pack gifts have no timer: once claimed the button stays disabled with the completed
    /// label, the same rewarded state UpdateCardPackGiftPiggyTab draws.
    /// </summary>
    public void OnClickPinkCardPackGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        GameDataMgr.PinkCardPackGiftRewardCompletion();
        arrCardPackGiftButton[(int)CardPackIdx.Pink].enabled = false;
        arrcardPackGiftBtnText[(int)CardPackIdx.Pink].text = "지급 완료";
    }

    public void OnClickBlackCardPackGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        GameDataMgr.BlackCardPackGiftRewardCompletion();
        arrCardPackGiftButton[(int)CardPackIdx.Black].enabled = false;
        arrcardPackGiftBtnText[(int)CardPackIdx.Black].text = "지급 완료";
    }

    public void OnClickFlowerCardPackGiftButton()
    {
        SoundMgr.PlayGiftButtonSound();
        GameDataMgr.FlowerCardPackGiftRewardCompletion();
        arrCardPackGiftButton[(int)CardPackIdx.Flower].enabled = false;
        arrcardPackGiftBtnText[(int)CardPackIdx.Flower].text = "지급 완료";
    }
    #endregion
}
