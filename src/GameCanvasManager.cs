/*
 * Drives the in-game canvas of a tripeaks card game: time, best combo, score, remaining deck count
 * and up to three mission lines, plus item buttons that are switched on or off from the unlock
 * state GameDataManager reports. StartGame or StartTutorialGame resets the texts and effect pools,
 * then runs a countdown coroutine that asks TripeaksGameManager to lay out the cards. During play
 * the public Update and Show methods are called to refresh the display and place pooled effects
 * over card positions. ShowGameOverMessage computes the final score and coins, advances saved
 * progress and grants stage rewards; its buttons then restart the stage, move to the next one or
 * go home. The bDoNotTouchBtn flag, used together with TripeaksGameManager's own do-not-touch
 * flag, blocks button clicks during countdowns, messages and item use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mission lines follow one convention: a line starting with ★ in the completion colour means the
/// condition is currently met, and ☆ in the ready or fail colour means it is not. Slot 0 is the
/// score target, slot 1 the stage mission (stages 4 and 9 only) and slot 2 the time limit (stage 9
/// only).
/// </summary>
public class GameCanvasManager : MonoBehaviour
{
    //다른 스크립트 참조
    public GameManager GameMgr;
    public SoundManager SoundMgr;
    public GameDataManager GameDataMgr;
    public TripeaksGameManager TripeaksGameMgr;
    public TimeCheckManager TimeCheckMgr;

    /// <summary>
    /// Colours for the three mission states (not yet met, met, failed), assigned to arrMissionText
    /// entries.
    /// </summary>
    Color MissionReadyColor = new Color(190f/255f, 190f / 255f, 190f / 255f, 150 / 255f);
    Color MissionCompletionColor = new Color(56f / 255f, 203f / 255f, 19f / 255f, 150 / 255f);
    Color MissionFailColor = new Color(203f / 255f, 19f / 255f, 19f / 255f, 150 / 255f);

    /*GameTextGroup*/
    public Text TimeText;
    public Text ComboText;
    public Text ScoreText;

    /*GameMissionInfoGruop*/
    public Text MissionTitleText;
    /// <summary>
    /// Expected to hold at least three entries, since slots 0 to 2 are written by index.
    /// </summary>
    public Text[] arrMissionText;

    public Text UndoText;

    /*StartCountGruop*/
    public Text StartCountText;

    public Text RemainDeckCardText;

    /// <summary>
    /// Item buttons are addressed by fixed index: 0 joker, 1 add deck card, 2 show deck card, 3
    /// undo, 4 delete card, 5 mix, 6 restart. arrItemBtnDisableObj must use the same order and
    /// size.
    /// </summary>
    public Button[] arrItemButton;

    public GameObject[] arrItemBtnDisableObj;

    /// <summary>
    /// Four warning texts, used for failed uses of items 1, 2, 3 and 5 in that order (see
    /// OnClickItemButton).
    /// </summary>
    public Text[] arrItemWarningText;

    public GameObject StartCountObj;
    public Transform DeckObjTransform;
    public Transform CurrentCardGuideTransform;

    /*GameComboEffectGroup*/
    public GameObject ComboTextParentObj;
    /// <summary>
    /// Pool of combo popups reused round robin; the index holds the last slot used, so -1 makes the
    /// next call use slot 0.
    /// </summary>
    private ComboTextManager[] arrComboTextMgr;
    private int nComboTextActiveIdx = -1;

    //이펙트(파괴/뒤집기, 조커, 선택카드 직접 제거)
    public GameObject DestroyEffectParentObj;
    /// <summary>
    /// Round-robin pool of card destroy effects, indexed like the combo pool.
    /// </summary>
    private EffectImageManager[] arrDestoryEffImgMgr;
    private int nDestoryEffActiveIdx = -1;
    public GameObject ItemBtnEffectParentObj;
    /// <summary>
    /// One click effect per item button; Awake moves each one onto the button with the same index.
    /// </summary>
    private EffectImageManager[] arrItemBtnEffImgMgr;
    public GameObject JokerEffectImageObj;
    private EffectImageManager JokerEffImgMgr;
    public GameObject DeleteCardEffectImageObj;
    private EffectImageManager DeleteCardEffImgMgr;

    /*GameOverMessageGroup*/
    public GameObject GameOverMsgObj;

    public Text GameOverTitleText;
    public Text GameOverResInfo01Text;
    public Text GameOverResInfo02Text;
    public Text GameOverCoinRewardText;
    public Text GameOverCoinRewardBonusText;
    public Text GameOverMissionRewardText;
    public Text GameOverContinueBtnText;
    public Text GameOverWarningText;

    public Image GameOverMissionRewardImage;
    public Sprite[] arrGameOverMissionRewardSprite;

    //메인 화면 이동 메시지 그룹
    public GameObject GoHomeMsgObj;
    public GameObject NeedTicketImgObj;
    public Text RestartWarningText;

    //------------------------------------------------

    RectTransform GameCanvasRectTrans;
    /// <summary>
    /// Half the canvas size. Viewport coordinates scaled by the canvas size measure from the
    /// bottom-left corner, so subtracting this offset measures them from the canvas centre instead,
    /// which is how the localPosition values here are set.
    /// </summary>
    Vector2 vctUIOffset;

    /// <summary>
    /// Set while a countdown, message or item action is running; click handlers then play the error
    /// sound and return.
    /// </summary>
    bool bDoNotTouchBtn = false; //버튼을 누르지 못하게 하는 플래그
    bool bStageClear = false; //스테이지 클리어 여부 체크 

    bool bTutorialMode = false; //튜토리얼 모드 체크

    /// <summary>
    /// Tutorial play sets the dungeon and stage indexes to -1, so no stage-4 or stage-9 mission
    /// check can match.
    /// </summary>
    int nCurDungeonIdx = 0, nCurStageIdx = 0, nCurCardPackIdx = 0;
    /// <summary>
    /// Score target loaded in StartGame (300 in the tutorial); slot 0 is marked complete once the
    /// score reaches it.
    /// </summary>
    int nCompletionScore = 0;
    /// <summary>
    /// Loaded only for stages 4 and 9. Every method that reads it first checks the stage index, so
    /// a value left over from an earlier stage is not used.
    /// </summary>
    MissionCondition Mission;

    /// <summary>
    /// Elapsed play time in seconds, as last passed to UpdateGameTime.
    /// </summary>
    double dGameTime = 0f;

    void Awake()
    {
        TimeText.text = string.Empty;
        ComboText.text = string.Empty;
        ScoreText.text = string.Empty;
        for (int i = 0; i < arrMissionText.Length; i++)
        {
            arrMissionText[i].text = string.Empty;
        }

        // The undo count is shown as a number on the undo button, unlike the other items, which
        // are only on or off.
        int nNumOfUndo = GameDataMgr.GetNumberOfUndo();
        UndoText.text = nNumOfUndo.ToString();

        UpdateItemButtonEnable();

        // Requires a RectTransform on this object; every world-to-canvas mapping below uses its
        // sizeDelta.
        GameCanvasRectTrans = GetComponent<RectTransform>();
        vctUIOffset.x = GameCanvasRectTrans.sizeDelta.x/2f;
        vctUIOffset.y = GameCanvasRectTrans.sizeDelta.y/2f;

        // The deck position is shifted 15 units left and 6.7 units along z before projection, so
        // the count text sits beside the deck rather than on it.
        Vector3 vctDeckPos = DeckObjTransform.position;
        vctDeckPos.x -= 15f;
        vctDeckPos.z += 6.7f;
        // Example: a viewport point (0.5, 0.5) on a 1080x1920 canvas scales to (540, 960); minus
        // the offset (540, 960) that gives (0, 0), the canvas centre.
        Vector2 vctScreenPos = Camera.main.WorldToViewportPoint(vctDeckPos);
        Vector2 vctUIPos = new Vector2(vctScreenPos.x * GameCanvasRectTrans.sizeDelta.x, vctScreenPos.y * GameCanvasRectTrans.sizeDelta.y);
        RemainDeckCardText.transform.localPosition = vctUIPos - vctUIOffset;
        RemainDeckCardText.text = string.Empty;

        Mission = default(MissionCondition);

        //콤보/점수 연출을 위한 사전 작업 -> 시작
        arrComboTextMgr = ComboTextParentObj.GetComponentsInChildren<ComboTextManager>();
        for (int i = 0; i < arrComboTextMgr.Length; i++)
        {
            arrComboTextMgr[i].Hide();
        }

        //카드 파괴 이펙트 이미지에 사전 작업
        arrDestoryEffImgMgr = DestroyEffectParentObj.GetComponentsInChildren<EffectImageManager>();
        for (int i = 0; i < arrDestoryEffImgMgr.Length; i++)
        {
            arrDestoryEffImgMgr[i].Hide();
        }

        //갱신권/선택파괴/사용금지/리롤 이펙트 이미지에 사전 작업 
        arrItemBtnEffImgMgr = ItemBtnEffectParentObj.GetComponentsInChildren<EffectImageManager>();
        for (int i = 0; i < arrItemBtnEffImgMgr.Length; i++)
        {
            arrItemBtnEffImgMgr[i].Hide();
            // Indexes arrItemButton with the effect index, so there must be at least as many
            // buttons as effect children.
            arrItemBtnEffImgMgr[i].transform.localPosition = arrItemButton[i].transform.localPosition;
        }

        //조커 이펙트 이미지에 사전 작업
        vctScreenPos = Camera.main.WorldToViewportPoint(CurrentCardGuideTransform.position);
        vctUIPos = new Vector2(vctScreenPos.x * GameCanvasRectTrans.sizeDelta.x, vctScreenPos.y * GameCanvasRectTrans.sizeDelta.y);
        JokerEffectImageObj.transform.localPosition = vctUIPos - vctUIOffset;
        JokerEffImgMgr = JokerEffectImageObj.GetComponent<EffectImageManager>();
        JokerEffImgMgr.Hide();

        //카드 파괴 이펙트 이미지에 사전 작업
        DeleteCardEffImgMgr = DeleteCardEffectImageObj.GetComponent<EffectImageManager>();
        DeleteCardEffImgMgr.Hide();
        //콤보/점수 연출을 위한 사전 작업 -> 끝


        //아이템 경고 메시지에 대한 사전 작업
        for (int i=0; i< arrItemWarningText.Length; i++)
        {
            arrItemWarningText[i].gameObject.SetActive(false);
        }
        //메인 화면 이동/게임 오버 시 사전 작업
        GoHomeMsgObj.SetActive(false);
        GameOverMsgObj.SetActive(false);

        // Gives the restart paths a card pack before the first StartGame call replaces it.
        nCurCardPackIdx = GameDataMgr.GetLastCardPack();
    }

    public void SetDoNotTouchButton(bool bFlag)
    {
        bDoNotTouchBtn = bFlag;
    }

    /// <summary>
    /// Returns true only when both this canvas's flag and TripeaksGameManager's flag are set;
    /// either one alone gives false.
    /// </summary>
    public bool GetDoNotTouchButtonAndCard()
    {
        bool bFlag = false;

        if(bDoNotTouchBtn == true && TripeaksGameMgr.GetDoNotTouchFlag() == true)
        {
            bFlag = true;
        }

        return bFlag;
    }

    public double GetGameTime()
    {
        return dGameTime;
    }

    /// <summary>
    /// For each of the seven items, the button is enabled and its disable overlay hidden when the
    /// item is available, and the reverse when not. Undo is the only item judged by a count (more
    /// than zero) rather than an unlock flag.
    /// </summary>
    public void UpdateItemButtonEnable() //사용자의 아이템 상태를 체크하여 버튼의 활성화/비활성화 상태를 변경
    {
        //조커 아이템
        if(GameDataMgr.GetJokerItemOpen() == true)
        {
            arrItemBtnDisableObj[0].SetActive(false);
            arrItemButton[0].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[0].SetActive(true);
            arrItemButton[0].enabled = false;
        }

        //갱신권 아이템
        if (GameDataMgr.GetAddDeckCardItemOpen() == true)
        {
            arrItemBtnDisableObj[1].SetActive(false);
            arrItemButton[1].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[1].SetActive(true);
            arrItemButton[1].enabled = false;
        }

        //선택 아이템
        if (GameDataMgr.GetShowDeckCardItemOpen() == true)
        {
            arrItemBtnDisableObj[2].SetActive(false);
            arrItemButton[2].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[2].SetActive(true);
            arrItemButton[2].enabled = false;
        }

        //되돌리기 아이템
        if (GameDataMgr.GetNumberOfUndo() > 0) //되돌리기 갯수가 1 이상이면
        {
            arrItemBtnDisableObj[3].SetActive(false); //버튼 비활성화 이미지 닫기
            arrItemButton[3].enabled = true; //버튼 활성화 
        }
        else //0이면
        {
            arrItemBtnDisableObj[3].SetActive(true); //버튼 비활성화 이미지 열기 
            arrItemButton[3].enabled = false; //버튼 비활성화 
        }

        //파괴 아이템
        if (GameDataMgr.GetDeleteCardItemOpen() == true)
        {
            arrItemBtnDisableObj[4].SetActive(false);
            arrItemButton[4].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[4].SetActive(true);
            arrItemButton[4].enabled = false;
        }

        //리롤 아이템
        if (GameDataMgr.GetMixCardItemOpen() == true)
        {
            arrItemBtnDisableObj[5].SetActive(false);
            arrItemButton[5].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[5].SetActive(true);
            arrItemButton[5].enabled = false;
        }

        //재시작 아이템
        if (GameDataMgr.GetRestartItemOpen() == true)
        {
            arrItemBtnDisableObj[6].SetActive(false);
            arrItemButton[6].enabled = true;
        }
        else
        {
            arrItemBtnDisableObj[6].SetActive(true);
            arrItemButton[6].enabled = false;
        }
    }

    /// <summary>
    /// dGameTimeAsSec is compared with the limit in seconds, nLimitedTimeSec.
    /// </summary>
    public void UpdateGameTime(string strGameTime, double dGameTimeAsSec)
    {
        TimeText.text = strGameTime;
        dGameTime = dGameTimeAsSec;

        //9번 스테이지인 경우
        if(nCurStageIdx == 9)
        {
            //주어진 시간 안에 클리어 못한경우
            if (Mission.nLimitedTimeSec < dGameTime)
            {
                arrMissionText[2].text = "☆ " + Mission.nLimitedTimeSec.ToString() + "초 안에 보드 클리어하기";
                arrMissionText[2].color = MissionFailColor;
            }
        }
    }

    /// <summary>
    /// The caller passes the best combo of the game so far. The combo mission flips to complete the
    /// first time that value reaches the condition, e.g. condition 10 and a best combo of 10.
    /// </summary>
    public void UpdateBestCombo(int nBestCombo)
    {
        ComboText.text = nBestCombo.ToString() + " 콤보";

        //4번/9번 스테이지
        if (nCurStageIdx == 4 || nCurStageIdx == 9)
        {
            //아직 콤보 업적을 달성하지 못했다면
            if(Mission.Type == MissionType.Combo && Mission.nCondition <= nBestCombo)
            {
                arrMissionText[1].text = "★ " + Mission.nCondition.ToString("N0") + "콤보 이상 성공하기";
                arrMissionText[1].color = MissionCompletionColor;
            }
        }
    }

    /// <summary>
    /// Can only mark the score line complete; it never reverts it. CheckScoreForUndo is the variant
    /// that can.
    /// </summary>
    public void UpdateScore(int nScore)
    {
        ScoreText.text = nScore.ToString("N0") + " 점";

        //점수 업적	
        if (nCompletionScore <= nScore)
        {
            arrMissionText[0].text = "★ " + nCompletionScore.ToString("N0") + "점 이상 득점하기";
            arrMissionText[0].color = MissionCompletionColor;
        }
    }
    /// <summary>
    /// Used when an undo can lower the score. Example: with a target of 300, a score of 320 shows ★
    /// in the completion colour, and an undo back to 280 returns the line to ☆ in the ready colour.
    /// </summary>
    public void CheckScoreForUndo(int nScore)
    {
        ScoreText.text = nScore.ToString("N0") + " 점";

        //점수 업적	
        if (nCompletionScore <= nScore)
        {
            arrMissionText[0].text = "★ " + nCompletionScore.ToString("N0") + "점 이상 득점하기";
            arrMissionText[0].color = MissionCompletionColor;
        }
        else
        {
            arrMissionText[0].text = "☆ " + nCompletionScore.ToString("N0") + "점 이상 득점하기";
            arrMissionText[0].color = MissionReadyColor;
        }
    }

    /// <summary>
    /// With a remaining-deck mission on stage 4 or 9, the line is re-judged on every call. Example:
    /// condition 5 and 4 cards left shows it failed, and 5 or more shows it complete.
    /// </summary>
    public void UpdateNumberOfRemainDeckCard(int nNumOfRemainDeckCard)
    {
        RemainDeckCardText.text = "남은 덱 카드 수 : " + nNumOfRemainDeckCard.ToString() + "장";

        if (nCurStageIdx == 4 || nCurStageIdx == 9)
        {
            if (Mission.Type == MissionType.RemainDeckCard) //남은덱 남기기
            {
                if(Mission.nCondition > nNumOfRemainDeckCard)
                {
                    arrMissionText[1].text = "☆ 덱 카드 " + Mission.nCondition.ToString("N0") + "장 이상 남기기";
                    arrMissionText[1].color = MissionFailColor;
                }
                else
                {
                    arrMissionText[1].text = "★ 덱 카드 " + Mission.nCondition.ToString("N0") + "장 이상 남기기";
                    arrMissionText[1].color = MissionCompletionColor;
                }
            }
        }
    }

    /// <summary>
    /// NoWrongTouch and NoItem missions start out shown as complete in StartGame. This call
    /// switches them to the failure colour once they can no longer be met. For other mission types
    /// on these stages, only the colour changes.
    /// </summary>
    public void DisplayMissionFailure() //무실수/무아이템 미션이 확정적으로 실패한 경우 
    {
        if (nCurStageIdx == 4 || nCurStageIdx == 9)
        {
            if (Mission.Type == MissionType.NoWrongTouch) //무실수 클리어 실패
            {
                arrMissionText[1].text = "☆ 한번도 실수하지 않고 클리어하기";
            }
            else if (Mission.Type == MissionType.NoItem) //무아이템 클리어 실패
            {
                arrMissionText[1].text = "☆ 모든 아이템 사용하지 않고 클리어하기";
            }
            arrMissionText[1].color = MissionFailColor;
        }
    }

    /// <summary>
    /// Only disables the undo button when the count reaches zero. Enabling it again is left to
    /// UpdateItemButtonEnable.
    /// </summary>
    public void UpdateNumberOfUndo()
    {
        int nNumOfUndo = GameDataMgr.GetNumberOfUndo();
        UndoText.text = nNumOfUndo.ToString();

        if (nNumOfUndo <= 0)
        {
            arrItemBtnDisableObj[3].SetActive(true);
            arrItemButton[3].enabled = false;
        }
    }

    /// <summary>
    /// Sets up a fixed 300-point tutorial with every item button disabled. bDoNotTouchBtn stays
    /// true after the countdown, and the home and item handlers also reject clicks in tutorial
    /// mode.
    /// </summary>
    public void StartTutorialGame() //튜토리얼 게임 시작 시
    {
        bTutorialMode = true;

        nCurDungeonIdx = -1;
        nCurStageIdx = -1;
        bStageClear = false;
        bDoNotTouchBtn = true;

        TimeText.text = string.Empty;
        ComboText.text = "0 콤보";
        ScoreText.text = "0 점";

        MissionTitleText.text = "튜토리얼 스테이지 미션";
        nCompletionScore = 300;
        arrMissionText[0].text = "☆ 300점 이상 득점하기";
        arrMissionText[0].color = MissionReadyColor;
        arrMissionText[1].text = string.Empty;
        arrMissionText[2].text = string.Empty;

        for (int i = 0; i < arrItemBtnDisableObj.Length; i++)
        {
            arrItemBtnDisableObj[i].SetActive(true);
            arrItemButton[i].enabled = false;
        }

        dGameTime = 0f;

        // Stops all running popups and effects and rewinds both pool indexes, so a new game starts
        // from slot 0 with nothing left over from the last one.
        nComboTextActiveIdx = -1;
        for (int i = 0; i < arrComboTextMgr.Length; i++)
        {
            arrComboTextMgr[i].StopEffect();
        }
        nDestoryEffActiveIdx = -1;
        for (int i = 0; i < arrDestoryEffImgMgr.Length; i++)
        {
            arrDestoryEffImgMgr[i].StopEffect();
        }
        JokerEffImgMgr.StopEffect();
        for (int i = 0; i < arrItemBtnEffImgMgr.Length; i++)
        {
            arrItemBtnEffImgMgr[i].StopEffect();
        }

        // Started by name, so StopCoroutine with the same string could cancel it.
        StartCoroutine("StartCountAnimation");
    }

    /// <summary>
    /// Resets the canvas for a normal stage and starts the countdown. Input stays locked through
    /// bDoNotTouchBtn until StartCountAnimation finishes.
    /// </summary>
    public void StartGame(int nDungeonIdx, int nStageIdx, int nCardPackIdx)
    {
        bTutorialMode = false;
        nCurCardPackIdx = nCardPackIdx;

        nCurDungeonIdx = nDungeonIdx;
        nCurStageIdx = nStageIdx;
        bStageClear = false;
        bDoNotTouchBtn = true;

        TimeText.text = string.Empty;
        ComboText.text = "0 콤보";
        ScoreText.text = "0 점";

        // Indexes are zero-based and shown one-based: dungeon 0, stage 4 is titled "1-5".
        MissionTitleText.text = (nDungeonIdx + 1).ToString() + "-" + (nCurStageIdx + 1).ToString() + " 스테이지 미션";
        //현재 난이도/스테이지에 해당하는 점수와 미션 가져오기
        int nNumOfBoardCard = 0;
        // Fills nCompletionScore by reference with the score target for this dungeon and stage.
        GameDataMgr.GetDungeonInformation(nDungeonIdx, nStageIdx, ref nNumOfBoardCard, ref nCompletionScore);

        arrMissionText[0].text = "☆ " + nCompletionScore.ToString("N0") + "점 이상 득점하기";
        arrMissionText[0].color = MissionReadyColor;

        // Only stages 4 and 9 carry a mission. NoWrongTouch, NoItem and RemainDeckCard start as
        // complete and are flipped to failed later; Combo starts not yet met and is flipped to
        // complete later.
        if (nStageIdx == 4 || nStageIdx == 9)
        {
            GameDataMgr.GetDungeonMissionInformation(nDungeonIdx, nStageIdx, ref Mission);
            switch (Mission.Type)
            {
                case MissionType.Combo:
                    arrMissionText[1].text = "☆ " + Mission.nCondition.ToString("N0") + "콤보 이상 성공하기";
                    arrMissionText[1].color = MissionReadyColor;
                    break;
                case MissionType.NoWrongTouch:
                    arrMissionText[1].text = "★ 한번도 실수하지 않고 클리어하기";
                    arrMissionText[1].color = MissionCompletionColor;
                    break;
                case MissionType.NoItem:
                    arrMissionText[1].text = "★ 모든 아이템 사용하지 않고 클리어하기";
                    arrMissionText[1].color = MissionCompletionColor;
                    break;
                case MissionType.RemainDeckCard:
                    arrMissionText[1].text = "★ 덱 카드 " + Mission.nCondition.ToString("N0") + "장 이상 남기기";
                    arrMissionText[1].color = MissionCompletionColor;
                    break;
            }

            // The stage-9 time limit starts as complete; UpdateGameTime marks it failed once time
            // runs past the limit.
            if(nStageIdx == 9) //지정 시간 클리어
            {
                arrMissionText[2].text = "★ " + Mission.nLimitedTimeSec.ToString() + "초 안에 보드 클리어하기";
                arrMissionText[2].color = MissionCompletionColor;
            }
        }
        else
        {
            arrMissionText[1].text = string.Empty;
            arrMissionText[2].text = string.Empty;
        }

        // Restores each item button from saved unlock state, since StartTutorialGame or earlier
        // item use may have disabled them, and refreshes the undo count text.
        UpdateItemButtonEnable();
        UpdateNumberOfUndo();

        dGameTime = 0f;

        nComboTextActiveIdx = -1;
        for (int i = 0; i < arrComboTextMgr.Length; i++)
        {
            arrComboTextMgr[i].StopEffect();
        }
        nDestoryEffActiveIdx = -1;
        for (int i = 0; i < arrDestoryEffImgMgr.Length; i++)
        {
            arrDestoryEffImgMgr[i].StopEffect();
        }
        JokerEffImgMgr.StopEffect();
        for (int i = 0; i < arrItemBtnEffImgMgr.Length; i++)
        {
            arrItemBtnEffImgMgr[i].StopEffect();
        }

        StartCoroutine("StartCountAnimation");
    }

    //메인화면 이동 버튼을 눌렀을 때
    public void OnClickGoHomeButton()
    {
        // Rejected while input is locked and always in the tutorial.
        if (bDoNotTouchBtn == true || bTutorialMode == true)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        SoundMgr.PlayButtonSound();

        // Locks both this canvas and the board while the go-home message is open;
        // OnClickContinueButtonFromGoHomeMessage unlocks both.
        bDoNotTouchBtn = true;
        TripeaksGameMgr.SetDoNotTouchFlag(true);

        // Starts the restart warning fully transparent; it only becomes visible when a restart is
        // tried without enough tickets.
        RestartWarningText.color = new Color(1f, 1f, 1f, 0f);
        GoHomeMsgObj.SetActive(true);
    }

    //메시지의 계속하기 버튼을 눌렀을 때
    public void OnClickContinueButtonFromGoHomeMessage()
    {
        SoundMgr.PlayButtonSound();

        StopCoroutine("HideWarningTextAnimation()");
        RestartWarningText.color = new Color(1f, 1f, 1f, 0f);

        GoHomeMsgObj.SetActive(false);
        bDoNotTouchBtn = false;
        TripeaksGameMgr.SetDoNotTouchFlag(false);
    }

    //메시지의 메인화면 이동 버튼을 눌렀을 때
    public void OnClickGoHomeButtonFromGoHomeMessage()
    {
        SoundMgr.PlayButtonSound();

        StopCoroutine("HideWarningTextAnimation()");
        RestartWarningText.color = new Color(1f, 1f, 1f, 0f);

        SoundMgr.StopGameBGM();
        GoHomeMsgObj.SetActive(false);

        // Both timers are stopped before leaving, so they do not keep running while the home
        // screen is shown.
        TimeCheckMgr.StopTritpeaksGameTimeCheck();
        TimeCheckMgr.StopComboTimeCheck();

        GameMgr.SetLastPlayDungeonAndStageIndex(nCurDungeonIdx, nCurStageIdx);

        // Random.Range with integer bounds excludes the upper bound, so this is a 0-or-1 draw:
        // about half of the exits show an interstitial, and another one is requested after it is
        // shown.
        bool bInterstitial = Random.Range(0, 2) == 0;
        if (bInterstitial == true)
        {
            Debug.Log("전면 광고");
            GameMgr.GoogleAdsMgr.ShowInterstitial();
            GameMgr.GoogleAdsMgr.RequestInterstitial();
        }

        GameMgr.ShowCanvas(CanvasMode.Home);
    }

    //메시지의 다시 시작 버튼을 눌렀을 때
    public void OnClickRestartButtonFromGoHomeMessage()
    {
        // A restart costs 3 tickets. With fewer, the warning is shown at full opacity; the fade
        // coroutine is stopped by name and restarted, so repeated taps start the fade over.
        if (GameDataMgr.GetNumberOfTicket() < 3)
        {
            SoundMgr.PlayButtonErrorSound();

            StopCoroutine("HideWarningTextAnimation");
            RestartWarningText.color = new Color(1f, 1f, 1f, 1f);
            StartCoroutine("HideWarningTextAnimation");
            return;
        }

        // Tickets are taken only after the check passes, before any game state is reset.
        GameDataMgr.UseTicket(3);

        SoundMgr.PlayButtonSound();

        StopCoroutine("HideWarningTextAnimation()");
        RestartWarningText.color = new Color(1f, 1f, 1f, 0f);

        GoHomeMsgObj.SetActive(false);

        TimeCheckMgr.StopTritpeaksGameTimeCheck();
        TimeCheckMgr.StopComboTimeCheck();

        // The board is locked and restarted first, then this canvas's own StartGame resets the
        // texts and runs the countdown that lays the cards out again.
        TripeaksGameMgr.SetDoNotTouchFlag(true);
        TripeaksGameMgr.StartGame(nCurDungeonIdx, nCurStageIdx, nCurCardPackIdx);
        StartGame(nCurDungeonIdx, nCurStageIdx, nCurCardPackIdx);
    }

    /// <summary>
    /// Waits one second, then lowers alpha by 0.01 per step of at least 0.01 seconds, about 100
    /// steps from full opacity, and ends at exactly transparent white.
    /// </summary>
    IEnumerator HideWarningTextAnimation()
    {
        yield return new WaitForSeconds(1f);

        Color TextColor;
        while (true)
        {
            TextColor = RestartWarningText.color;
            TextColor.a -= 0.01f;
            RestartWarningText.color = TextColor;
            if (TextColor.a <= 0f)
            {
                RestartWarningText.color = new Color(1f, 1f, 1f, 0f);
                break;
            }

            yield return new WaitForSeconds(0.01f);
        }

        yield return null;
    }

    public void OnClickItemButton(int nItemIdx)
    {
        // A click is refused when input is locked, the button is disabled, or the tutorial is
        // running. The enabled check also keeps a disabled button's OnClick wiring from taking
        // effect.
        if(bDoNotTouchBtn == true || arrItemButton[nItemIdx].enabled == false || bTutorialMode == true)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // Locks input for the item action. Failed uses unlock it again below; after a successful
        // use this method leaves it locked, and it is cleared elsewhere, for example through
        // SetDoNotTouchButton.
        bDoNotTouchBtn = true;
        SoundMgr.PlayItemButtonSound();
        arrItemBtnEffImgMgr[nItemIdx].ShowEffect(); //버튼 클릭 이펙트 보여주기

        bool bRet = true; //아이템 사용 여부 체크 

        switch(nItemIdx) //아이템 별 작업
        {
            // The joker item is used after a 0.5 second delay inside JokerAnimation, and bRet
            // stays true, so its button is disabled at once.
            case 0: //조커 아이템
                StartCoroutine("JokerAnimation");
                break;
            case 1: //갱신권 아이템
                bRet = TripeaksGameMgr.UseAddDeckCardItem();
                if (bRet == false)
                {
                    StartCoroutine(ItemWarningAnimation(0));
                    bDoNotTouchBtn = false;
                }
                break;
            case 2: //선택 아이템
                bRet = TripeaksGameMgr.UseShowDeckCardItem();
                if (bRet == false)
                {
                    StartCoroutine(ItemWarningAnimation(1));
                    bDoNotTouchBtn = false;
                }
                break;
            case 3: //되돌리기 아이템
                bRet = TripeaksGameMgr.UseUndoItem();
                if (bRet == false)
                {
                    StartCoroutine(ItemWarningAnimation(2));
                    bDoNotTouchBtn = false;
                }
                break;
            // Delete and restart return no result here, so bRet stays true and their buttons are
            // disabled after the call.
            case 4: //선택 파괴 아이템
                TripeaksGameMgr.UseDeleteBoardCardItem();
                break;
            case 5: //리롤 아이템
                bRet = TripeaksGameMgr.UseMixBoardCardItem();
                if (bRet == false)
                {
                    StartCoroutine(ItemWarningAnimation(3));
                    bDoNotTouchBtn = false;
                }
                break;
            case 6: //처음부터 아이템 
                TripeaksGameMgr.UseRestartItem();
                break;
        }

        //아이템 사용에 문제가 없으면 버튼 비활성화
        if (nItemIdx != 3 && bRet == true)
        {
            arrItemBtnDisableObj[nItemIdx].SetActive(true);
            arrItemButton[nItemIdx].enabled = false;
        }
    }

    /// <summary>
    /// Shows "3", "2", "1" and "Start" for one second each, with a sound per step, then lays out
    /// the cards. Input is unlocked only for normal stages; in the tutorial it stays locked.
    /// </summary>
    IEnumerator StartCountAnimation() //시작 카운팅 표시 
    {
        StartCountObj.SetActive(true);
        for(int i=3; i>=0; i--)
        {
            SoundMgr.PlayStartCountingSound(i);

            if (i == 0)
            {
                StartCountText.text = "Start";
            }
            else
            {
                StartCountText.text = i.ToString();
            }
            yield return new WaitForSeconds(1f);
        }
        StartCountObj.SetActive(false);

        if (bTutorialMode == true) //튜토리얼 모드 인 경우
        {
            TripeaksGameMgr.LocateCardForTutorialStart();
        }
        else
        {
            TripeaksGameMgr.LocateCardForStart();
            bDoNotTouchBtn = false;
        }
        
        yield return null;
    }

    /// <summary>
    /// The effect plays first, and the item takes effect half a second later, so the effect is seen
    /// before the board changes.
    /// </summary>
    IEnumerator JokerAnimation()
    {
        ShowJokerEffect();

        yield return new WaitForSeconds(0.5f);

        TripeaksGameMgr.UseJokerItem();
        yield return null;
    }

    /// <summary>
    /// Shows the warning at full opacity for 1.5 seconds, then moves it up 0.5 units and lowers
    /// alpha by 0.05 per step. From alpha 1 that is 20 steps and 10 units of rise, after which the
    /// position is restored for the next use.
    /// </summary>
    IEnumerator ItemWarningAnimation(int nTextIdx) //아이템 사용 실패 경고 메시지 
    {
        arrItemWarningText[nTextIdx].gameObject.SetActive(true);
        arrItemWarningText[nTextIdx].color = new Color(arrItemWarningText[nTextIdx].color.r, arrItemWarningText[nTextIdx].color.g, arrItemWarningText[nTextIdx].color.b, 1f);

        // Slot 2 belongs to undo and has two messages: no undo items left, or nothing to undo.
        if(nTextIdx == 2)
        {
            if(GameDataMgr.GetNumberOfUndo() <= 0)
            {
                arrItemWarningText[nTextIdx].text = "되돌리기 아이템이 없어요...";
            }
            else
            {
                arrItemWarningText[nTextIdx].text = "되돌리기 할 게 없어요...";
            }
        }
        yield return new WaitForSeconds(1.5f);

        Vector3 vctOrgPos = arrItemWarningText[nTextIdx].transform.localPosition;
        while (true)
        {
            Vector3 vctPos = arrItemWarningText[nTextIdx].transform.localPosition;
            vctPos.y += 0.5f;
            arrItemWarningText[nTextIdx].transform.localPosition = vctPos;

            Color TextColor = arrItemWarningText[nTextIdx].color;
            TextColor.a -= 0.05f;
            arrItemWarningText[nTextIdx].color = TextColor;
            if (TextColor.a <= 0f)
            {
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
        arrItemWarningText[nTextIdx].transform.localPosition = vctOrgPos;

        yield return null;
    }

    /// <summary>
    /// Locks input, judges the stage cleared only if board, score and mission are all complete, and
    /// settles score, coins, saved progress and rewards before showing the result panel.
    /// </summary>
    public void ShowGameOverMessage(GameResultInformation GameResInfo)
    {
        bDoNotTouchBtn = true;

        if (GameResInfo.bBoardCompletion == true && GameResInfo.bScoreCompletion == true && GameResInfo.bMissionCompletion == true)
        {
            bStageClear = true;
        }

        // The saved progress is read before it is advanced below. Both current indexes must be at
        // least the saved ones, as when replaying the furthest stage reached; this flag also
        // decides whether stage rewards are granted.
        int nDungeonIdx = GameDataMgr.GetLastDungeonIndex();
        int nStageIdx = GameDataMgr.GetLastStageIndex();

        bool bIsItPossibleToMoveNextStage = false;
        if (nCurDungeonIdx >= nDungeonIdx && nCurStageIdx >= nStageIdx)
        {
            bIsItPossibleToMoveNextStage = true;
        }

        if (GameResInfo.bScoreCompletion == false)
        {
            arrMissionText[0].color = MissionFailColor;
        }

        if(nCurStageIdx == 4 || nCurStageIdx == 9)
        {
            if (Mission.Type == MissionType.Combo)
            {
                if (GameResInfo.bMissionCompletion == false)
                {
                    arrMissionText[1].color = MissionFailColor;
                }
            }
        }

        //최종점수/코인계산
        int nScore = GameResInfo.nBaseScore;
        int nCoin = GameResInfo.nBaseCoin;
        if (GameResInfo.bBoardCompletion == true) //보드 클리어 시 남은 카드수만큼 추가 점수 획득
        {
            nScore += GameResInfo.nNumOfRemainDeckCard * 100; //보드 카드 1장 당 100
            nCoin += GameResInfo.nNumOfRemainDeckCard * 15; //보드 카드 1장 당 15
        }
        if (GameDataMgr.GetScoreBonusOpen() == true) //점수 보너스 적용
        {
            nScore += (int)(nScore * 0.1f);
        }
        if (GameDataMgr.GetCoinBunusOpen() == true) //코인 보너스 적용
        {
            nCoin += (int)(nCoin * 0.2f);
        }
        GameDataMgr.AddCoin(nCoin); //코인 지급
        // Redraws the score text with the final total, which can turn the score line complete.
        UpdateScore(nScore); //점수 업데이트

        //다음 입장 던전 정보 업데이트 -> 업데이트가 되려면
        //1. 스테이지를 클리어했어야 하며 
        //2. 업데이트 조건을 넘지않아야 한다.(최대 던전-최대 스테이지와 같아지면 안됨)
        if (bStageClear == true && bIsItPossibleToMoveNextStage == true)
        {
            int nNextDungeonIdx = nCurDungeonIdx; //스테이지 판에서 가지고 있던 던전 인덱스 가져오기
            int nNextStageIdx = nCurStageIdx + 1; //스테이지 판에서 가지고 있던 스테이지 인덱스 가져오기(+1해줌)

            // When the incremented stage equals the value GetMaximumStageIndex returns, progress
            // rolls over to stage 0 of the next dungeon. The dungeon index is capped at
            // GetMaximumDungeonIndex so it never passes the last one.
            if (nNextStageIdx == GameDataMgr.GetMaximumStageIndex()) //최대 스테이지 수만큼 진행해서 클리어한 경우라면
            {
                nNextDungeonIdx++; //던전 넘버 증가
                if (nNextDungeonIdx > GameDataMgr.GetMaximumDungeonIndex()) //던전 넘버가 최대 던전 수를 초과하는 경우(북극 콜럼버스 찾아가기를 클리어한 경우)
                {
                    nNextDungeonIdx = GameDataMgr.GetMaximumDungeonIndex(); //던전을 최대 수만큼으로 변경 (범위 벗어나지 않도록 설정)
                }
                nNextStageIdx = 0; //다음 스테이지는 새 던전에서 첫번째 스테이지로 시작
            }
            GameDataMgr.SetLastDungeonIndex(nNextDungeonIdx);
            GameDataMgr.SetLastStageIndex(nNextStageIdx);
        }

        GameOverMsgObj.SetActive(true);
        GameOverWarningText.gameObject.SetActive(false);
        SoundMgr.PlayGameOverBGM(bStageClear);

        if (bStageClear == true)
        {
            GameOverTitleText.text = "스테이지 클리어!!!";
            GameOverTitleText.color = new Color(56f / 255f, 203f / 255f, 19f / 255f);

            SoundMgr.PlayStageClearSound();
        }
        else
        {
            GameOverTitleText.text = "스테이지 클리어 실패...";
            GameOverTitleText.color = new Color(203f / 255f, 19f / 255f, 19f / 255f);

            SoundMgr.PlayStageFailureSound();
        }

        // Reuses the time and combo strings already on screen rather than formatting them again.
        GameOverResInfo01Text.text = "게임 시간 : " + TimeText.text + "  /  최다 콤보 수 : " + ComboText.text;
        // The breakdown lists base score, the deck-card bonus at 100 each and the score bonus,
        // matching the calculation above. Without a board clear and without the bonus, only the
        // base score is shown.
        if (GameResInfo.bBoardCompletion == true)
        {
            GameOverResInfo02Text.text = "최종 점수 : " + GameResInfo.nBaseScore.ToString("N0");

            GameOverResInfo02Text.text += " + (남은 덱 카드 " + GameResInfo.nNumOfRemainDeckCard.ToString() + "장 * 100)";

            if (GameDataMgr.GetScoreBonusOpen() == true)
            {
                GameOverResInfo02Text.text += " + (교수 피기 보너스 10%)";
            }

            GameOverResInfo02Text.text += " = " + nScore.ToString("N0") + " 점";
        }
        else
        {
            GameOverResInfo02Text.text = "최종 점수 : " + GameResInfo.nBaseScore.ToString("N0");
            if (GameDataMgr.GetScoreBonusOpen() == true)
            {
                GameOverResInfo02Text.text += " + (교수 피기 보너스 10%)";
                GameOverResInfo02Text.text += " = " + nScore.ToString("N0") + " 점";
            }
            else
            {
                GameOverResInfo02Text.text += " 점";
            }
        }

        GameOverCoinRewardText.text = nCoin.ToString("N0") + " 코인 획득";
        GameOverCoinRewardBonusText.gameObject.SetActive(GameDataMgr.GetCoinBunusOpen());

        if (bStageClear == true)
        {
            if (nCurStageIdx == 4 || nCurStageIdx == 9)
            {
                GameOverMissionRewardText.gameObject.SetActive(true);
                GameOverMissionRewardImage.gameObject.SetActive(true);

                // Stage rewards, one undo item for stage 4 and one gacha ticket for stage 9, are
                // granted only when progress was advanced. A replay of an earlier stage shows the
                // reward image marked as already given.
                if (bIsItPossibleToMoveNextStage)
                {
                    if (nCurStageIdx == 4)
                    {
                        GameOverMissionRewardImage.sprite = arrGameOverMissionRewardSprite[0];
                        GameOverMissionRewardText.text = "되돌리기 아이템 획득";
                        GameDataMgr.AddUndo(1);
                        UpdateNumberOfUndo(); //되돌리기 갯수 재설정 
                    }
                    else if (nCurStageIdx == 9)
                    {
                        GameOverMissionRewardImage.sprite = arrGameOverMissionRewardSprite[1];
                        GameOverMissionRewardText.text = "뽑기권 획득";
                        GameDataMgr.AddGacha(1);
                    }
                }
                else
                {
                    if (nCurStageIdx == 4)
                    {
                        GameOverMissionRewardImage.sprite = arrGameOverMissionRewardSprite[0];
                    }
                    else if (nCurStageIdx == 9)
                    {
                        GameOverMissionRewardImage.sprite = arrGameOverMissionRewardSprite[1];
                    }
                    GameOverMissionRewardText.text = "지급 완료";
                }
            }
            else
            {
                GameOverMissionRewardText.gameObject.SetActive(false);
                GameOverMissionRewardImage.gameObject.SetActive(false);
            }
            GameOverContinueBtnText.text = "다음 스테이지";
            NeedTicketImgObj.SetActive(false);
        }
        else
        {
            GameOverMissionRewardText.gameObject.SetActive(false);
            GameOverMissionRewardImage.gameObject.SetActive(false);
            GameOverContinueBtnText.text = "다시 하기";
            // After a failure the continue button becomes a retry, and the ticket icon shows that
            // a retry costs tickets.
            NeedTicketImgObj.SetActive(true);
        }
    }

    //게임 오버 화면에서 나가기(메인화면으로 이동) 버튼을 눌렀을 때
    public void OnClickQuiteButtonOnGameOverMessage()
    {
        SoundMgr.PlayButtonSound();
        SoundMgr.StopGameBGM();

        GameOverMsgObj.SetActive(false);

        // Clears input lock before leaving, so the next game starts unlocked until its own
        // StartGame locks it again.
        bDoNotTouchBtn = false;

        GameMgr.SetLastPlayDungeonAndStageIndex(nCurDungeonIdx, nCurStageIdx);

        bool bInterstitial = Random.Range(0, 2) == 0;
        if (bInterstitial == true)
        {
            Debug.Log("전면 광고");
            GameMgr.GoogleAdsMgr.ShowInterstitial();
            GameMgr.GoogleAdsMgr.RequestInterstitial();
        }

        GameMgr.ShowCanvas(CanvasMode.Home);
    }

    //게임 오버 화면에 다음 스테이지로 이동(또는 다시 하기) 버튼을 눌렀을 때
    public void OnClickContinueButtonOnGameOverMessage()
    {
        // After a clear, moving on is refused when the saved dungeon index equals the maximum. The
        // warning fade is restarted by name, so repeated taps start it over.
        if(bStageClear == true && GameDataMgr.GetLastDungeonIndex() == GameDataMgr.GetMaximumDungeonIndex()) //다음 스테이지로 이동이 불가능한 경우
        {
            //다음 스테이지가 없습니다...
            StopCoroutine("GameOverWarningAnimation");
            GameOverWarningText.gameObject.SetActive(true);
            GameOverWarningText.text = "다음 스테이지가 없습니다...";
            GameOverWarningText.color = new Color(GameOverWarningText.color.r, GameOverWarningText.color.g, GameOverWarningText.color.b, 1f);
            StartCoroutine("GameOverWarningAnimation");

            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // A retry after failure costs 3 tickets, the same price as the restart in the go-home
        // message.
        if(bStageClear == false && GameDataMgr.GetNumberOfTicket() < 3)
        {
            //입장권이 부족합니다...
            StopCoroutine("GameOverWarningAnimation");
            GameOverWarningText.gameObject.SetActive(true);
            GameOverWarningText.text = "입장권이 부족합니다...";
            GameOverWarningText.color = new Color(GameOverWarningText.color.r, GameOverWarningText.color.g, GameOverWarningText.color.b, 1f);
            StartCoroutine("GameOverWarningAnimation");

            SoundMgr.PlayButtonErrorSound();
            return;

        }

        SoundMgr.PlayButtonSound();

        GameOverMsgObj.SetActive(false);

        // Resets the deck-count text to 0 before the next game starts.
        UpdateNumberOfRemainDeckCard(0);

        if (bStageClear == true) //다음 스테이지로 이동하는 경우
        {
            // The saved indexes were already advanced in ShowGameOverMessage, so they point at the
            // next stage.
            GameMgr.StartTripeaksGame(GameDataMgr.GetLastDungeonIndex(), GameDataMgr.GetLastStageIndex(), nCurCardPackIdx);
        }
        else //실패해서 다시 하는 경우(재시작 횟수 감소 로직)
        {
            GameDataMgr.UseTicket(3);

            // After spending tickets, the ticket refill target time is reset when the count is
            // below the maximum or the ticket timer is not running.
            if(GameDataMgr.GetNumberOfTicket() < GameDataMgr.GetMaximumNumberOfTicket() || TimeCheckMgr.GetTicketCheckingState()==false)
            {
                GameDataMgr.SetTicketTargetDateTime();
                TimeCheckMgr.ResetTicketTargetDateTime();
            }
            GameMgr.StartTripeaksGame(nCurDungeonIdx, nCurStageIdx, nCurCardPackIdx);
        }

        bDoNotTouchBtn = false;
        TripeaksGameMgr.SetDoNotTouchFlag(false);
    }

    /// <summary>
    /// Waits one second, then rises and fades over 20 steps like ItemWarningAnimation, and
    /// afterwards restores the position and hides the text.
    /// </summary>
    IEnumerator GameOverWarningAnimation()
    {
        yield return new WaitForSeconds(1f);

        Vector3 vctOrgPos = GameOverWarningText.transform.localPosition;
        while (true)
        {
            Vector3 vctPos = GameOverWarningText.transform.localPosition;
            vctPos.y += 0.5f;
            GameOverWarningText.transform.localPosition = vctPos;

            Color TextColor = GameOverWarningText.color;
            TextColor.a -= 0.05f;
            GameOverWarningText.color = TextColor;
            if (TextColor.a <= 0f)
            {
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
        GameOverWarningText.transform.localPosition = vctOrgPos;
        GameOverWarningText.gameObject.SetActive(false);

        yield return null;
    }

    /// <summary>
    /// Takes the next combo popup in turn; with five popups the sixth call reuses slot 0. The card
    /// position is moved 4 units along z before projection, so the popup appears next to the card
    /// rather than on top of it.
    /// </summary>
    public void ShowComboText(int nCombo, Vector3 vctCardPos)
    {
        nComboTextActiveIdx++;
        if (nComboTextActiveIdx >= arrComboTextMgr.Length)
        {
            nComboTextActiveIdx = 0;
        }

        vctCardPos.z += 4f;

        Vector2 vctScreenPos = Camera.main.WorldToViewportPoint(vctCardPos);
        Vector2 vctUIPos = new Vector2(vctScreenPos.x * GameCanvasRectTrans.sizeDelta.x, vctScreenPos.y * GameCanvasRectTrans.sizeDelta.y);
        arrComboTextMgr[nComboTextActiveIdx].ShowComboText(nCombo, vctUIPos - vctUIOffset);
    }

    /// <summary>
    /// Uses the next destroy effect in turn, so several cards removed close together can each show
    /// their own effect until the pool wraps around.
    /// </summary>
    public void ShowDestoryEffect(Vector3 vctCardPos)
    {
        nDestoryEffActiveIdx++;
        if (nDestoryEffActiveIdx >= arrDestoryEffImgMgr.Length)
        {
            nDestoryEffActiveIdx = 0;
        }

        Vector2 vctScreenPos = Camera.main.WorldToViewportPoint(vctCardPos);
        Vector2 vctUIPos = new Vector2(vctScreenPos.x * GameCanvasRectTrans.sizeDelta.x, vctScreenPos.y * GameCanvasRectTrans.sizeDelta.y);
        arrDestoryEffImgMgr[nDestoryEffActiveIdx].ShowEffect(vctUIPos - vctUIOffset);
    }

    public void ShowJokerEffect()
    {
        JokerEffImgMgr.ShowEffect();
    }

    /// <summary>
    /// A single effect object is used, so a new call moves the one effect to the latest card
    /// position.
    /// </summary>
    public void ShowDeleteCardEffect(Vector3 vctCardPos)
    {
        Vector2 vctScreenPos = Camera.main.WorldToViewportPoint(vctCardPos);
        Vector2 vctUIPos = new Vector2(vctScreenPos.x * GameCanvasRectTrans.sizeDelta.x, vctScreenPos.y * GameCanvasRectTrans.sizeDelta.y);
        DeleteCardEffImgMgr.ShowEffect(vctUIPos - vctUIOffset);
    }
}
