using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Controls one round of the card game. DeckCardIdxList, CurrentCardIdxList and BoardCardIdxList
/// hold card indices, and between them every dealt card is in exactly one list. The last element of
/// the deck list is the top of the deck, and the last element of the current list is the card in
/// hand.
/// </summary>
public class TripeaksGameManager : MonoBehaviour
{
    // Variable
    private int nNumOfAllCard = 52;
    
    // Manager
    public GameManager GameMgr;
    public GameDataManager GameDataMgr;
    public SoundManager SoundMgr;
    public TimeCheckManager TimeCheckMgr;
    public GameCanvasManager GameCanvasMgr;
    public BoardLocationManager BoardLocationMgr;

    // Game Object
    public GameObject CardParentObj;

    // Transform
    public Transform FirstDeckGuideTrans;   // 게임 시작전 4개의 덱의 기준이 되는 첫번째 카드 위치
    public Transform CurrentGuideTrans;     // 현재 플레이어의 카드(게임판에서 제거한 카드)를 놓는 기준이 되는 카드 위치

    // Sprite Renderer
    public SpriteRenderer GameBoardSpriteRenderer;

    // Sprite
    public Sprite[] arrBoardSprite;         // 모든 던전의 보드 이미지
    public Sprite TutorialBoardSprite;
    private Sprite[] arrBaseCardPackSprite;     // 기본 카드팩 이미지
    private Sprite[] arrPinkCardPackSprite;     // Pink 카드팩 이미지 (인앱 구매)
    private Sprite[] arrBlackCardPackSprite;    // Black 카드팩 이미지 (일일 미션)
    private Sprite[] arrFlowerCardPackSprite;   // Flower 카드팩 이미지 (라이프 출석)
    private Sprite[] arrBWCardPackSprite;       // B&W 카드팩 이미지
    private Sprite[] arrCardNumberSprite;       // 숫자 카드 이미지들

    // Array
    private CardManager[] arrCardManager;   // 모든 카드
    private int[] arrShuffledCardIdx;       // 섞인 카드들(인덱스)

    // List
    private List<int> DeckCardIdxList;      // 덱에 있는 카드 리스트 (블록판에서 카드를 오픈하고 덱에서 카드를 오픈할 때 마다 덱에 있는 카드가 하나씩 줄어든다.)
    private List<int> CurrentCardIdxList;   // 현재 플레이어의 카드 리스트 (제일 위의 카드가 현재 플레이어의 카드이다. 블록판에서 제거한 카드를 다시 놓을 수 있고, 덱에서 새 카드를 가져오면 그 카드가 현재 플레이어의 카드가 된다.)
    private List<int> BoardCardIdxList;     // 블록판에 있는 카드들

    // Game Data
    private int nCurDungeonIdx = -1;        // 현재 던전 인덱스
    private int nCurStageIdx = -1;          // 현재 스테이지 인덱스
    private int nScore;                     // 플레이어의 현재 스코어
    private int nBestCombo;                 // 플레이어가 현재 게임에서 기록한 베스트 콤보
    private int nCombo;                     // 플레이어가 현재 게임에서 기록한 콤보
    private int nCoin;                      // 플레이어가 현재 게임에서 얻은 코인
    private int nNumOfBoardCard;            // 현재 던전의 판에 놓인 카드의 수(각 던전마다 다르다.)
    private int nCompletionScore;           // 현재 던전의 게임 완료 스코어
    private MissionCondition CurMissionCondition;   // 현재 던전의 미션 상태
    private bool bCheckMission;             // 미션이 있는 던전인지 여부(현재 던전이 미션이 있으면(현재 던전이 던전중 4번째나 9번째 미션이면) true)
    private bool bCheckGameTime;            // 게임의 시간이 체크될 필요가 있는 미션을 플레이 중인지(현재 던전이 9번째 던전이면 true)
    private bool bDeleteCardItemMode;       // 보드에 있는 카드제거 매직스틱의 사용 모드여부를 체크
    private bool bTutorialMode;
    private int nTutorialStep;

    // Undo 아이템 사용을 위한 Data
    private bool bDoNotTouchFalg = true;    // 카드를 터치할 수 있는 상태인지 체크 (true면 카드들을 사용 할 수 있는 상태가 아님)
    private bool bMissionCondition = true;  // 현재 유저의 플레이가 던전의 미션을 만족하는 상태인지 확인 (true면 현재 유저의 상태가 던전미션에 만족하는 상태)
    private UndoMode CurUndoMode = UndoMode.None;   // 현재 게임 플레이에서 Undo 아이템이 갖는 모드
    private Vector3 vctUndoPos = Vector3.zero;      // 현재 손에 있는 카드에서 Undo 아이템을 사용했을 때 되돌아 갈 기본 위치
    private int nUndoCoin;                  // Undo 아이템을 사용했을 때 되돌려야 하는 코인
    private int nUndoScore;                 // 현재 손에 있는 카드에서 Undo 아이템을 사용했을 때 점수를 되되려야 하는 수치(Undo 아이템을 구매한 구매자한테 복원되는 양)
    private float fCurCardHeight = 3f;
    private int nBaseScore = 100;
    private int nComboScore = 200;

    // Start is called before the first frame update
    void Start()
    {
        arrBaseCardPackSprite = Resources.LoadAll<Sprite>("Card/CardPack/CardPackBase");
        arrPinkCardPackSprite = Resources.LoadAll<Sprite>("Card/CardPack/CardPackPink");
        arrBlackCardPackSprite = Resources.LoadAll<Sprite>("Card/CardPack/CardPackBlack");
        arrFlowerCardPackSprite = Resources.LoadAll<Sprite>("Card/CardPack/CardPackFlower");
        arrBWCardPackSprite = Resources.LoadAll<Sprite>("Card/CardPack/CardPackBW");
        arrCardNumberSprite = Resources.LoadAll<Sprite>("Card/CardNumber");

        // The scale is set to one before the board is fitted to the screen, so the fit always
        // starts from a known size.
        GameBoardSpriteRenderer.transform.localScale = Vector3.one;
        float fImgHeight = GameBoardSpriteRenderer.sprite.bounds.size.y;
        float fImgWidth = GameBoardSpriteRenderer.sprite.bounds.size.x;
        float fCameraHeight = Camera.main.orthographicSize * 2f;
        float fCameraWidth = fCameraHeight / Screen.height * Screen.width;
        float fHeightRatio = fCameraHeight / fImgHeight;
        float fWidthRatio = fCameraWidth / fImgWidth;
        // Fits the board so it fills the screen on both axes, and may crop on one of them. For
        // example, a 10 x 5.6 camera and an 8 x 8 sprite give ratios 1.25 and 0.7, and 1.25 is
        // used.
        float fRatio = fWidthRatio;
        if(fHeightRatio > fWidthRatio)
        {
            fRatio = fHeightRatio;
        }
        GameBoardSpriteRenderer.transform.localScale = new Vector3(fRatio, fRatio, 1);

        // 모든 카드들의 정보 설정
        arrCardManager = CardParentObj.GetComponentsInChildren<CardManager>();
        // Expects 52 CardManager children in suit order. Indices 0-12 get numbers 1-13 with the
        // first front sprite, 13-25 the second, 26-38 the third and 39-51 the fourth. For example,
        // index 27 becomes number 2 in the third group.
        for(int i = 0; i < arrCardManager.Length; i++)
        {
            int nNumber = 0;
            if(i < 13)
            {
                nNumber = i + 1;
                arrCardManager[i].SetCardInformation(i, nNumber, arrCardNumberSprite[nNumber - 1], CardType.RedType);
                arrCardManager[i].SetCardSprite(arrBaseCardPackSprite[0], arrBaseCardPackSprite[1], arrBaseCardPackSprite[5]);
            }
            else if(i < 26)
            {
                nNumber = i - 12;
                arrCardManager[i].SetCardInformation(i, nNumber, arrCardNumberSprite[nNumber - 1], CardType.RedType);
                arrCardManager[i].SetCardSprite(arrBaseCardPackSprite[0], arrBaseCardPackSprite[2], arrBaseCardPackSprite[5]);
            }
            else if(i < 39)
            {
                nNumber = i - 25;
                arrCardManager[i].SetCardInformation(i, nNumber, arrCardNumberSprite[nNumber - 1], CardType.BlackType);
                arrCardManager[i].SetCardSprite(arrBaseCardPackSprite[0], arrBaseCardPackSprite[3], arrBaseCardPackSprite[5]);
            }
            else
            {
                nNumber = i - 38;
                arrCardManager[i].SetCardInformation(i, nNumber, arrCardNumberSprite[nNumber - 1], CardType.BlackType);
                arrCardManager[i].SetCardSprite(arrBaseCardPackSprite[0], arrBaseCardPackSprite[4], arrBaseCardPackSprite[5]);
            }
        }

        // 카드 섞인 인덱스 배열 초기화
        arrShuffledCardIdx = new int[arrCardManager.Length];

        // 카드 리스트 초기화
        DeckCardIdxList = new List<int>();
        CurrentCardIdxList = new List<int>();
        BoardCardIdxList = new List<int>();
    }

