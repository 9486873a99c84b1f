/*
 * Drives a HUD and its option and quit panels. It copies ticket and coin counts from GameDataMgr
 * into text fields and sends navigation taps to GameMgr.ShowCanvas. It also runs the free ticket
 * and coin flow: check the remaining free count, show a rewarded ad, then credit the reward
 * through GetReward. Two flags gate input: bDoNotTouch blocks the HUD buttons and
 * bDoNotOptionTouch blocks the option panel, which also holds that lock during a cloud backup.
 * Short messages are faded out by a coroutine that then re-enables the button that started them,
 * and StopAllAnimation forces that end state at once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class CommonCanvasManager : MonoBehaviour
{
    public GameDataManager GameDataMgr;
    public GameManager GameMgr;
    public SoundManager SoundMgr;
    public TimeCheckManager TimeCheckMgr;
    public GameObject PiggyBtnNewUpdateImgObj;

    public Text TicketRemainTimeText;
    public Text TicketText;
    public Text CoinText;
    public Text FreeTicketMsgText;
    public Text FreeTicketText;
    public Text FreeCoinMsgText;
    public Text FreeCoinText;
    public Text BackupText;
    public Button FreeTicketBtn;
    public Button FreeCoinBtn;
    public GameObject OptionPanelObj;
    public GameObject GameQuitMsgPanelObj;

    public Image[] arrBGMOptionBtnImage;
    public Image[] arrEffSoundOptionBtnImage;
    

    /// <summary>
    /// Set only through SetDoNotTouchFlag; while true, the store, home, piggy, option and free
    /// reward buttons just play the error sound and do nothing else.
    /// </summary>
    private bool bDoNotTouch;
    /// <summary>
    /// Separate lock for every option panel button, including Close; set by SetDoNotOptionTouch and
    /// also held from the start of a backup until CheckBackupComplete sees Complete or Error.
    /// </summary>
    private bool bDoNotOptionTouch;
    /// <summary>
    /// Resting positions of the two message texts, captured in Start so each new message and
    /// StopAllAnimation can snap the text back before it fades again.
    /// </summary>
    private Vector3 vctOrgFreeTicketMsgTextPos;
    private Vector3 vctOrgFreeCoinMsgTextPos;

    void Start()
    {
        vctOrgFreeTicketMsgTextPos = FreeTicketMsgText.transform.localPosition;
        vctOrgFreeCoinMsgTextPos = FreeCoinMsgText.transform.localPosition;

        // 오른쪽 텍스트 투명하게 만들자.
        FreeTicketMsgText.color = new Color(FreeTicketMsgText.color.r, FreeTicketMsgText.color.g, FreeTicketMsgText.color.b, 0.0f);
        FreeCoinMsgText.color = new Color(FreeCoinMsgText.color.r, FreeCoinMsgText.color.g, FreeCoinMsgText.color.b, 0.0f);

        // Fill every HUD text from saved data before the first frame; the ticket countdown text
        // stays blank until UpdateTicketRemainTime is called.
        UpdateTicketHUD();
        UpdateCoinHUD();
        UpdateFreeTicket();
        UpdateFreeCoin();
        ShowPiggyButtonNewUpdate(false);

        // Option Panel Item Setting.
        int nBGMOptionValume = GameDataMgr.GetBGMOption();
        for (int i = 0; i < arrBGMOptionBtnImage.Length; i++)
        {
            arrBGMOptionBtnImage[i].color = Color.white;
        }
        arrBGMOptionBtnImage[nBGMOptionValume].color = new Color(1.0f, 0.8235294f, 0.0f);

        // Same highlight rule for the effect sound buttons, indexed by the saved effect option.
        int nEffectSoundValue = GameDataMgr.GetEffectSoundOption();
        for (int i = 0; i < arrEffSoundOptionBtnImage.Length; i++)
        {
            arrEffSoundOptionBtnImage[i].color = Color.white;
        }
        arrEffSoundOptionBtnImage[nEffectSoundValue].color = new Color(1.0f, 0.8235294f, 0.0f);

        // Both panels start hidden whatever their state in the scene.
        OptionPanelObj.SetActive(false);
        GameQuitMsgPanelObj.SetActive(false);
    }

    public void SetDoNotTouchFlag(bool bFlag)
    {
        bDoNotTouch = bFlag;
    }

    /// <summary>
    /// Shows count over maximum, e.g. 3/5; below the maximum the countdown text is shown but
    /// cleared until UpdateTicketRemainTime fills it, and at or above the maximum it is hidden.
    /// </summary>
    public void UpdateTicketHUD()
    {
        int nTotalTicket = GameDataMgr.GetMaximumNumberOfTicket();
        int nNumOfTicket = GameDataMgr.GetNumberOfTicket();
        TicketText.text = nNumOfTicket.ToString() + "/" + nTotalTicket.ToString();

        if (nNumOfTicket < nTotalTicket)
        {
            TicketRemainTimeText.gameObject.SetActive(true);
            TicketRemainTimeText.text = String.Empty;
        }
        else
        {
            TicketRemainTimeText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Only sets the text, so it is visible only while UpdateTicketHUD has left the text active.
    /// </summary>
    public void UpdateTicketRemainTime(string strRemainTime)
    {
        TicketRemainTimeText.text = strRemainTime;
    }

    public void UpdateCoinHUD()
    {
        int nCoin = GameDataMgr.GetCoin();
        // N0 gives group separators and no decimals, e.g. 12000 becomes 12,000 in a culture that
        // groups with commas.
        string strCoin = nCoin.ToString("N0");
        CoinText.text = strCoin;
    }

    public void UpdateFreeTicket()
    {
        int nFreeTicket = GameDataMgr.GetFreeTicket();
        // Zero or negative shows the used-up label; otherwise the count is shown against a fixed 5
        // written into the label.
        if (nFreeTicket <= 0)
        {
            FreeTicketText.text = "무료 입장권 소진";
        }
        else
        {
            FreeTicketText.text = "무료 입장권 (" + nFreeTicket.ToString() + "/5)";
        }
    }

    public void UpdateFreeCoin()
    {
        // Same rule as UpdateFreeTicket, for the free coin label.
        int nFreeCoin = GameDataMgr.GetFreeCoin();
        if (nFreeCoin <= 0)
        {
            FreeCoinText.text = "무료 코인 소진";
        }
        else
        {
            FreeCoinText.text = "무료 코인 (" + nFreeCoin.ToString() + "/5)";
        }
    }

    public void ShowPiggyButtonNewUpdate(bool bShowFlag)
    {
        PiggyBtnNewUpdateImgObj.SetActive(bShowFlag);
    }

    public void OnClickGoStoreButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();
        GameMgr.ShowCanvas(CanvasMode.Store);
    }

    public void OnClickGoHomeButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();
        GameMgr.ShowCanvas(CanvasMode.Home);
    }

    public void OnClickGoPiggyButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();
        // Opening the piggy screen also clears the new-item badge before switching.
        PiggyBtnNewUpdateImgObj.SetActive(false);
        GameMgr.ShowCanvas(CanvasMode.Piggy);
    }

    public void OnClickAddFreeTicketButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        // Disabled up front so repeat taps are ignored; it comes back on right away when the ad is
        // shown, or when TextHideAnimation finishes fading the message.
        FreeTicketBtn.enabled = false;

        int nFreeTicket = GameDataMgr.GetFreeTicket();
        // No free tickets left: error sound and a fading notice, nothing credited.
        if (nFreeTicket <= 0)
        {
            SoundMgr.PlayButtonErrorSound();
            FreeTicketMsgText.text = "오늘은 여기까지만...";
            // Reset position and make the message opaque, so a message cut short earlier starts
            // again from the resting place.
            FreeTicketMsgText.transform.localPosition = vctOrgFreeTicketMsgTextPos;
            FreeTicketMsgText.color = new Color(FreeTicketMsgText.color.r, FreeTicketMsgText.color.g, FreeTicketMsgText.color.b, 1.0f);
            StartCoroutine(TextHideAnimation(FreeTicketMsgText, FreeTicketBtn));
        }
        else
        {
            SoundMgr.PlayButtonSound();

            // 광고가 로딩 되지 않았으면..
            if (GameMgr.GoogleAdsMgr.IsLoadRewardAds() == false)
            {
                FreeTicketMsgText.text = "무료 입장권 준비중이에요...";
                FreeTicketMsgText.transform.localPosition = vctOrgFreeTicketMsgTextPos;
                FreeTicketMsgText.color = new Color(FreeTicketMsgText.color.r, FreeTicketMsgText.color.g, FreeTicketMsgText.color.b, 1.0f);
                StartCoroutine(TextHideAnimation(FreeTicketMsgText, FreeTicketBtn));
            }
            else
            {
                // 받을 수 있음. 버튼 에네이블 해주고..
                FreeTicketBtn.enabled = true;

                // 광고 보여줌
                GameMgr.GoogleAdsMgr.ShowRewardAd(RewardType.Ticket);
            }
        }
    }

    public void OnClickAddFreeCoinButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        // Same flow as OnClickAddFreeTicketButton, using the free coin count, button and message.
        FreeCoinBtn.enabled = false;

        int nFreeCoin = GameDataMgr.GetFreeCoin();
        if (nFreeCoin <= 0)
        {
            SoundMgr.PlayButtonErrorSound();
            FreeCoinMsgText.text = "오늘은 여기까지만...";
            FreeCoinMsgText.transform.localPosition = vctOrgFreeCoinMsgTextPos;
            FreeCoinMsgText.color = new Color(FreeCoinMsgText.color.r, FreeCoinMsgText.color.g, FreeCoinMsgText.color.b, 1.0f);
            StartCoroutine(TextHideAnimation(FreeCoinMsgText, FreeCoinBtn));
        }
        else
        {
            SoundMgr.PlayButtonSound();

            // 광고가 로딩 되지 않았으면..
            if (GameMgr.GoogleAdsMgr.IsLoadRewardAds() == false)
            {
                FreeCoinMsgText.text = "무료 코인 준비중이에요...";
                FreeCoinMsgText.transform.localPosition = vctOrgFreeCoinMsgTextPos;
                FreeCoinMsgText.color = new Color(FreeCoinMsgText.color.r, FreeCoinMsgText.color.g, FreeCoinMsgText.color.b, 1.0f);
                StartCoroutine(TextHideAnimation(FreeCoinMsgText, FreeCoinBtn));
            }
            else
            {
                // 받을 수 있음. 버튼 에네이블 해주고..
                FreeCoinBtn.enabled = true;

                // 광고 보여줌
                GameMgr.GoogleAdsMgr.ShowRewardAd(RewardType.Coin);
            }
        }
    }

    /// <summary>
    /// Credits one reward: a Ticket reward spends one free ticket and adds 4 tickets, a Coin reward
    /// spends one free coin and adds 2000 coins. Each branch refreshes its HUD text and starts a
    /// fade, which also re-enables that free button; any other type does nothing.
    /// </summary>
    public void GetReward(RewardType type)
    {
        if (type == RewardType.Ticket)
        {
            GameDataMgr.UseFreeTicket();
            UpdateFreeTicket();

            GameDataMgr.AddTicket(4);
            // If the count after adding is at least the maximum and the refill timer is running,
            // stop it; UpdateTicketHUD then hides the countdown.
            if (GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket() && TimeCheckMgr.GetTicketCheckingState() == true)
            {
                TimeCheckMgr.StopTicketTimeCheck();
            }
            UpdateTicketHUD();

            FreeTicketMsgText.text = "무료 입장권 4장 얻었어요...";
            FreeTicketMsgText.transform.localPosition = vctOrgFreeTicketMsgTextPos;
            FreeTicketMsgText.color = new Color(FreeTicketMsgText.color.r, FreeTicketMsgText.color.g, FreeTicketMsgText.color.b, 1.0f);
            StartCoroutine(TextHideAnimation(FreeTicketMsgText, FreeTicketBtn));
        }
        else if (type == RewardType.Coin)
        {
            GameDataMgr.UseFreeCoin();
            UpdateFreeCoin();

            GameDataMgr.AddCoin(2000);
            UpdateCoinHUD();

            FreeCoinMsgText.text = "무료로 2,000코인 얻었어요...";
            FreeCoinMsgText.transform.localPosition = vctOrgFreeCoinMsgTextPos;
            FreeCoinMsgText.color = new Color(FreeCoinMsgText.color.r, FreeCoinMsgText.color.g, FreeCoinMsgText.color.b, 1.0f);
            StartCoroutine(TextHideAnimation(FreeCoinMsgText, FreeCoinBtn));
        }
    }


    // 화면 이동할 때 무료 입장권, 코인 얻는 연출이 끝나지 않았으면 버튼 비활성화 됨.
    public void StopAllAnimation()
    {
        // Halts every coroutine on this component, so fades stop mid-way; the lines below set
        // texts and buttons to the state a finished fade would leave.
        StopAllCoroutines();

        // 오른쪽 텍스트 투명하게 만들자.
        FreeTicketMsgText.transform.localPosition = vctOrgFreeTicketMsgTextPos;
        FreeTicketMsgText.color = new Color(FreeTicketMsgText.color.r, FreeTicketMsgText.color.g, FreeTicketMsgText.color.b, 0.0f);
        FreeCoinMsgText.transform.localPosition = vctOrgFreeCoinMsgTextPos;
        FreeCoinMsgText.color = new Color(FreeCoinMsgText.color.r, FreeCoinMsgText.color.g, FreeCoinMsgText.color.b, 0.0f);

        // 버튼 활성화
        FreeTicketBtn.enabled = true;
        FreeCoinBtn.enabled = true;
    }

    /// <summary>
    /// After one second, each step raises the text 0.1 units and lowers alpha by 0.1, waiting 0.01
    /// s (at least one frame) between steps, so from alpha 1 it vanishes in about ten steps. It
    /// then clamps alpha to 0, restores the position captured after the wait and re-enables the
    /// button.
    /// </summary>
    IEnumerator TextHideAnimation(Text TgtText, Button TgtButton)
    {
        yield return new WaitForSeconds(1.0f);

        Vector3 vctOrgPos = TgtText.transform.localPosition;
        while (true)
        {
            Vector3 vctPos = TgtText.transform.localPosition;
            vctPos.y += 0.1f;
            TgtText.transform.localPosition = vctPos;

            var TextColor = TgtText.color;
            TextColor.a -= 0.1f;
            TgtText.color = TextColor;

            if (TextColor.a <= 0.0f)
            {
                TextColor.a = 0.0f;
                TgtText.color = TextColor;
                TgtText.transform.localPosition = vctOrgPos;
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.01f);
            }
        }

        TgtButton.enabled = true;
        yield return null;
    }

    public void OnClickOptionButton()
    {
        if (bDoNotTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();

        OptionPanelObj.SetActive(true);

        // Clears the result of any earlier backup each time the panel opens.
        BackupText.text = string.Empty;
    }

    public void SetDoNotOptionTouch(bool bFlag)
    {
        bDoNotOptionTouch = bFlag;
    }

    public void OnClickBGMOptionButtonFromOptionPanel(int nBtnIdx)
    {
        if (bDoNotOptionTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();

        // Repaint all buttons white, then highlight the chosen one; nBtnIdx comes from the button
        // event and must be a valid index.
        for (int i = 0; i < arrBGMOptionBtnImage.Length; i++)
        {
            arrBGMOptionBtnImage[i].color = Color.white;
        }
        arrBGMOptionBtnImage[nBtnIdx].color = new Color(1.0f, 0.8235294f, 0.0f);

        // Persist the choice, then have SoundMgr reapply the BGM volume.
        GameDataMgr.SetBGMOption(nBtnIdx);
        SoundMgr.ResetBGMVolume();
    }

    public void OnClickEffectSoundOptionButtonFromOptionPanel(int nBtnIdx)
    {
        if (bDoNotOptionTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();

        int nPrevBtnIdx = GameDataMgr.GetEffectSoundOption();

        for (int i = 0; i < arrEffSoundOptionBtnImage.Length; i++)
        {
            arrEffSoundOptionBtnImage[i].color = Color.white;
        }
        // Same highlight, save and volume reset as the BGM handler, for effect sounds.
        arrEffSoundOptionBtnImage[nBtnIdx].color = new Color(1.0f, 0.8235294f, 0.0f);

        GameDataMgr.SetEffectSoundOption(nBtnIdx);
        SoundMgr.ResetEffectSoundVolume();
    }

    public void OnClickDataSharingOptionButtonFromOptionPanel()
    {
        if (bDoNotOptionTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();

        // Locks the option panel, Close included, so it cannot be left or changed while the upload
        // runs.
        bDoNotOptionTouch = true;

        
        // Joins the four record blocks in a fixed order: player, piggy, piggy effect, dungeon.
        // This is the same text format that DataParsingManager.SetGameData parses.
        string strGameData = GameMgr.DataParsingMgr.GetPlayerInformation() + GameMgr.DataParsingMgr.GetPiggyInformation() + GameMgr.DataParsingMgr.GetPiggyEffectInformation() + GameMgr.DataParsingMgr.GetDungeonInformation();
        GooglePlayManager.GetInstance().BackupToCloud(strGameData);

        // Starts polling by name right after the upload request.
        StartCoroutine("CheckBackupComplete");
    }

    /// <summary>
    /// Polls the backup mode every 0.01 s (at least a frame). While it is ongoing, the text says a
    /// backup is in progress. On Complete or Error it releases the option lock and shows the
    /// result. Any other mode ends the loop with both text and lock unchanged.
    /// </summary>
    IEnumerator CheckBackupComplete()
    {
        while (true)
        {
            if (GooglePlayManager.GetInstance().GetBackupMode() == BackupMode.ongoing)
            {
                BackupText.text = "백업 중입니다.";
            }
            else
            {
                if (GooglePlayManager.GetInstance().GetBackupMode() == BackupMode.Complete)
                {
                    bDoNotOptionTouch = false;
                    BackupText.text = "백업이 완료되었습니다.";
                }
                else if (GooglePlayManager.GetInstance().GetBackupMode() == BackupMode.Error)
                {
                    bDoNotOptionTouch = false;
                    BackupText.text = "백업이 실패되었습니다.";
                }
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }

        yield return null;
    }

    public void OnClickCloseButtonFromOptionPanel()
    {
        if (bDoNotOptionTouch)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }
        SoundMgr.PlayButtonSound();

        OptionPanelObj.SetActive(false);
    }

    /// <summary>
    /// OK quits through GameMgr.GameQuit and Cancel only hides the panel; neither button checks the
    /// touch locks.
    /// </summary>
    public void ShowGameQuitMessage()
    {
        GameQuitMsgPanelObj.SetActive(true);
    }

    public void OnClickOKButtonFromGameQuitMsgPanel()
    {
        SoundMgr.PlayButtonSound();

        GameQuitMsgPanelObj.SetActive(false);
        GameMgr.GameQuit();
    }

    public void OnClickCancelButtonFromGameQuitMsgPanel()
    {
        SoundMgr.PlayButtonSound();

        GameQuitMsgPanelObj.SetActive(false);
    }
}
