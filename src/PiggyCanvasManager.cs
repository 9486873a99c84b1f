using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PiggyCanvasManager : MonoBehaviour
{
    public GameManager          GameMgr;                        //  게임 매니저
    public GameDataManager      GameDataMgr;                    //  게임 데이터 매니저
    public SoundManager         SoundMgr;                       //  사운드 매니저
    public TimeCheckManager     TimeCheckMgr;                   //  시간 체크 매니저
    public ScrollRectSnapManager PiggyScorllRectSnapMgr;        //  전체 돼지 스크롤 스냅 매니저
    public PiggyObjManager[]    arrPiggyObjMgr;                 //  돼지 객체 매니저 배열
    public Text                 MyPiggyText;                    //  나의 돼지 텍스트
    public Text[]               arrPiggyInfoText;               //  돼지 정보 텍스트 배열

    public Image                PiggyNameBGImage;
    public PiggySummaryPanelManager SummaryPanelMgr;            //  요약 패널 매니저
    public GameObject           GachaPanelObj;                  //  뽑기 패널 오브젝트
    public GameObject           GachaIconImgObj;                //  뽑기 아이콘 이미지 오브젝트
    public Text                 NumOfGachaText;                 //  남은 뽑기 텍스트
    public Image                GachaEffImage01;                //  뽑기 효과 이미지 01
    public Image                GachaEffImage02;                //  뽑기 효과 이미지 02
    public GameObject           GachaRewardObj;                 //  뽑기 보상 오브젝트
    public Image                GachaPiggyImage;                //  뽑기 돼지 이미지
    public Text                 GachaPiggyNameText;             //  뽑기 돼지 이름 텍스트
    public Text                 GachaOverlapText;               //  뽑기 중복 텍스트

    private bool                bGachaAnimationFlag;
    private bool                bGachaAnimationBreak;
    private bool                bGachaOverlap;
    private int                 nGachaPiggyIdx;

    private Color               BasePiggyBG = new Color(233.0f / 255.0f, 109.0f / 255.0f, 51.0f / 255.0f);
    private Color               GiftPiggyBG = new Color(130.0f / 255.0f, 55.0f / 255.0f, 146.0f / 255.0f);
    private Color               ItemPiggyBG = new Color(255.0f / 255.0f, 175.0f / 255.0f, 26.0f / 255.0f);

    private Sprite[]            arrPiggyBGSprite;
    private Sprite[]            arrPiggySprite;
    private Sprite[]            arrGachaEffSprite01;

    //  돼지 캔버스 시작
    private void Start()
    {
        // 돼지 배경 스프라이트 초기화
        arrPiggyBGSprite = Resources.LoadAll<Sprite>("Piggy/PiggyBG");


        // 돼지 스프라이트 초기화
        Sprite[] spPiggy01 = Resources.LoadAll<Sprite>("Piggy/Piggy01");
        Sprite[] spPiggy02 = Resources.LoadAll<Sprite>("Piggy/Piggy02");
        Sprite[] spPiggy03 = Resources.LoadAll<Sprite>("Piggy/Piggy03");
        Sprite[] spPiggy04 = Resources.LoadAll<Sprite>("Piggy/Piggy04");
        Sprite[] spPiggy05 = Resources.LoadAll<Sprite>("Piggy/Piggy05");

        int nSpPiggy01Length = spPiggy01.Length;
        int nSpPiggy02Length = spPiggy02.Length;
        int nSpPiggy03Length = spPiggy03.Length;
        int nSpPiggy04Length = spPiggy04.Length;
        int nSpPiggy05Length = spPiggy05.Length;

        // The combined array is laid out as four sprites per pig, so pig i's frames sit at i * 4
        // to i * 4 + 3; the Start loop below reads them that way.
        int nPiggySpriteLength = nSpPiggy01Length
                                + nSpPiggy02Length
                                + nSpPiggy03Length
                                + nSpPiggy04Length
                                + nSpPiggy05Length;
        arrPiggySprite = new Sprite[nPiggySpriteLength];

        // Offsets are multiples of the first sheet's length, so the first four sheets must each
        // hold at least nSpPiggy01Length sprites or the copy below throws; only the last sheet may
        // differ in length.
        int nIdxOffSet01 = nSpPiggy01Length;
        int nIdxOffSet02 = nSpPiggy01Length * 2;
        int nIdxOffSet03 = nSpPiggy01Length * 3;
        int nIdxOffSet04 = nSpPiggy01Length * 4;

        // The first four sheets are copied in one loop on the assumption that they share the first
        // sheet's length, and spPiggy02, spPiggy03 and spPiggy04 are indexed by that same i.
        for (int i = 0; i < nSpPiggy01Length; ++i)
        {
            arrPiggySprite[i] = spPiggy01[i];
            arrPiggySprite[i + nIdxOffSet01] = spPiggy02[i];
            arrPiggySprite[i + nIdxOffSet02] = spPiggy03[i];
            arrPiggySprite[i + nIdxOffSet03] = spPiggy04[i];
        }

        // The last sheet is copied on its own because it is the only one whose length may differ
        // from the first.
        for (int i = 0; i < nSpPiggy05Length; ++i)
        {
            arrPiggySprite[i + nIdxOffSet04] = spPiggy05[i];
        }

        spPiggy01.Initialize();
        spPiggy02.Initialize();
        spPiggy03.Initialize();
        spPiggy04.Initialize();
        spPiggy05.Initialize();

        // 뽑기 연출 스프라이트 초기화
        Sprite[] spGachaEff01 = Resources.LoadAll<Sprite>("Effect/GachaEffect01_1");
        Sprite[] spGachaEff02 = Resources.LoadAll<Sprite>("Effect/GachaEffect02_2");

        int nSpGachaEff01Lenath = spGachaEff01.Length;
        int nSpGachaEff02Lenath = spGachaEff02.Length;

        // Both effect sheets are joined into one sequence, so the first reveal effect plays every
        // frame of the first sheet and then every frame of the second.
        arrGachaEffSprite01 = new Sprite[nSpGachaEff01Lenath
                                             + nSpGachaEff02Lenath];

        for (int i = 0; i < nSpGachaEff01Lenath; ++i)
            arrGachaEffSprite01[i] = spGachaEff01[i];

        for (int i = 0; i < nSpGachaEff02Lenath; ++i)
            arrGachaEffSprite01[nSpGachaEff01Lenath + i] = spGachaEff02[i];

        spGachaEff01.Initialize();
        spGachaEff02.Initialize();

        //  돼지 매니저 설정
        float fOffsetVal = Screen.width * 300.0f / 1165.0f;
        for (int i = 0; i < arrPiggyObjMgr.Length; ++i)
        {
            arrPiggyObjMgr[i].SetPosition(fOffsetVal * i);

            // A pig type outside Base, Gift and Item skips SetPiggyIndex, which leaves that
            // object's background sprite and pig index unset.
            switch(GameDataMgr.GetPiggyTpye(i))
            {
                // 각 돼지별 배경 이미지 결정 ( 일반, 선물, 아이템 )
                case PiggyType.Base:
                    arrPiggyObjMgr[i].SetPiggyIndex(i, arrPiggyBGSprite[0]);
                    break;
                case PiggyType.Gift:
                    arrPiggyObjMgr[i].SetPiggyIndex(i, arrPiggyBGSprite[1]);
                    break;
                case PiggyType.Item:
                    arrPiggyObjMgr[i].SetPiggyIndex(i, arrPiggyBGSprite[2]);
                    break;
            }

            // 돼지 애니메이션 스프라이트 설정
            arrPiggyObjMgr[i].SetPiggySprite(arrPiggySprite[i * 4 + 0],  // idle animation 0
                                             arrPiggySprite[i * 4 + 1],  // idle animation 1
                                             arrPiggySprite[i * 4 + 2],  // idle animation 2
                                             arrPiggySprite[i * 4 + 3]); // idle animation 3
        }
        // 초기화시 0번째 돼지의 정보를 보여준다.
        OnSelectPiggy(0);
        // 초기화시 수집한 돼지의 정보와 설정을 최신화 한다.
        UpdateMyPiggy();

        // 초기화시 보상 효과 패널의 내용을 초기화 한다.
        SummaryPanelMgr.UpdateAllTabControll();
        // 초기화시 첫번째 탭 버튼의 이미지 전환을 수행한다.
        SummaryPanelMgr.OnClickPanelButton((int)PanelIdx.BasePiggy);

        // 뽑기 연출을 초기화한다.
        GachaIconImgObj.transform.localScale = Vector3.zero;
        // These reset states are the starting values that GachaAnimation grows from, so they must
        // stay at zero scale, inactive and transparent.
        GachaEffImage01.gameObject.SetActive(false);
        GachaEffImage02.transform.localScale = Vector3.zero;
        GachaEffImage02.GetComponent<Image>().color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        GachaRewardObj.SetActive(false);
        GachaPanelObj.transform.localScale = Vector3.zero;
        GachaPanelObj.SetActive(false);

        // 남은 뽑기 표시 갱신
        UpdateNumberOfGacha();
    }

    //  보유 돼지 표시 갱신
    public void UpdateMyPiggy()
    {
        int nNumOfPiggy = GameDataMgr.GetNumberOfCollectedPiggy();
        int nNumOfAllPiggy = GameDataMgr.GetNumberOfAllPiggy();

        MyPiggyText.text = "친구 피기 : " + nNumOfPiggy.ToString("00")
                            + " / "        + nNumOfAllPiggy.ToString("00");
    }

    //  돼지 선택 ( 돼지 정보 표시 )
    public void OnSelectPiggy(int nSelPiggyIdx)
    {
        // 수집 여부와 돼지 정보를 가져온다.
        bool bCollection = GameDataMgr.GetPiggyCollection(nSelPiggyIdx);
        // Seven slots are filled by GetPiggyInformation and read back as fixed indices 0 to 6
        // below.
        string[] arrPiggyInfo = new string[7];
        PiggyType nPiggyType = GameDataMgr.GetPiggyInformation(nSelPiggyIdx, ref arrPiggyInfo);

        // 돼지 정보를 텍스트에 표시한다.
        arrPiggyInfoText[0].text = arrPiggyInfo[0]; // Name
        arrPiggyInfoText[1].text = "피기 유형 : " + arrPiggyInfo[1];
        arrPiggyInfoText[2].text = "친구 효과 : " + arrPiggyInfo[2];

        // 수집하지 않은 돼지는 정보가 잠긴다.
        if(bCollection == true)
        {
            arrPiggyInfoText[3].text = arrPiggyInfo[3];     // 적용: n배
            arrPiggyInfoText[4].text = arrPiggyInfo[4];     // 지속: n초
            arrPiggyInfoText[5].text = arrPiggyInfo[5];     // 최대중첩: n회
            // The extra description is shown wrapped in double quotes.
            arrPiggyInfoText[6].text = "\"" + arrPiggyInfo[6] + "\"";      //  추가 설명
        }
        else
        {
            arrPiggyInfoText[3].text = string.Empty;
            arrPiggyInfoText[4].text = string.Empty;
            arrPiggyInfoText[5].text = string.Empty;
            arrPiggyInfoText[6].text = "먼저 친구가 되세요...";
        }
        
        switch(nPiggyType)
        {
            // 일반 돼지 배경색( 주황색 )
            case PiggyType.Base:
                    PiggyNameBGImage.color = BasePiggyBG;
                break;
            // 선물 돼지 배경색( 보라색 )
            case PiggyType.Gift:
                    PiggyNameBGImage.color = GiftPiggyBG;
                break;
            // 아이템 돼지 배경색( 노란색 )
            case PiggyType.Item:
                    PiggyNameBGImage.color = ItemPiggyBG;
                break;
        }

    }

    //  이전 돼지 선택 버튼 클릭
    public void OnClickPreviousPiggyButton()
    {
        PiggyScorllRectSnapMgr.MoveToPrevious();
        SoundMgr.PlayButtonSound();
    }

    //  다음 돼지 선택 버튼 클릭
    public void OnClickNextPiggyButton()
    {
        PiggyScorllRectSnapMgr.MoveToNext();
        SoundMgr.PlayButtonSound();
    }

    //  입장권 보상 준비 상태
    public void ReadyToTicketGiftReward()
    {
        SummaryPanelMgr.ReadyToTicketGiftReward();
    }

    //  입장권 보상 시간 갱신
    public void UpdateTicketGiftRemainTime(string strRemainTime, float fRemainPercentage)
    {
        SummaryPanelMgr.UpdateTicketGiftCoolTime(strRemainTime, fRemainPercentage);
    }

    //  뽑기권 보상 준비 상태
    public void ReadyToGachaGiftReward()
    {
        SummaryPanelMgr.ReadyToGachaGiftReward();
    }

    //  뽑기권 보상 시간 갱신
    public void UpdateGachaGiftRemainTime(string strRemainTime, float fRemainPercentage)
    {
        SummaryPanelMgr.UpdateGachaGiftCoolTime(strRemainTime, fRemainPercentage);
    }

    //  되돌아가기 보상 준비 상태
    public void ReadyToUndoGiftReward()
    {
        SummaryPanelMgr.ReadyToUndoGiftReward();
    }

    //  되돌아가기 보상 시간 갱신
    public void UpdateUndoGiftRemainTime(string strRemainTime, float fRemainPercentage)
    {
        SummaryPanelMgr.UpdateUndoGiftCoolTime(strRemainTime, fRemainPercentage);
    }

    //  뽑기 남은 갯수 갱신
    public void UpdateNumberOfGacha()
    {
        int nNumOfGacha = GameDataMgr.GetNumberOfGacha();

        NumOfGachaText.text = nNumOfGacha.ToString();
    }

    // 뽑기 버튼 클릭
    public void OnClickGachaButton()
    {
        // 뽑기 남은 갯수 검사, 없으면 에러 사운드 재생 후 리턴
        if (GameDataMgr.GetNumberOfGacha() <= 0)
        {
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // 뽑기 연출 진행 중으로 플래그 설정
        bGachaAnimationFlag = true;

        // 공유 캔버스 숨기기
        GameMgr.ShowCommonCanvas(false);

        // 뽑을 수 있는 돼지 중 무작위로 돼지를 선택한다.
        nGachaPiggyIdx = 0;
        // The first roll picks a group: 1 to 40 is 40%, 41 to 70 is 30%, 71 to 90 is 20% and 91 to
        // 100 is 10%; Random.Range with ints excludes the upper bound.
        int nRandomVal = Random.Range(1, 101);

        // 배경 캐릭터
        if (nRandomVal <= 40)
        {
            // Within a group every listed pig is equally likely, so each of these six has a 40% /
            // 6 chance, about 6.7%.
            nRandomVal = Random.Range(1, 7);

            if (nRandomVal == 1)
                nGachaPiggyIdx = 0;
            else if (nRandomVal == 2)
                nGachaPiggyIdx = 8;
            else if (nRandomVal == 3)
                nGachaPiggyIdx = 9;
            else if (nRandomVal == 4)
                nGachaPiggyIdx = 10;
            else if (nRandomVal == 5)
                nGachaPiggyIdx = 11;
            else if (nRandomVal == 6)
                nGachaPiggyIdx = 12;
        }
        // 캣
        else if (nRandomVal <= 70)
        {
            nRandomVal = Random.Range(1, 7);

            if (nRandomVal == 1)
                nGachaPiggyIdx = 2;
            else if (nRandomVal == 2)
                nGachaPiggyIdx = 4;
            else if (nRandomVal == 3)
                nGachaPiggyIdx = 5;
            else if (nRandomVal == 4)
                nGachaPiggyIdx = 6;
            else if (nRandomVal == 5)
                nGachaPiggyIdx = 13;
            else if (nRandomVal == 6)
                nGachaPiggyIdx = 17;
        }
        // 캐논
        else if (nRandomVal <= 90)
        {
            // Each of these three pigs has a 20% / 3 chance, about 6.7%, the same as each pig in
            // the first group.
            nRandomVal = Random.Range(1, 4);

            if (nRandomVal == 1)
                nGachaPiggyIdx = 14;
            else if (nRandomVal == 2)
                nGachaPiggyIdx = 15;
            else if (nRandomVal == 3)
                nGachaPiggyIdx = 16;
        }
        // 코인
        else
        {
            // Each of these three has a 10% / 3 chance, about 3.3%, which makes them the rarest
            // pigs.
            nRandomVal = Random.Range(1, 4);

            if (nRandomVal == 1)
                nGachaPiggyIdx = 1;
            else if (nRandomVal == 2)
                nGachaPiggyIdx = 3;
            else if (nRandomVal == 3)
                nGachaPiggyIdx = 7;
        }

        // 뽑기 결과:중복 초기화
        bGachaOverlap = false;

        // 중복 보상 종류 (코인, 입장권, 되돌리기, 뽑기)
        int nOverlapRewardType = 0;

        // 중복 보상 개수
        int nOverlapRewardNum = 0;

        // 이미 수집한 돼지이면
        if (GameDataMgr.GetPiggyCollection(nGachaPiggyIdx) == true)
        {
            // 중복 뽑기 결과 플래그와 보상 아이템을 설정한다.
            bGachaOverlap = true;
            // A duplicate converts into one reward: 30% coins from 100 to 1500, 30% tickets from 1
            // to 3, 30% one undo and 10% one extra draw.
            nRandomVal = Random.Range(1, 101);

            if (nRandomVal <= 30)
            {
                nOverlapRewardType = 0;
                nOverlapRewardNum = Random.Range(100, 1501);
            }
            else if (nRandomVal <= 60)
            {
                nOverlapRewardType = 1;
                nOverlapRewardNum = Random.Range(1, 4);
            }
            else if (nRandomVal <= 90)
            {
                nOverlapRewardType = 2;
                nOverlapRewardNum = 1;
            }
            else
            {
                nOverlapRewardType = 3;
                nOverlapRewardNum = 1;
            }
        }

        // 돼지의 정보를 뽑기 보상창에 적용한다.
        GachaPiggyImage.sprite = arrPiggySprite[nGachaPiggyIdx * 4];
        GachaPiggyNameText.text = GameDataMgr.GetPiggyName(nGachaPiggyIdx);

        // 결과가 중복
        if (bGachaOverlap)
        {
            GachaOverlapText.text = GachaPiggyNameText.text + "와 이미 친구시네요... 미안한 마음 담아 ";

            switch (nOverlapRewardType)
            {
                // 코인
                case 0:
                    GachaOverlapText.text += nOverlapRewardNum.ToString("N0") + "코인을 드려요...";
                    break;
                // 입장권
                case 1:
                    GachaOverlapText.text += "입장권" + nOverlapRewardNum.ToString() + "장을 드려요...";
                    break;
                // 되돌리기
                case 2:
                    GachaOverlapText.text += "되돌리기 아이템 1개를 드려요...";
                    break;
                // 뽑기
                case 3:
                    GachaOverlapText.text += "뽑기권 1장을 드려요...";
                    break;
            }
        }
        else
        {
            GachaOverlapText.text = "축하합니다!!! " + GachaPiggyNameText.text + "와 친구가 되셨어요~";
        }

        // 뽑기를 사용한다.
        GameDataMgr.UseGacha();
        // 갱신된 뽑기정보로 뽑기 갯수를 갱신한다.
        UpdateNumberOfGacha();

        // 결과(보상)에 대한 변경된 정보 갱신
        if (bGachaOverlap)
        {
            switch (nOverlapRewardType)
            {
                // 코인
                case 0:
                    GameDataMgr.AddCoin(nOverlapRewardNum);
                    break;
                // 입장권
                case 1:
                    GameDataMgr.AddTicket(nOverlapRewardNum);

                    // 입장권 충전 시간 체크중이고, 보유 입장권이 최대량을 초과했으면, 충전 시간 체크 멈춤
                    if ((TimeCheckMgr.GetTicketCheckingState() == true)
                        && (GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket()))
                    {
                        TimeCheckMgr.StopTicketTimeCheck();
                    }

                    break;
                // 되돌아가기
                case 2:
                    GameDataMgr.AddUndo(nOverlapRewardNum);
                    break;
                // 뽑기
                case 3:
                    GameDataMgr.AddGacha(nOverlapRewardNum);
                    break;
            }
        }
        else
        {
            // A new pig is marked as collected here, but its object, the scroll position and the
            // count are only refreshed when OK is pressed.
            GameDataMgr.CollectePiggy(nGachaPiggyIdx);
        }

        // 배경 음악 음소거
        SoundMgr.MainBGMVolumeControll(VolumeControllMode.Mute);

        // 패널 표시 사운드 PLAY
        SoundMgr.PlayShowPanelSound();

        // 뽑기 연출
        bGachaAnimationBreak = false;
        GachaIconImgObj.transform.localScale = Vector3.zero;
        GachaIconImgObj.SetActive(true);
        GachaPanelObj.transform.localScale = Vector3.zero;
        GachaPanelObj.SetActive(true);
        // The coroutine is started by name so that OnClickOKButtonFromGachaPanel can stop it by
        // the same string.
        StartCoroutine("GachaAnimation");
    }

    // 뽑기 보상창 확인 버튼을 누름
    public void OnClickOKButtonFromGachaPanel()
    {
        // 돼지 선택 버튼음 사운드 PLAY
        SoundMgr.PlayButtonSound();

        // 배경 음악 소리 복구
        SoundMgr.MainBGMVolumeControll(VolumeControllMode.Play);

        // 뽑기 연출 진행중이면 코루틴 종료
        StopCoroutine("GachaAnimation");
        StopCoroutine("GachaRewardAnimation");

        // 뽑기 돼지 Image 회전 초기화
        GachaPiggyImage.gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
        // 두 번째 이펙트 초기화 ( 다음 뽑기 연출이 0에서 시작하도록 )
        GachaEffImage02.transform.localScale = Vector3.zero;
        GachaEffImage02.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

        // 뽑기 패널, 보상창 비활성화
        GachaPanelObj.SetActive(false);
        GachaRewardObj.SetActive(false);
        // 공유 캔버스 표시
        GameMgr.ShowCommonCanvas(true);
        
        // 수집되지 않은 돼지 뽑기였으면
        if (bGachaOverlap == false)
        {
            // 뽑은 돼지 오브젝트 갱신
            arrPiggyObjMgr[nGachaPiggyIdx].UpdatePiggyObject();
            // 뽑은 돼지의 위치로 스크롤 이동 
            PiggyScorllRectSnapMgr.MoveAt(nGachaPiggyIdx);

            // 요약 패널 갱신
            SummaryPanelMgr.UpdateAfterGacha(nGachaPiggyIdx);
            // 수집 돼지 표시 갱신
            UpdateMyPiggy();
        }

        // 뽑기 연출 종료로 플래그 설정
        bGachaAnimationFlag = false;
    }

    public bool GetGachaAnimationFalg()
    {
        return bGachaAnimationFlag;
    }
    //  뽑기 애니메이션
    private IEnumerator GachaAnimation()
    {
        #region gacha pannel up animation
        while(true)
        {
            // 뽑기 패널의 스케일을 조절한다.
            Vector3 vctScale = GachaPanelObj.transform.localScale;
            // Grows by 0.05 per step from zero, about 20 steps, and the final step is clamped to
            // exactly 1 to absorb float drift.
            vctScale.x += 0.05f;
            vctScale.y += 0.05f;
            vctScale.z += 0.05f;

            GachaPanelObj.transform.localScale = vctScale;

            // 스케일이 1이 되면 종료
            if(vctScale.x >= 1f)
            {
                vctScale.x = 1.0f;
                vctScale.y = 1.0f;
                vctScale.z = 1.0f;

                GachaPanelObj.transform.localScale = vctScale;
                break;
            }
            yield return new WaitForSeconds(0.01f);
        }
        #endregion
        yield return new WaitForSeconds(0.5f);
        #region gacha icon up animation
        while(true)
        {
            // 뽑기 아이콘의 스케일을 조절한다.
            Vector3 vctScale = GachaIconImgObj.transform.localScale;
            // Grows by 0.1 per step, about 10 steps, with the same clamp to 1.
            vctScale.x += 0.1f;
            vctScale.y += 0.1f;
            vctScale.z += 0.1f;

            GachaIconImgObj.transform.localScale = vctScale;

            // 스케일이 1이 되면 종료
            if(vctScale.x >= 1f)
            {
                vctScale.x = 1.0f;
                vctScale.y = 1.0f;
                vctScale.z = 1.0f;

                GachaIconImgObj.transform.localScale = vctScale;
                break;
            }
            yield return new WaitForSeconds(0.005f);
        }
        #endregion
        yield return new WaitForSeconds(0.5f);

        // 연출 사운드 재생
        SoundMgr.PlayGachaSound();

        int nIterCnt = 0;
        // 회전 9 번이후 , 첫 번째 이펙트 스프라이트의 인덱스
        int nSprite01Idx = 0;
        // 두 번째 이펙트의 축소 이후의 이터 카운트
        int nIterCntOnEff02ScalingDone = 0;

        // 첫 번째 이펙트 종료 여부
        bool    bEffect01Done = false;
        // 두 번째 이펙트 종료 여부
        bool    bEffect02Done = false;
        // 두 번째 이펙트 스케일링 완료 여부
        bool    bEff02ScalingDone = false;
        // 두 번째 이펙트 Fade In 완료 여부
        bool    bEff02FadeInDone = false;
        // 두 번째 이펙트 Fade Out 완료 여부
        bool    bEff02FadeOutDoen = false;
        // 두 번째 이펙트의 Fade Out 시작 여부
        bool    bEff02FadeOutStart = false;

        // 두 번째 이펙트 이미지
        Image Effect02Image = GachaEffImage02.GetComponent<Image>();

        #region gacha Animation
        // Each step waits 0.03 s; the icon wiggles from step 0, and the first effect begins at
        // step 9 and advances one frame per step.
        while(true)
        {
            #region control rotation of gacha icon
            // 회전 방향을 번갈아 한다. ( idle 애니메이션 연출 )
            if(nIterCnt % 2 == 0)
            {
                GachaIconImgObj.transform.Rotate(Vector3.forward, 5f);
            }
            else
            {
                GachaIconImgObj.transform.Rotate(Vector3.forward, -5f);
            }
            #endregion 

            #region control rotation of effect icon
            // 9번의 연출 뒤, 첫번째 이펙트 활성화
            if(nIterCnt == 9)
            {
                GachaEffImage01.gameObject.SetActive(true);
            }

            // 첫번째 이펙트 스프라이트를 교체
            if(bEffect01Done == false && nIterCnt >= 9)
            {
                GachaEffImage01.sprite = arrGachaEffSprite01[nSprite01Idx];
                nSprite01Idx++;

                // 스프라이트 인덱스가 스프라이트 배열의 길이에 도달하면 첫 번쨰 이펙트 종료 플래그 설정
                if(nSprite01Idx == arrGachaEffSprite01.Length)
                {
                    bEffect01Done = true;
                }
            }
            // 첫번째 이펙트 종료 플래그가 설정되면
            else if(bEffect01Done == true)
            {
                // 첫번째 이펙트 비활성화, 스프라이트 초기화
                GachaEffImage01.gameObject.SetActive(false);
                GachaEffImage01.sprite = arrGachaEffSprite01[0];
            }

            // 두번째 이펙트 종료 플래그가 0 && 첫번째 이펙트 종료 플래그 1이면 두 번째 이펙트 진행
            if(bEffect02Done == false && bEffect01Done == true)
            {
                // 두번째 이펙트 회전
                GachaEffImage02.transform.Rotate(Vector3.forward, 10f);

                #region GachaEff02  Effect
                // 두번째 이펙트 스케일링
                if(bEff02ScalingDone == false)
                {
                    Vector3 vctScale = GachaEffImage02.transform.localScale;
                    // The second effect goes from 0 to 7 in 28 steps of 0.25 while it fades in,
                    // and the reward panel is revealed once it reaches full size.
                    vctScale.x += 0.25f;
                    vctScale.y += 0.25f;
                    vctScale.z += 0.25f;

                    GachaEffImage02.transform.localScale = vctScale;

                    // 두번째 이펙트 스케일이 7이되면 종료
                    if(vctScale.x >= 7f)
                    {
                        GachaEffImage02.transform.localScale = new Vector3(7.0f, 7.0f, 7.0f);
                        bEff02ScalingDone = true;
                        nIterCntOnEff02ScalingDone = nIterCnt;

                        // 돼지 아이콘 회전 리셋
                        GachaIconImgObj.transform.localRotation = Quaternion.Euler(Vector3.zero);
                        // 돼지 아이콘 비활성화
                        GachaIconImgObj.SetActive(false);
                        // 보상창 활성화
                        GachaRewardObj.SetActive(true);

                        // 보상창을 흔드는 코루틴 발동
                        StartCoroutine("GachaRewardAnimation");
                    }
                }

                // 두번째 이펙트 Fade In
                if(bEff02FadeInDone == false)
                {
                    Color col = Effect02Image.color;
                    // 두번째 이펙트의 알파값을 증가
                    col.a += 0.5f;
                    Effect02Image.color = col;

                    // 두번째 이펙트의 알파값이 1이 되면 종료
                    if(col.a >= 1.0f)
                    {
                        Effect02Image.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
                        bEff02FadeInDone = true;
                    }
                }

                // 이펙트 Fade Out 시작이고, Fade out이 안끝났으면
                if(bEff02FadeOutStart == true && bEff02FadeOutDoen == false)
                {
                    Color col = Effect02Image.color;
                    // 두번째 이펙트의 알파값을 감소
                    col.a -= 0.02f;
                    Effect02Image.color = col;

                    // 두번째 이펙트의 알파값이 0이 되면 종료
                    if(col.a <= 0)
                    {
                        Effect02Image.color = new Color(1.0f, 1.0f, 1.0f, 0f);

                        // Image의 스케일을 초기화
                        GachaEffImage02.transform.localScale = Vector3.zero;

                        // 두번째 이펙트 Fade Out 종료 플래그 설정
                        bEff02FadeOutDoen = true;

                        // 두번째 이펙트 종료 플래그 설정
                        bEffect02Done = true;
                    }
                }

                #endregion

                // 두번째 이펙트의 스케일링이 끝나고 Fade In이 끝나고 일정 루프 후, Fade Out 플래그를 발동
                if(bEff02ScalingDone == true
                    && bEff02FadeInDone == true
                    && nIterCntOnEff02ScalingDone + 45 == nIterCnt)
                {
                    bEff02FadeOutStart = true;
                }
            }
            #endregion

            // 두 연출 다 종료이면, 반복문 탈출.
            if(bEffect01Done == true && bEffect02Done == true)
            {
                break;
            }

            nIterCnt++;
            yield return new WaitForSeconds(0.03f);
        }

        #endregion
        yield return null;
    }

    //  뽑기 보상
    private IEnumerator GachaRewardAnimation()
    {
        int nIterCnt = 0;

        #region GachaReward Animation
        while(true)
        {
            // 회전 방향을 번갈아 한다. ( 뽑기 보상창의 순간 돼지를 회전 )
            if(nIterCnt % 2 == 0)
            {
                GachaPiggyImage.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 7.0f));
            }
            else
            {
                GachaPiggyImage.gameObject.transform.localRotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -7.0f));
            }

            // 뽑기 보상의 회전 연출을 종료한다.
            if(bGachaAnimationBreak == true)
            {
                GachaPiggyImage.gameObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
                break;
            }
            
            nIterCnt++;
            // The pig flips between +7 and -7 degrees every 0.5 s.
            yield return new WaitForSeconds(0.5f);
        }
        #endregion
        yield return null;
    }
}