    public void SetDoNotTouchFlag(bool bFlag)
    {
        bDoNotTouchFalg = bFlag;
    }
    
    public bool GetDoNotTouchFlag()
    {
        return bDoNotTouchFalg;
    }

    public void ResetCombo()
    {
        nCombo = 0;
    }

    public void StartTutorialGame()
    {
        // Initialization clears the card lists, so Start must have run before any round begins.
        Initialization();

        bTutorialMode = true;
        nTutorialStep = 0;

        GameBoardSpriteRenderer.sprite = TutorialBoardSprite;

        nNumOfBoardCard = 6;
        nCompletionScore = 300;

        // 52 - 6 board cards - 1 hand card leaves 45 deck cards.
        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1; 

        // Positions 0-38 get cards 13-51 in order. Positions 39-51 get a fixed order of cards
        // 0-12. Positions 39-44 are the last deck cards, so the first draws come out as 1, 7, 11,
        // 10, 3, 2 (top of the deck first). Position 45 (card 8) goes to the hand, and 46-51 match
        // the board list added below.
        int nTutorialCardIdx = arrShuffledCardIdx.Length - 13;
        for(int i = 0; i < nTutorialCardIdx; i++)
        {
            arrShuffledCardIdx[i] = 13 + i;
        }
        arrShuffledCardIdx[nTutorialCardIdx++] = 2;
        arrShuffledCardIdx[nTutorialCardIdx++] = 3;
        arrShuffledCardIdx[nTutorialCardIdx++] = 10;
        arrShuffledCardIdx[nTutorialCardIdx++] = 11;
        arrShuffledCardIdx[nTutorialCardIdx++] = 7;
        arrShuffledCardIdx[nTutorialCardIdx++] = 1;
        arrShuffledCardIdx[nTutorialCardIdx++] = 8;
        arrShuffledCardIdx[nTutorialCardIdx++] = 9;
        arrShuffledCardIdx[nTutorialCardIdx++] = 12;
        arrShuffledCardIdx[nTutorialCardIdx++] = 0;
        arrShuffledCardIdx[nTutorialCardIdx++] = 4;
        arrShuffledCardIdx[nTutorialCardIdx++] = 5;
        arrShuffledCardIdx[nTutorialCardIdx++] = 6;

        for(int i = 0; i < nNumOfDeckCard; i++)
        {
            DeckCardIdxList.Add(arrShuffledCardIdx[i]);
        }
        CurrentCardIdxList.Add(arrShuffledCardIdx[nNumOfDeckCard]);
        // This order must match positions 46-51 of arrShuffledCardIdx, because the state loop
        // below marks those positions as Board.
        BoardCardIdxList.Add(9);
        BoardCardIdxList.Add(12);
        BoardCardIdxList.Add(0);
        BoardCardIdxList.Add(4);
        BoardCardIdxList.Add(5);
        BoardCardIdxList.Add(6);

        // Same deal layout as ShuffleCard, but with a 0.65 horizontal step instead of 0.73.
        for(int i = 0; i < arrShuffledCardIdx.Length; i++)
        {
            Vector3 vctCardPos = FirstDeckGuideTrans.position;
            vctCardPos.x += 0.65f * i;
            vctCardPos.y += 0.05f * i;
            arrCardManager[arrShuffledCardIdx[i]].Initialization();
            arrCardManager[arrShuffledCardIdx[i]].SetSuffledCardIndex(arrShuffledCardIdx[i]);
            arrCardManager[arrShuffledCardIdx[i]].MoveTo(vctCardPos, false); // 카드 이동
            arrCardManager[arrShuffledCardIdx[i]].TurnCardOver(false, false);
            if(i < nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Deck);
            }
            else if(i == nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Current);
            }
            else
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Board);
            }
        }
    }

    // 게임 시작전 세팅
    public void StartGame(int nDungeonIdx, int nStageIdx, int nCardPackIdx)
    {
        // Game Data 초기화
        Initialization();

        // 모든 카드팩 Sprite의 기본값은 기본 카드팩
        Sprite cardBack = arrBaseCardPackSprite[0];
        Sprite cardFront1 = arrBaseCardPackSprite[1];
        Sprite cardFront2 = arrBaseCardPackSprite[2];
        Sprite cardFront3 = arrBaseCardPackSprite[3];
        Sprite cardFront4 = arrBaseCardPackSprite[4];
        Sprite cardJoker = arrBaseCardPackSprite[5];
        
        // 카드팩 인덱스에 따른 카드팩 Sprite 재설정
        switch(nCardPackIdx)
        {
            case 1: // 핑크 카드팩(인앱 구매)
                cardBack = arrPinkCardPackSprite[0];
                cardFront1 = arrPinkCardPackSprite[1];
                cardFront2 = arrPinkCardPackSprite[2];
                cardFront3 = arrPinkCardPackSprite[3];
                cardFront4 = arrPinkCardPackSprite[4];
                cardJoker = arrPinkCardPackSprite[5];
                break;

            case 2: // 블랙 카드팩(일일미션)
                cardBack = arrBlackCardPackSprite[0];
                cardFront1 = arrBlackCardPackSprite[1];
                cardFront2 = arrBlackCardPackSprite[2];
                cardFront3 = arrBlackCardPackSprite[3];
                cardFront4 = arrBlackCardPackSprite[4];
                cardJoker = arrBlackCardPackSprite[5];
                break;

            case 3: // 꽃 카드팩(라이프 출석)
                cardBack = arrFlowerCardPackSprite[0];
                cardFront1 = arrFlowerCardPackSprite[1];
                cardFront2 = arrFlowerCardPackSprite[2];
                cardFront3 = arrFlowerCardPackSprite[3];
                cardFront4 = arrFlowerCardPackSprite[4];
                cardJoker = arrFlowerCardPackSprite[5];
                break;

            case 4: // B&W 카드팩
                cardBack = arrBWCardPackSprite[0];
                cardFront1 = arrBWCardPackSprite[1];
                cardFront2 = arrBWCardPackSprite[2];
                cardFront3 = arrBWCardPackSprite[3];
                cardFront4 = arrBWCardPackSprite[4];
                cardJoker = arrBWCardPackSprite[5];
                break;
        }

        // 카드의 팩 인덱스 및 Sprite 재설정
        for(int i = 0; i < arrCardManager.Length; i++)
        {
            arrCardManager[i].SetCardPackIndex(nCardPackIdx);
            if(i < 13)
            {
                arrCardManager[i].SetCardSprite(cardBack, cardFront1, cardJoker);
            }
            else if(i < 26)
            {
                arrCardManager[i].SetCardSprite(cardBack, cardFront2, cardJoker);
            }
            else if(i < 39)
            {
                arrCardManager[i].SetCardSprite(cardBack, cardFront3, cardJoker);
            }
            else
            {
                arrCardManager[i].SetCardSprite(cardBack, cardFront4, cardJoker);
            }
        }

        // 던전 선택 및 스테이지 선택시 선택한 던전 인덱스와 스테이지 인덱스 저장
        nCurDungeonIdx = nDungeonIdx;
        nCurStageIdx = nStageIdx;

        // 던전 선택 및 스테이지 선택시 선택한 던전 인덱스와 스테이지 인덱스에 해당하는 던전정보 가져옴
        GameDataMgr.GetDungeonInformation(nDungeonIdx, nStageIdx, ref nNumOfBoardCard, ref nCompletionScore);

        // 해당 던전판에 맞는 결과판 Sprite로 재설정
        GameBoardSpriteRenderer.sprite = arrBoardSprite[nDungeonIdx];

        // 던전이 미션이 있는 던전인지 체크 (4번째 던전과 9번째 던전이 미션이 있는 던전임)
        if(nStageIdx == 4 || nStageIdx == 9)
        {
            // 선택한 던전의 미션 정보 가져옴
            GameDataMgr.GetDungeonMissionInformation(nDungeonIdx, nStageIdx, ref CurMissionCondition);

            // 미션이 있는 던전이므로 미션 시스템 활성화
            bCheckMission = true;
            bMissionCondition = true;

            // 콤보 미션은 조건을 달성해야 만족 상태가 됨
            if(CurMissionCondition.Type == MissionType.Combo)
            {
                bMissionCondition = false;
            }
            
            // 선택한 던전이 9번째 던전이면 게임의 시간을 체크해야하는 미션임
            if(nStageIdx == 9)
            {
                bCheckGameTime = true;
            }
        }

        // 던전에 따른 인덱스 설정이 완료되었으니 게임 시작전 설정해야하는 일을 진행
        ShuffleCard();
    }

    /// <summary>
    /// Resets the round state. Touch stays locked until LocateCardForStart unlocks it.
    /// </summary>
    private void Initialization()
    {
        // 카드정보에 대한 데이터도 초기화 해야함
        DeckCardIdxList.Clear();
        CurrentCardIdxList.Clear();
        BoardCardIdxList.Clear();

        // 던전 정보에 대한 데이터
        nCurDungeonIdx = -1;
        nCurStageIdx = -1;

        nScore = 0;
        nBestCombo = 0;
        nCombo = 0;
        nCoin = 0;
        fCurCardHeight = 3f;
        TimeCheckMgr.StopComboTimeCheck();

        // 게임 시작하면 게임 시작하기전 준비작업이 들어가므로 카드를 터치하지 못하게한다.
        bDoNotTouchFalg = true;

        // 미션 체크
        bCheckMission = false;
        bCheckGameTime = false;
        bMissionCondition = true;

        // 아이템
        bDeleteCardItemMode = false;

        bTutorialMode = false;

        // Score upgrades bought elsewhere raise the per-card score from 100 to 120 and the combo
        // step from 200 to 210.
        nBaseScore = 100;
        if(GameDataMgr.GetBaseScoreUpOpen())
        {
            nBaseScore = 120;
        }

        nComboScore = 200;
        if(GameDataMgr.GetComboScoreUpOpen())
        {
            nComboScore = 210;
        }

        InitializeUndoInformation();
    }

    // bDoNotTouchFalg는 설정하지 않음!
    private void InitializeUndoInformation()
    {
        CurUndoMode = UndoMode.None;
        vctUndoPos = Vector3.zero;
        nUndoScore = 0;
    }

    /// <summary>
    /// Deals a random permutation of every card index. A drawn index that is already used is
    /// rejected and drawn again, so all indices end up distinct.
    /// </summary>
    private void ShuffleCard() // 카드 섞기
    {
        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1;   // 카드 총 장수 - 게임판에 놓이는 카드의 수 - 현재 플레이어의 카드 수(1장)

        // Position 0 always goes to the deck, which relies on the deck having at least one card.
        int nShuffledCardIdx = Random.Range(0, arrShuffledCardIdx.Length);
        arrShuffledCardIdx[0] = nShuffledCardIdx;
        DeckCardIdxList.Add(arrShuffledCardIdx[0]);

        for(int i = 1; i < arrShuffledCardIdx.Length; i++)
        {
            nShuffledCardIdx = Random.Range(0, arrShuffledCardIdx.Length);
            bool bCheckShuffledCardIdx = false;
            for(int j = i - 1; j >= 0; j--)
            {
                if(arrShuffledCardIdx[j] == nShuffledCardIdx)
                {
                    bCheckShuffledCardIdx = true;
                    break;
                }
            }
            if(bCheckShuffledCardIdx == true)
            {
                i--;
                continue;
            }

            arrShuffledCardIdx[i] = nShuffledCardIdx;
            // For example, with 28 board cards, positions 0-22 form the deck, position 23 is the
            // hand card and 24-51 are the board.
            if(i < nNumOfDeckCard)
            {
                DeckCardIdxList.Add(arrShuffledCardIdx[i]);
            }
            else if(i == nNumOfDeckCard)
            {
                CurrentCardIdxList.Add(arrShuffledCardIdx[i]);
            }
            else
            {
                BoardCardIdxList.Add(arrShuffledCardIdx[i]);
            }
        }

        // Lays the cards out in a row from FirstDeckGuideTrans, stepping 0.73 along x and 0.05
        // along y. The higher y keeps later cards drawn on top.
        for(int i = 0; i < arrShuffledCardIdx.Length; i++)
        {
            Vector3 vctCardPos = FirstDeckGuideTrans.position;
            vctCardPos.x += 0.73f * i;
            vctCardPos.y += 0.05f * i;
            arrCardManager[arrShuffledCardIdx[i]].Initialization();
            arrCardManager[arrShuffledCardIdx[i]].SetSuffledCardIndex(arrShuffledCardIdx[i]);
            arrCardManager[arrShuffledCardIdx[i]].MoveTo(vctCardPos, false); // 카드 이동
            arrCardManager[arrShuffledCardIdx[i]].TurnCardOver(false, false);
            if(i < nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Deck);
            }
            else if(i == nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Current);
            }
            else
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Board);
            }
        }
    }

    /// <summary>
    /// Unlike LocateCardForStart, this leaves touch locked and hands control to the tutorial flow.
    /// </summary>
    public void LocateCardForTutorialStart()
    {
        SoundMgr.PlayShuffleSound();

        // 게임판에 카드를 배치
        BoardLocationMgr.LocateTutorialBoardCard(ref arrCardManager, ref BoardCardIdxList);

        // FirstDeck에서 현재 카드로 보낼 카드를 CurrentGuide 지점으로 카드 이동
        arrCardManager[CurrentCardIdxList[0]].MoveToCurrentCardFromDeck(CurrentGuideTrans.position);

        // FirstDeck에 있던 카드 현재 카드로 옮긴 카드를 앞면 뒷면 뒤집기
        arrCardManager[CurrentCardIdxList[0]].TurnCardOver(true, true);

        // Each card placed on the hand pile sits 0.5 higher than the one before, so the newest
        // card is drawn on top. The first played card goes to y = 3.5.
        fCurCardHeight += 0.5f;

        // 카드판에 놓을 카드를 제외하고 덱에 남은 카드의 수
        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1;
        GameCanvasMgr.UpdateNumberOfRemainDeckCard(nNumOfDeckCard);

        GameMgr.ContinueTutorialForTripeaksGame(false);
    }

    // 카드를 놓고 게임 시작을 준비
    public void LocateCardForStart()
    {
        SoundMgr.PlayShuffleSound();

        // 게임판에 카드를 배치
        BoardLocationMgr.LocateBoardCard(nCurDungeonIdx, ref arrCardManager, ref BoardCardIdxList);

        // FirstDeck에서 현재 카드로 보낼 카드를 CurrentGuide 지점으로 카드 이동
        arrCardManager[CurrentCardIdxList[0]].MoveToCurrentCardFromDeck(CurrentGuideTrans.position);

        // FirstDeck에 있던 카드 현재 카드로 옮긴 카드를 앞면 뒷면 뒤집기
        arrCardManager[CurrentCardIdxList[0]].TurnCardOver(true, true);

        fCurCardHeight += 0.5f;

        // 트라이픽스 게임 진행시간 체크
        TimeCheckMgr.ResetStartTripeaksGameDateTime();

        // 여기서 카드들을 터치할 수 있도록 설정한다.
        bDoNotTouchFalg = false;

        // 카드판에 놓을 카드를 제외하고 남은 수 표시
        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1;
        GameCanvasMgr.UpdateNumberOfRemainDeckCard(nNumOfDeckCard);
    }

    public CardState GetCardState(int nCardIdx)
    {
        return arrCardManager[nCardIdx].GetCardState();
    }

    // 게임판에 위치한 카드를 터치
    public void TouchCardOnBoard(int nCardIdx, int nNumber)
    {
        // While touch is locked, a board touch is consumed only by the remove-card item. Any other
        // touch is ignored.
        if(bDoNotTouchFalg == true)
        {
            if(bDeleteCardItemMode == true)
            {
                DeleteCardItemProcess(nCardIdx);
            }
            return;
        }

        // The hand card is read before the lists change, so the comparison and the joker handling
        // below both refer to the previous top card.
        int nTopCardNumber = arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].GetCardNumber();
        bool bCheckJokerCard = arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].IsJokerCard();

        // A card can be played if it differs by one from the hand card. A difference of 12 lets
        // King (13) and Ace (1) connect. A joker in hand accepts any card.
        if(bCheckJokerCard == true || Mathf.Abs(nTopCardNumber - nNumber) == 1 || Mathf.Abs(nTopCardNumber - nNumber) == 12) // 카드를 옮기려는 곳에 놓을 수 있는지 체크
        {
            SoundMgr.PlayTouchBoardCardSound();

            GameCanvasMgr.ShowDestoryEffect(arrCardManager[nCardIdx].GetCardPosition());

            // 카드 이동과 동시에 Undo 아이템을 사용할 수 있게 Undo 아이템의 상태와 정보 설정
            CurUndoMode = UndoMode.TouchBoardCard;
            vctUndoPos = arrCardManager[nCardIdx].GetCardPosition();

            Vector3 vctToMovePosition = CurrentGuideTrans.position;
            vctToMovePosition.y = fCurCardHeight;
            fCurCardHeight += 0.5f;

            arrCardManager[nCardIdx].MoveToCurrentCardFromBoard(vctToMovePosition);
            arrCardManager[nCardIdx].SetCardState(CardState.Current);

            if (bCheckJokerCard == true)
            {
                // CurrentCardIdxList has not changed yet, so this removes the joker flag from the
                // card being covered, not from the card just played.
                arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].SetJokerCard(false);
            }

            // The card must leave the board list before CheckBoardCard runs, so cards it covered
            // can open.
            SetListOnDeleteCard(nCardIdx);

            CheckBoardCard();

            nCombo += 1;
            if (nCombo >= 2)
            {
                SoundMgr.PlayComboSound();
                GameCanvasMgr.ShowComboText(nCombo, arrCardManager[nCardIdx].GetCardPosition());
            }

            // Uses <= so that a combo equal to the best still refreshes the display and the
            // mission check.
            if (nBestCombo <= nCombo)
            {
                nBestCombo = nCombo;
                GameCanvasMgr.UpdateBestCombo(nBestCombo);

                // 현재 미션이 존재하는 던전이면 Combo 미션 조건을 만족했는지 체크
                if (bCheckMission == true && CurMissionCondition.Type == MissionType.Combo && nBestCombo >= CurMissionCondition.nCondition)
                {
                    bMissionCondition = true;
                }
            }

            // Combo 1 scores 100. Combo 3 scores 100 + 2 x 200 = 500.
            nScore += nBaseScore + (nCombo - 1) * nComboScore;
            GameCanvasMgr.UpdateScore(nScore);

            // This is the amount a later board undo takes back: the score and the coins just added.
            nUndoScore = nBaseScore + (nCombo - 1) * nComboScore;
            // Combo 1 gives 10 coins and combo 3 gives 50.
            nUndoCoin = nCombo * 20 - 10;
            nCoin += nUndoCoin;

            // 보드가 비었으면 게임완료처리 // 보드가 비었지만 마지막 카드를 덱 카드중 하나를 못 골라 오는 경우를 대비해서 덱 카드가 남아있으면 게임을 바로 완료 하지않는다.
            if (BoardCardIdxList.Count <= 0)
            {
                GameOver(true);
            }
            else if (DeckCardIdxList.Count <= 0) // 덱에 없는 카드를 제외한 카드에 놓을 수 있는 카드가 남아있는지 체크
            {
                CheckGameOver();
            }

            TimeCheckMgr.ResetComboDateTime();  // 콤보를 했으니 진행시간 체크 초기화

            // Tutorial step 0 is the first board play, step 1 is a deck draw and step 2 lasts
            // until three board cards remain. Each step locks touch and hands back to the tutorial
            // flow.
            if (bTutorialMode)
            {
                if(nTutorialStep == 0)
                {
                    bDoNotTouchFalg = true;
                    nTutorialStep++;
                    GameMgr.ContinueTutorialForTripeaksGame(false);
                }
                else if(nTutorialStep == 2)
                {
                    if(BoardCardIdxList.Count == 3)
                    {
                        bDoNotTouchFalg = true;
                        nTutorialStep++;
                        GameMgr.ContinueTutorialForTripeaksGame(false);
                    }
                }
            }
        }
        else
        {
            SoundMgr.PlayTouchWrongCardSound();

            // 카드 옮기려던 곳에 놓을 수 없는 카드 표시
            arrCardManager[nCardIdx].WrongTouch();

            nCombo = 0;
            // A wrong touch breaks the combo and stops its timer.
            TimeCheckMgr.StopComboTimeCheck();

            // 현재 미션이 존재하는 던전이면 NoWrongTouch 미션 조건을 만족했는지 체크
            if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoWrongTouch)
            {
                bMissionCondition = false;
                GameCanvasMgr.DisplayMissionFailure();
            }
        }
    }

    // 덱에 있는 카드만 터치
    public void TouchCardOnDeck(int nCardIdx, int nNumber)
    {
        if(bDoNotTouchFalg == true)
        {
            return;
        }

        if(bTutorialMode)
        {
            // During tutorial steps 0 and 2, deck touches are blocked so the player must play from
            // the board.
            if(nTutorialStep == 0 || nTutorialStep == 2)
            {
                return;
            }
        }

        // Only the top card of the deck responds to a touch.
        if(nCardIdx == DeckCardIdxList[DeckCardIdxList.Count - 1])
        {
            SoundMgr.PlayTouchDeckCardSound();

            // Must run before the new card lands, so misses are judged against the hand card the
            // player is abandoning.
            CheckMissCard();

            // 카드 이동과 동시에 Undo 아이템을 사용할 수 있게 Undo 아이템의 상태와 정보 설정
            CurUndoMode = UndoMode.TouchDeckCard;
            vctUndoPos = arrCardManager[nCardIdx].GetCardPosition();
            // A deck draw scored nothing, so undoing it takes back nothing.
            nUndoScore = 0;

            if (arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].IsJokerCard())
            {
                arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].SetJokerCard(false);
            }

            Vector3 vctToMovePosition = CurrentGuideTrans.position;
            vctToMovePosition.y = fCurCardHeight;
            fCurCardHeight += 0.5f;

            arrCardManager[nCardIdx].MoveToCurrentCardFromDeck(vctToMovePosition);
            arrCardManager[nCardIdx].SetCardState(CardState.Current);

            SetListOnOpenDeckCard(nCardIdx);

            // 덱의 카드 수 갱신
            GameCanvasMgr.UpdateNumberOfRemainDeckCard(DeckCardIdxList.Count);

            // 덱을 넘겼으니 콤보 체크
            nCombo = 0;
            TimeCheckMgr.StopComboTimeCheck();

            // 현재 미션이 존재하는 던전이면 남은 덱의 장수가 미션 조건을 만족하는지
            if (bCheckMission == true && CurMissionCondition.Type == MissionType.RemainDeckCard && DeckCardIdxList.Count < CurMissionCondition.nCondition)
            {
                bMissionCondition = false;
            }

            // 덱을 넘겼으니 놓을 카드가 있는지 체크 // 놓을 카드가 없으면 게임 오버
            if(DeckCardIdxList.Count <= 0)
            {
                CheckGameOver();
            }

            if(bTutorialMode)
            {
                if(nTutorialStep == 1)
                {
                    bDoNotTouchFalg = true;
                    nTutorialStep++;
                    GameMgr.ContinueTutorialForTripeaksGame(false);
                }
            }
        }
    }

    // 보드에서 옮긴 카드를 보드카드 리스트에서 빼고 현재 카드리스트에 넣어 손에 있는 카드(현재 카드)가 되도록 한다.
    private void SetListOnDeleteCard(int nDelCardIdx)
    {
        // 보드카드 리스트에서 없애기
        for(int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if(BoardCardIdxList[i] == nDelCardIdx)
            {
                BoardCardIdxList.RemoveAt(i);
                break;
            }
        }

        // 현재 카드 리스트에 옮기기
        CurrentCardIdxList.Add(nDelCardIdx);
    }

    // 덱에서 가져온 카드리스트에 넣고 현재 카드리스트에 넣어 손에 있는 카드(현재 카드)에 놓을 수 있도록 한다.
    private void SetListOnOpenDeckCard(int nOpenedCardIdx)
    {
        // 덱카드 리스트에서 없애기
        for(int i = 0; i < DeckCardIdxList.Count; i++)
        {
            if(DeckCardIdxList[i] == nOpenedCardIdx)
            {
                DeckCardIdxList.RemoveAt(i);
                break;
            }
        }

        // 현재 카드 리스트에 옮기기
        CurrentCardIdxList.Add(nOpenedCardIdx);
    }
    
    // 보드 카드 리스트에 포함되어 있고 덮혀 있는 카드들을 오픈할 수 있는지 체크
    private void CheckBoardCard()
    {
        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            arrCardManager[BoardCardIdxList[i]].CheckCoveredCardForOpen();
        }
    }

    // 보드 카드 리스트에 포함되어 있고 열려 있는 카드들이 이번 턴에 옮길 수 있었어야 하는 카드인지 체크
    private void CheckMissCard()
    {
        // Marks every open board card that could have been played on the current hand card before
        // a deck draw.
        bool bCheckNoCnadidateCard = false;
        int nCurrentCardNumber = arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].GetCardNumber();
        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if(arrCardManager[BoardCardIdxList[i]].IsCardOpen() == true)
            {
                int nBoardCardNumber = arrCardManager[BoardCardIdxList[i]].GetCardNumber();
                // Joker state is not considered here, only the number rule.
                if(Mathf.Abs(nCurrentCardNumber - nBoardCardNumber) == 1 || Mathf.Abs(nCurrentCardNumber - nBoardCardNumber) == 12) // 카드를 옮기려는 곳에 놓을 수 있는지 체크
                {
                    arrCardManager[BoardCardIdxList[i]].MissCard();
                    bCheckNoCnadidateCard = true;
                }
            }
        }

        // 현재 미션이 존재하는 던전이고 NoWrongTouch 조건이면 MissCard 중에 놓을 수 있는 카드가 있었는지 체크
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoWrongTouch && bCheckNoCnadidateCard == true)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }
    }

    // 덱 카드가 없을 때 보드의 카드 리스트에 포함되어 있고 열려 있는 카드와 현재 카드의 차가 +-1인 카드가 있는지 체크하고 없으면 게임오버
    private void CheckGameOver()
    {
        bool bCheckGameOver = true;
        int nCurrentCardNumber = arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].GetCardNumber();
        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if (arrCardManager[BoardCardIdxList[i]].IsCardOpen() == true)
            {
                int nBoardCardNumber = arrCardManager[BoardCardIdxList[i]].GetCardNumber();
                if (Mathf.Abs(nCurrentCardNumber - nBoardCardNumber) == 1 || Mathf.Abs(nCurrentCardNumber - nBoardCardNumber) == 12)
                {
                    bCheckGameOver = false;
                    break;
                }
            }
        }

        if(bCheckGameOver == true)
        {
            GameOver(false);
        }
    }

    private void GameOver(bool bBoardCompleation)
    {
        // 트라이픽스 진행시간 체크와 콤보체크를 중지
        TimeCheckMgr.StopTritpeaksGameTimeCheck();
        TimeCheckMgr.StopComboTimeCheck();

        // 카드를 터치할 수 없도록 다음 변수를 true로 함
        bDoNotTouchFalg = true;

        // The tutorial skips scoring and the result screen entirely.
        if(bTutorialMode)
        {
            GameMgr.ContinueTutorialForTripeaksGame(bBoardCompleation);
            return;
        }

        int nFinalScore = nScore;

        if(bBoardCompleation == true) // 내가 놓은 카드로 보드판에 있는 카드 모두를 옮겨 보드판의 승리조건을 만족하였는지
        {
            // A cleared board earns 100 for each deck card left. For example, 4 cards left adds
            // 400.
            nFinalScore += DeckCardIdxList.Count * 100;
        }

        // 보너스 스코어 계산
        if(GameDataMgr.GetScoreBonusOpen())
        {
            // Adds 10%, truncated. For example, 1505 becomes 1655.
            nFinalScore += (int)(nFinalScore * 0.1f);
        }

        // 구한 스코어가 보드판의 원하는 스코어보다 높다 스코어 조건을 만족하는 경우
        // 또는 구한 스코어가 보드판의 원하는 스코어보다 낮다 스코어 조건을 만족하지 않은 경우
        bool bCheckCompletionScore = true;
        if(nFinalScore < nCompletionScore)
        {
            bCheckCompletionScore = false;
        }

        // 미션 조건을 체크해야하는 게임이면 미션 시간 체크 계산
        if(bCheckGameTime)
        {
            // Only stage 9 sets bCheckGameTime. Taking longer than the limit fails the mission
            // even if it was satisfied before.
            double dbCleardTimeSec = GameCanvasMgr.GetGameTime();
            if(CurMissionCondition.nLimitedTimeSec < dbCleardTimeSec)
            {
                bMissionCondition = false; // 미션조건이 LimitedTime 조건인 미션일 떄 주어진 시간 보다 크면 미션 조건을 만족한 것이 아님
            }
        }

        // 게임 완료 결과정보를 전달하기 위해 설정
        GameResultInformation TripeakGameResult;
        TripeakGameResult = new GameResultInformation();
        TripeakGameResult.bBoardCompletion = bBoardCompleation;
        TripeakGameResult.bScoreCompletion = bCheckCompletionScore;
        TripeakGameResult.bMissionCompletion = bMissionCondition;
        // The result carries the score before the deck bonus and the 10% bonus. nFinalScore is
        // used only for the completion check.
        TripeakGameResult.nBaseScore = nScore;
        TripeakGameResult.nBaseCoin = nCoin;
        TripeakGameResult.nNumOfRemainDeckCard = DeckCardIdxList.Count;

        // 게임 완료 메세지 표시
        GameCanvasMgr.ShowGameOverMessage(TripeakGameResult);
    }

    // 조커 아이템의 사용 표시
    public void UseJokerItem()
    {
        // Every item clears the undo state, so undo can only reverse a card move made after the
        // last item was used.
        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;
        // The joker flag goes on the hand card and is cleared when another card covers it, either
        // from the board or from the deck.
        arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].SetJokerCard(true);
        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);
    }
    
    // 덱 카드 추가 아이템의 사용 표시
    public bool UseAddDeckCardItem()
    {
        // 손에 있는 카드빼고 다른 카드가 3장 미만이면 아이템을 사용할 수 없음.
        if (CurrentCardIdxList.Count - 1 < 3)
        {
            return false;
        }

        SoundMgr.PlayShuffleSound();

        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        int nNumOfAddDeckCard = 3;

        bDoNotTouchFalg = true;

        int[] arrAddDeckCardLstIdx = new int[nNumOfAddDeckCard];
        int[] arrAddDeckCardIdx = new int[nNumOfAddDeckCard];
        // Random.Range with int arguments excludes the upper bound. This picks positions from 0 to
        // Count - 2, leaving out the hand card at the end.
        int nRandIdx = Random.Range(0, CurrentCardIdxList.Count - 1);
        arrAddDeckCardLstIdx[0] = nRandIdx;
        arrAddDeckCardIdx[0] = CurrentCardIdxList[nRandIdx];
        for (int i = 1; i < nNumOfAddDeckCard; i++)
        {
            nRandIdx = Random.Range(0, CurrentCardIdxList.Count - 1);
            bool bCheckRandomIdx = false;
            // Repeated positions are rejected, so the three picked cards are distinct.
            for (int j = i - 1; j >= 0; j--)
            {
                if (arrAddDeckCardLstIdx[j] == nRandIdx)
                {
                    bCheckRandomIdx = true;
                    break;
                }
            }

            if (bCheckRandomIdx == true)
            {
                i--;
                continue;
            }

            arrAddDeckCardLstIdx[i] = nRandIdx;
            // Card indices are captured while every list position is still valid. The removals
            // below go by value, so their order does not matter.
            arrAddDeckCardIdx[i] = CurrentCardIdxList[nRandIdx];
        }

        // New cards continue the deck row after the current top card, or start at
        // FirstDeckGuideTrans if the deck is empty. The last card moved becomes the new top.
        Vector3 vctCardPos = FirstDeckGuideTrans.position;
        if (DeckCardIdxList.Count > 0)
        {
            vctCardPos = arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].GetCardPosition();
        }
        Vector3 vctCardShowingPos = vctCardPos;
        vctCardShowingPos.x += 0.73f;
        vctCardShowingPos.y += 0.05f;

        for (int i = 0; i < nNumOfAddDeckCard; i++)
        {
            arrCardManager[arrAddDeckCardIdx[i]].SetCardState(CardState.Deck);
            arrCardManager[arrAddDeckCardIdx[i]].TurnCardOver(false, false);

            arrCardManager[arrAddDeckCardIdx[i]].MoveTo(vctCardShowingPos, true);
            vctCardShowingPos.x += 0.73f;
            vctCardShowingPos.y += 0.05f;

            CurrentCardIdxList.Remove(arrAddDeckCardIdx[i]);
            DeckCardIdxList.Add(arrAddDeckCardIdx[i]);
        }

        arrAddDeckCardLstIdx.Initialize();
        arrAddDeckCardIdx.Initialize();

        // 덱의 카드 수 갱신
        GameCanvasMgr.UpdateNumberOfRemainDeckCard(DeckCardIdxList.Count);

        // 현재 미션이 존재하는 던전이고 덱 카드 수 조건을 만족했는지 체크
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.RemainDeckCard && DeckCardIdxList.Count >= CurMissionCondition.nCondition)
        {
            bMissionCondition = true;
        }
        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);
        return true;
    }

    //덱 카드 오픈 아이템의 사용 표시
    public bool UseShowDeckCardItem()
    {
        // 덱에 남은 카드가 없으면 사용할 수 없음.
        if (DeckCardIdxList.Count <= 0)
        {
            return false;
        }

        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;

        // Started by name, so renaming ShowDeckCardAnimation breaks this call without any compile
        // error.
        StartCoroutine("ShowDeckCardAnimation");

        return true;
    }

    // Undo 아이템의 사용 표시
    public bool UseUndoItem()
    {
        // Undo is possible only directly after a card move. Every item and every round reset
        // clears it.
        if(CurUndoMode == UndoMode.None)
        {
            return false;
        }

        if(GameDataMgr.GetNumberOfUndo() <= 0)
        {
            return false;
        }

        // 던전 미션이 있고 NoItem 미션 조건이면 현재 유저는 미션 실패를 한 상태가 된다.
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;

        switch (CurUndoMode)
        {
            case UndoMode.TouchBoardCard :
                {
                    // 손에 있는 카드의 위치를 Undo 아이템을 사용하기 전 위치로 복귀시킴
                    arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].MoveTo(vctUndoPos, true);
                    arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].SetCardState(CardState.Board);

                    // Covered board cards are re-linked to the returning card before it rejoins
                    // the board list.
                    for (int i = 0; i < BoardCardIdxList.Count; i++)
                    {
                        arrCardManager[BoardCardIdxList[i]].CheckCoveredCardForUndo(CurrentCardIdxList[CurrentCardIdxList.Count - 1]);
                    }

                    // 위치가 복귀된 카드를 보드판의 카드 리스트로 복귀시킴
                    BoardCardIdxList.Add(CurrentCardIdxList[CurrentCardIdxList.Count - 1]);
                    CurrentCardIdxList.RemoveAt(CurrentCardIdxList.Count - 1);

                    // 타이밍 체크중이었으니 정지시킨다.
                    nCombo = 0;
                    TimeCheckMgr.StopComboTimeCheck();

                    // Takes back the score and coins from the last board play, which nUndoScore and
                    // nUndoCoin recorded at that time.
                    nScore -= nUndoScore;
                    nCoin -= nUndoCoin;
                    GameCanvasMgr.CheckScoreForUndo(nScore);

                    break;
                }

            case UndoMode.TouchDeckCard :
                {
                    // 손에 있는 카드의 위치를 Undo 아이템을 사용하기 전 위치로 복귀시켜 보여줌 - 보여주기만 함
                    arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].MoveToCurrentCardFromDeck(vctUndoPos);
                    arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].SetCardState(CardState.Deck);

                    // 덱의 카드 리스트로 복귀시키면서 현재 카드 리스트에서 제거
                    DeckCardIdxList.Add(CurrentCardIdxList[CurrentCardIdxList.Count - 1]);
                    CurrentCardIdxList.RemoveAt(CurrentCardIdxList.Count - 1);

                    // 덱의 카드 수 갱신
                    GameCanvasMgr.UpdateNumberOfRemainDeckCard(DeckCardIdxList.Count);

                    break;
                }
        }

        // 가지고 있는 Undo 아이템 수 차감
        GameDataMgr.UseUndo();
        GameCanvasMgr.UpdateNumberOfUndo();

        // 아이템을 사용하려면 보유하고 있어야 하므로 현재 카드에 놓은 카드를 사용했을 때 자동으로 Undo 모드는 초기화가 되지만
        // 혹시 모르니 Undo 옵션 초기화
        InitializeUndoInformation();

        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);
        return true;
    }

    // 카드제거 매직스틱(보드카드 삭제 아이템) 아이템의 사용 표시
    public void UseDeleteBoardCardItem()
    {
        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;
        // Touch stays locked. The next board touch is routed to DeleteCardItemProcess, which
        // removes that card and unlocks touch.
        bDeleteCardItemMode = true;

        // 보드에서 열려 있는 카드들을 후보카드로 Sprite 처리
        for(int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if (arrCardManager[BoardCardIdxList[i]].IsCardOpen())
            {
                arrCardManager[BoardCardIdxList[i]].StartCandidateCard();
            }
        }
    }

    private void DeleteCardItemProcess(int nCardIdx)
    {
        SoundMgr.PlayDeleteCardSound();

        GameCanvasMgr.ShowDeleteCardEffect(arrCardManager[nCardIdx].GetCardPosition());

        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if (arrCardManager[BoardCardIdxList[i]].IsCardOpen())
            {
                arrCardManager[BoardCardIdxList[i]].StopCandidateCard();
            }
        }

        // The removed card takes the hand card's place and the hand card is lifted to a new,
        // higher slot. Inserting below the last element keeps the old hand card as the playable
        // one.
        Vector3 vctCardPos = arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].GetCardPosition();
        arrCardManager[nCardIdx].MoveTo(vctCardPos, false);

        Vector3 vctChangePos = CurrentGuideTrans.position;
        vctChangePos.y = fCurCardHeight;
        fCurCardHeight += 0.5f;
        arrCardManager[CurrentCardIdxList[CurrentCardIdxList.Count - 1]].MoveTo(vctChangePos, false);

        arrCardManager[nCardIdx].SetCardState(CardState.Current);

        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            if (BoardCardIdxList[i] == nCardIdx)
            {
                BoardCardIdxList.RemoveAt(i);
                break;
            }
        }
        CurrentCardIdxList.Insert(CurrentCardIdxList.Count - 1, nCardIdx);

        CheckBoardCard();

        nCombo = 0;
        TimeCheckMgr.StopComboTimeCheck();

        // A removed card scores a flat 100 and 10 coins, and breaks the combo.
        nScore += 100;
        GameCanvasMgr.UpdateScore(nScore);

        nCoin += 10;

        bDeleteCardItemMode = false;
        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);

        // 보드가 비었으면 게임완료처리 // 보드가 비었지만 마지막 카드를 덱 카드중 하나를 못 골라 오는 경우를 대비해서 덱 카드가 남아있으면 게임을 바로 완료 하지않는다.
        if (BoardCardIdxList.Count <= 0)
        {
            GameOver(true);
        }
        else if (DeckCardIdxList.Count <= 0) // 덱에 없는 카드를 제외한 카드에 놓을 수 있는 카드가 남아있는지 체크
        {
            CheckGameOver();
        }
    }

    // 보드 카드 섞기 아이템 사용
    public bool UseMixBoardCardItem()
    {
        // Mixing needs at least two board cards. The first pick below draws from 1 to Count - 1.
        if (BoardCardIdxList.Count <= 1)
        {
            return false;
        }

        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;

        // Positions and open states stay with the slots. Only the cards move between slots.
        Vector3[] arrBoardCardPos = new Vector3[BoardCardIdxList.Count];
        bool[] arrBoardCardOpenFlag = new bool[BoardCardIdxList.Count];

        for (int i = 0; i < arrBoardCardPos.Length; i++)
        {
            arrBoardCardPos[i] = arrCardManager[BoardCardIdxList[i]].GetCardPosition();
            arrBoardCardOpenFlag[i] = arrCardManager[BoardCardIdxList[i]].IsCardOpen();
        }

        int[] arrMixCardLstIdx = new int[BoardCardIdxList.Count];
        int[] arrMixCardIdx = new int[BoardCardIdxList.Count];

        // Slot 0 never keeps its own card, because the first pick skips list position 0.
        int nRandIdx = Random.Range(1, BoardCardIdxList.Count);
        arrMixCardLstIdx[0] = nRandIdx;
        arrMixCardIdx[0] = BoardCardIdxList[nRandIdx];
        for (int i = 1; i < BoardCardIdxList.Count; i++)
        {
            nRandIdx = Random.Range(0, BoardCardIdxList.Count);
            bool bCheckRandomIdx = false;
            for (int j = i - 1; j >= 0; j--)
            {
                if (arrMixCardLstIdx[j] == nRandIdx)
                {
                    bCheckRandomIdx = true;
                    break;
                }
            }

            if (bCheckRandomIdx == true)
            {
                i--;
                continue;
            }

            arrMixCardLstIdx[i] = nRandIdx;
            arrMixCardIdx[i] = BoardCardIdxList[nRandIdx];
        }

        for (int i = 0; i < arrMixCardIdx.Length; i++)
        {
            arrCardManager[arrMixCardIdx[i]].InitializeCoveredCardIndexForMixing();

            // For a covered slot, the card arriving there takes over that slot's covering links,
            // translated to the cards that now occupy the covering slots. The lookup uses the old
            // list order, so it must run before the list is rebuilt below.
            if (arrBoardCardOpenFlag[i] == false) // 섞을 카드가 덮혀 있는 카드이면 덮개리스트 인덱스 설정
            {
                int nNumOfCoveredCard = arrCardManager[BoardCardIdxList[i]].GetNumberOfCoveredCard();
                for (int j = 0; j < nNumOfCoveredCard; j++)
                {
                    int nCoveredCardIdx = arrCardManager[BoardCardIdxList[i]].GetAtCoveredCardIndex(j);

                    int nCoveredBoardCardLstIdx = -1;
                    for (int k = 0; k < BoardCardIdxList.Count; k++)
                    {
                        if (nCoveredCardIdx == BoardCardIdxList[k])
                        {
                            nCoveredBoardCardLstIdx = k;
                            break;
                        }
                    }

                    if (nCoveredBoardCardLstIdx >= 0)
                    {
                        // The new links are staged and applied only after every slot has been
                        // computed, so earlier changes cannot affect later lookups.
                        arrCardManager[arrMixCardIdx[i]].AddCoveredCardIndexForMixing(arrMixCardIdx[nCoveredBoardCardLstIdx]);
                    }
                }
            }
        }

        BoardCardIdxList.Clear();
        for (int i = 0; i < arrMixCardIdx.Length; i++)
        {
            BoardCardIdxList.Add(arrMixCardIdx[i]);
            arrCardManager[arrMixCardIdx[i]].ChangeCoveredCardIndexForMixing();
        }

        StartCoroutine(MixBoardCardAnimation(arrBoardCardPos, arrBoardCardOpenFlag));

        return true;
    }

    /// <summary>
    /// Replays the same deal: arrShuffledCardIdx is reused, not reshuffled.
    /// </summary>
    public void UseRestartItem()
    {
        InitializeUndoInformation();

        // 현재 미션이 존재하는 던전이고 NoItem 미션 조건이면 NoItem 미션 조건을 실패하였다는 것을 표시
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.NoItem)
        {
            bMissionCondition = false;
            GameCanvasMgr.DisplayMissionFailure();
        }

        bDoNotTouchFalg = true;

        nScore = 0;
        nBestCombo = 0;
        nCombo = 0;
        nCoin = 0;
        bDoNotTouchFalg = true;
        CurUndoMode = UndoMode.None;
        TimeCheckMgr.StopComboTimeCheck();

        // 콤보 미션은 다시 조건을 달성해야 만족 상태가 됨
        if (bCheckMission == true && CurMissionCondition.Type == MissionType.Combo)
        {
            bMissionCondition = false;
        }

        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1;
        DeckCardIdxList.Clear();
        CurrentCardIdxList.Clear();
        BoardCardIdxList.Clear();
        for (int i = 0; i < arrShuffledCardIdx.Length; i++)
        {
            if (i < nNumOfDeckCard)
            {
                DeckCardIdxList.Add(arrShuffledCardIdx[i]);
            }
            else if (i == nNumOfDeckCard)
            {
                CurrentCardIdxList.Add(arrShuffledCardIdx[i]);
            }
            else
            {
                BoardCardIdxList.Add(arrShuffledCardIdx[i]);
            }

            arrCardManager[arrShuffledCardIdx[i]].InitializeCoveredCardIndex();
            arrCardManager[arrShuffledCardIdx[i]].InitializeCoveredCardIndexForMixing();
        }

        GameCanvasMgr.UpdateBestCombo(nBestCombo);
        GameCanvasMgr.UpdateScore(nScore);
        // Shows 0 while the cards gather. LocateCardForStart sets the real count afterwards.
        GameCanvasMgr.UpdateNumberOfRemainDeckCard(0);

        // Started by name, so the method name must stay RestartAnimation.
        StartCoroutine("RestartAnimation");
    }

    IEnumerator ShowDeckCardAnimation()
    {
        // The top deck card is lifted by 1, shown face up for 2 seconds, then turned back and
        // returned to its place.
        Vector3 vctCardOrgPos = arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].GetCardPosition();
        Vector3 vctUpPos = vctCardOrgPos;
        vctUpPos.y += 1;

        arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].MoveTo(vctUpPos, true);
        yield return new WaitForSeconds(0.05f);
        arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].TurnCardOver(true, true);
        yield return new WaitForSeconds(2f);
        arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].TurnCardOver(false, true);
        yield return new WaitForSeconds(0.1f);
        arrCardManager[DeckCardIdxList[DeckCardIdxList.Count - 1]].MoveTo(vctCardOrgPos, true);

        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);

        yield return null;
    }

    IEnumerator MixBoardCardAnimation(Vector3[] arrBoardCardPos, bool[] arrBoardCardOpenFlag)
    {
        SoundMgr.PlayShuffleSound();

        Vector3 vctCardTempPos = Vector3.zero;
        // Every board card is stacked face down at the world origin, then sent to its slot's saved
        // position after a second. Cards in slots that were open are turned face up.
        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            arrCardManager[BoardCardIdxList[i]].TurnCardOver(false, false);
            arrCardManager[BoardCardIdxList[i]].MoveTo(vctCardTempPos, true);
            vctCardTempPos.y += 0.05f;
        }

        yield return new WaitForSeconds(1f);

        SoundMgr.PlayShuffleSound();

        for (int i = 0; i < BoardCardIdxList.Count; i++)
        {
            arrCardManager[BoardCardIdxList[i]].MoveTo(arrBoardCardPos[i], true);
            if (arrBoardCardOpenFlag[i] == true)
            {
                arrCardManager[BoardCardIdxList[i]].TurnCardOver(true, false);
            }
        }

        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);

        yield return null;
    }

    IEnumerator RestartAnimation()
    {
        SoundMgr.PlayShuffleSound();

        int nNumOfDeckCard = nNumOfAllCard - nNumOfBoardCard - 1;
        for (int i = 0; i < arrShuffledCardIdx.Length; i++)
        {
            Vector3 vctCardPos = FirstDeckGuideTrans.position;
            vctCardPos.x += 0.73f * i;
            vctCardPos.y += 0.05f * i;
            arrCardManager[arrShuffledCardIdx[i]].TurnCardOver(false, false);
            arrCardManager[arrShuffledCardIdx[i]].MoveTo(vctCardPos, true); // 카드 이동
            if (i < nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Deck);
            }
            else if (i == nNumOfDeckCard)
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Current);
            }
            else
            {
                arrCardManager[arrShuffledCardIdx[i]].SetCardState(CardState.Board);
            }
        }

        yield return new WaitForSeconds(1f);

        // LocateCardForStart re-lays the board, restarts the round timer and unlocks touch.
        LocateCardForStart();

        bDoNotTouchFalg = false;
        GameCanvasMgr.SetDoNotTouchButton(false);

        yield return null;
    }
}
