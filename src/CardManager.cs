using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// TriPeaks 게임용 카드 스크립트
public class CardManager : MonoBehaviour
{
    public TripeaksGameManager TripeaksGameMgr;    // TriPeaks 기본 게임 매니저 스크립트

    public SpriteRenderer ForwardSpriteRender;     // 카드 정면 이미지 렌더러
    public SpriteRenderer BackwardSpriteRender;    // 카드 후면 이미지 렌더러
    public SpriteRenderer NumberSpriteRender;      // 카드 숫자 이미지 렌더러

    CardState CurState = CardState.Deck;           // 카드 현재 위치
    bool bOpen = true;                             // 카드 뒤집힌 상태
    int nCardIdx = -1;                             // 카드 번호 인덱스
    int nSuffledIdx = -1;                          // 카드 셔플 인덱스
    int nNumber = -1;                              // 카드에 적힌 숫자 정보
    Sprite OrgForwardSprite;
    Sprite JokerForwardSprite;
    bool bJoker;
    bool bCandidateMode;                           // 카드 선택 가능 표시 여부
    Vector3 vctOrgRotation;                        // 카드 원래 회전값
    Vector3 vctOrgScale;                           // 카드 원래 크기값
    CardType CurCardType;                          // 카드 색상 타입
    List<int> CoveredCardIdxList;                  // 덮고 있는 카드 번호 리스트
    List<int> CoveredCardIdxListForMixing;         // 조각 맞추기용 카드 번호 리스트

    Color RedCardColor = new Color(237.0f / 255.0f, 31.0f / 255.0f, 39.0f / 255.0f, 255.0f / 255.0f);           // 레드 카드 숫자 색상 값
    Color BlackCardColor = new Color(36.0f / 255.0f, 30.0f / 255.0f, 32.0f / 255.0f, 255.0f / 255.0f);      // 블랙 카드 숫자 색상 값

    private void Start()
    {
        // The rotation and scale captured here are the rest values that every animation returns
        // to.
        vctOrgRotation = transform.rotation.eulerAngles;
        vctOrgScale = transform.localScale;
        CoveredCardIdxList = new List<int>();
        CoveredCardIdxListForMixing = new List<int>();
    }

    // 카드 터치 처리
    private void OnMouseDown()
    {
        // Board cards react only when face up. Deck cards react face up or down. Cards in any
        // other state ignore touches.
        if (CurState == CardState.Board && bOpen == true)
        {
            TripeaksGameMgr.TouchCardOnBoard(nCardIdx, nNumber);
        }
        else if (CurState == CardState.Deck)
        {
            TripeaksGameMgr.TouchCardOnDeck(nCardIdx, nNumber);
        }
    }

    // 카드 정보를 설정
    public void SetCardInformation(int nIdx, int nCardNum, Sprite NumberSprite, CardType Type)
    {
        nCardIdx = nIdx;
        nNumber = nCardNum;

        NumberSpriteRender.sprite = NumberSprite;

        CurCardType = Type;
        
        switch (CurCardType)
        {
            case CardType.RedType:
                NumberSpriteRender.color = RedCardColor;
                break;
            case CardType.BlackType:
                NumberSpriteRender.color = BlackCardColor;
                break;
        }
    }

    public void SetCardPackIndex(int nCardPackIdx)
    {
        // Pack index 4 draws the number in white. Every other index brings back the colour set by
        // SetCardInformation.
        if (nCardPackIdx == 4)
        {
            NumberSpriteRender.color = Color.white;
        }
        else
        {
            switch (CurCardType)
            {
                case CardType.RedType:
                    NumberSpriteRender.color = RedCardColor;
                    break;
                case CardType.BlackType:
                    NumberSpriteRender.color = BlackCardColor;
                    break;
            }
        }
    }


    // 셔플 인덱스를 설정
    public void SetSuffledCardIndex(int nIdx)
    {
        nSuffledIdx = nIdx;
    }
    // 셔플 인덱스 정보를 반환
    public int GetSuffledCardIndex()
    {
        return nSuffledIdx;
    }

    // 카드 전,후면 이미지 정보를 설정
    public void SetCardSprite(Sprite BackwardSprite, Sprite ForwardSprite, Sprite JokerSprite)
    {
        ForwardSpriteRender.sprite = ForwardSprite;
        BackwardSpriteRender.sprite = BackwardSprite;

        OrgForwardSprite = ForwardSprite;
        JokerForwardSprite = JokerSprite;
    }

    // 카드의 현재 위치를 설정
    public void SetCardState(CardState State)
    {
        CurState = State;
    }
    // 카드의 현재 위치 정보를 반환
    public CardState GetCardState()
    {
        return CurState;
    }
    // 카드 번호를 반환
    public int GetCardIndex()
    {
        return nCardIdx;
    }
    // 카드의 숫자 정보를 반환
    public int GetCardNumber()
    {
        return nNumber;
    }

    // 덮고 있는 카드 번호를 추가
    public void AddCoveredCardIndex(int nCoveredCardIdx)
    {
        CoveredCardIdxList.Add(nCoveredCardIdx);
    }
    // 덮고 있는 카드 번호 정보를 초기화
    public void InitializeCoveredCardIndex()
    {
        CoveredCardIdxList.Clear();
    }
    // 덮고 있는 카드의 개수를 반환
    public int GetNumberOfCoveredCard()
    {
        return CoveredCardIdxList.Count;
    }
    // 덮고 있는 카드 번호를 인덱스로 리턴
    public int GetAtCoveredCardIndex(int nIdx)
    {
        // An out-of-range index returns -1 instead of throwing.
        if (nIdx < 0 || nIdx >= CoveredCardIdxList.Count)
        {
            return -1;
        }

        return CoveredCardIdxList[nIdx];
    }

    // 조각 맞추기용 카드 번호를 추가
    public void AddCoveredCardIndexForMixing(int nCoveredCardIdx)
    {
        CoveredCardIdxListForMixing.Add(nCoveredCardIdx);
    }
    // 조각 맞추기용 카드 번호 정보를 초기화
    public void InitializeCoveredCardIndexForMixing()
    {
        CoveredCardIdxListForMixing.Clear();
    }
    // 조각 맞추기용 카드 번호 정보로 실제 카드 번호 정보를 바꿔줌
    public void ChangeCoveredCardIndexForMixing()
    {
        // The mixing list fully replaces the live covered list and is then emptied. A second call
        // before new additions would leave the card with no covered cards.
        CoveredCardIdxList.Clear();
        for (int i = 0; i < CoveredCardIdxListForMixing.Count; ++i)
        {
            CoveredCardIdxList.Add(CoveredCardIdxListForMixing[i]);
        }

        CoveredCardIdxListForMixing.Clear();
    }

    // 덮고 있는 카드를 확인해서 오픈할 수 있는 카드면 카드를 오픈해 주는 함수
    public bool CheckCoveredCardForOpen()
    {
        // An open card is never reopened. The card opens only when none of the cards it lists is
        // still on the board, so an empty list opens it at once.
        if (bOpen == true)
            return false;

        int nCheckNum = 0;
        // 현재 카드가 덮고 있는 카드들의 현재 위치를 카드와 비교해 확인한다.
        for (int i = 0; i < CoveredCardIdxList.Count; ++i)
        {
            // Each listed card counts as covering only while the game manager reports it on the
            // board.
            if (TripeaksGameMgr.GetCardState(CoveredCardIdxList[i]) == CardState.Board)
                nCheckNum++;
        }

        // 덮힌 카드가 없는 경우 카드를 오픈한다.
        if ( nCheckNum == 0 )
        {
            TurnCardOver(true);
            return true;
        }

        return false;
    }

    // 되돌리기 카드가 덮고 있는 현재 카드일 경우 오픈되어 있던 카드를 닫는다.
    public bool CheckCoveredCardForUndo(int nUndoCardIdx)
    {
        // Only an open card can be closed. The flip starts once for each matching entry, so a
        // duplicate index in the list starts more than one flip.
        if (bOpen == false)
            return false;

        bool bReturn = false;
        for (int i = 0; i < CoveredCardIdxList.Count; ++i)
        {
            if (CoveredCardIdxList[i] == nUndoCardIdx)
            {
                bReturn = true;
                TurnCardOver(false);
            }
        }

        return bReturn;
    }

    // 조커 카드를 설정
    public void SetJokerCard(bool bJokerFlag)
    {
        bJoker = bJokerFlag;

        // A joker hides the number sprite and shows the joker face. Clearing it restores the face
        // given to SetCardSprite.
        if (bJoker == true)
        {
            ForwardSpriteRender.sprite = JokerForwardSprite;
            NumberSpriteRender.gameObject.SetActive(false);
        }
        else
        {
            ForwardSpriteRender.sprite = OrgForwardSprite;
            NumberSpriteRender.gameObject.SetActive(true);
        }
    }
    // 조커 카드 상태인지를 반환
    public bool IsJokerCard()
    {
        return bJoker;
    }

    // 이동 함수
    public void MoveTo(Vector3 vctTgtPos, bool bAnimation = true)
    {
        // 이동해야할 좌표값이 지정된 경우는 이동 시킨다.
        if ( bAnimation == true )
            StartCoroutine(MoveToAnumation(vctTgtPos));
        else
            transform.position = vctTgtPos;
    }
    // 현재 카드로 이동하는 함수(덱에서 펼쳐짐 - 회전포함해서)
    public void MoveToCurrentCardFromDeck(Vector3 vctTgtPos)
    {
        // 덱선 펼쳐진뒤 현재 카드로 이동
        StartCoroutine(OpenAndMoveAnimation(vctTgtPos));
    }
    // 현재 카드로 이동하는 함수(필드에서 현재 카드로 온다. - 뭔가 움직이는 연출을 준다.)
    public void MoveToCurrentCardFromBoard(Vector3 vctTgtPos)
    {
        StartCoroutine(RotationAndMoveAnimation(vctTgtPos));
    }

    // 카드의 위치값을 반환
    public Vector3 GetCardPosition()
    {
        return transform.position;
    }

    // 카드 뒤집기 함수
    public void TurnCardOver(bool bOpenFlag, bool bAnimation = true)
    {
        // The flag is set at once, before any animation runs, so IsCardOpen and touch handling see
        // the new side even while the flip is still playing.
        bOpen = bOpenFlag;

        // 애니메이션을 재생하는 경우
        if ( bAnimation == true )
        {
            StartCoroutine("TurnCardOverAnimation");
        }
        else  // 애니메이션 없이 뒤집는 경우
        {
            // Without animation the rotation is snapped to 0 or 180 and stored, which keeps
            // vctOrgRotation matched to what TurnCardOverAnimation expects.
            if ( bOpen == true )    // 되집힌 상태일 경우
            {
                transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 0.0f));
                vctOrgRotation = transform.rotation.eulerAngles;
            }
            else
            {
                transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, 180.0f));
                vctOrgRotation = transform.rotation.eulerAngles;
            }
        }
    }
    // 카드가 뒤집힌 상태인지를 반환
    public bool IsCardOpen()
    {
        return bOpen;
    }

    // 카드 상태를 초기화
    public void Initialization()
    {
        CurState = CardState.Deck;
        bOpen = false;
        bJoker = false;

        CoveredCardIdxList.Clear();
        CoveredCardIdxListForMixing.Clear();
    }

    // 카드 플레이 중 숫자 오류일 경우의 연출
    public void WrongTouch()
    {
        // Any running shake is stopped and the rest rotation restored first, so repeated wrong
        // touches start from a straight card.
        StopCoroutine("WrongTouchAnimation");
        transform.rotation = Quaternion.Euler(vctOrgRotation);
        StartCoroutine("WrongTouchAnimation");
    }

    // 카드를 놓쳤을 경우의 연출
    public void MissCard()
    {
        // The pulse is restarted from the original scale so overlapping calls do not grow the
        // card.
        StopCoroutine("MissCardAnimation");
        transform.localScale = vctOrgScale;
        StartCoroutine("MissCardAnimation");
    }

    // 카드 선택 가능 표시 시작
    public void StartCandidateCard()
    {
        bCandidateMode = true;
        // The scale is reset before the pulse so it always swings around vctOrgScale.
        transform.localScale = vctOrgScale;
        StartCoroutine("CadidateCardAnimation");
    }
    // 카드 선택 가능 표시 중지
    public void StopCandidateCard()
    {
        bCandidateMode = false;
        // Stopping the coroutine and resetting scale together leaves the card at its original size
        // whatever step the pulse was on.
        StopCoroutine("CadidateCardAnimation");
        transform.localScale = vctOrgScale;
    }
    
    // 이동 시키기 함수(애니메이션)
    IEnumerator MoveToAnumation(Vector3 vctTgtPos)
    {
        float fMoveSpeed = 2.5f;

        // 목적지에 도착할 때까지 이동
        while (true)
        {
            // The card moves at most 2.5 units per step. The loop ends only on an exact position
            // match, which MoveTowards reaches on the last step.
            transform.position = Vector3.MoveTowards(transform.position, vctTgtPos, fMoveSpeed);

            if (transform.position == vctTgtPos)
                break;

            yield return new WaitForSeconds(0.01f);
        }

        yield return null;
    }

    // 카드 펼쳐지면서 타겟으로 움직이는 에니메이션
    IEnumerator OpenAndMoveAnimation(Vector3 vctTgtPos)
    {
        Vector3 vctRotation = vctOrgRotation;
        float fMoveSpeed = 2.0f;
        float fRotationSection = 30.0f;
        float fRotationTgt = 180.0f;

        // The flip direction is picked from the stored rest rotation. A card resting at z 180
        // turns back toward 0, any other value turns toward 180.
        if (vctRotation.z == 180.0f)
        {
            fRotationSection = -30.0f;
            fRotationTgt = 0.0f;
        }

        bool bRotationDone = false;
        bool bMovingDone = false;

        while (true)
        {
            // The Clamp keeps z inside 0..180, so a 30-degree step ends exactly on the target,
            // e.g. 0,30,...,180 after six frames, and the equality test below can end the loop.
            vctRotation.z = Mathf.Clamp(vctRotation.z + fRotationSection, 0.0f, 180.0f);
            transform.rotation = Quaternion.Euler(vctRotation);

            if (vctRotation.z == fRotationTgt)
                bRotationDone = true;

            transform.position = Vector3.MoveTowards(transform.position, vctTgtPos, fMoveSpeed);

            if (transform.position == vctTgtPos)
                bMovingDone = true;

            // The loop ends only after both the flip and the move finish, so the shorter of the
            // two waits for the longer one.
            if (bRotationDone && bMovingDone)
                break;

            yield return new WaitForSeconds(0.01f);
        }
        // The resting rotation is saved after the flip so later flips, shakes and the board spin
        // start from the new face.
        vctOrgRotation = transform.rotation.eulerAngles;

        yield return null;
    }

    // 원터치 백 회전하면서 타겟으로 움직이는 에니메이션
    IEnumerator RotationAndMoveAnimation(Vector3 vctTgtPos)
    {
        float fMoveSpeed = 2.5f;

        // 목적지에 도착할 때까지 회전하면서 이동
        while (true)
        {
            // The card spins 40 degrees about the y axis each step while it moves. The rest
            // rotation is restored after it arrives.
            transform.Rotate(Vector3.up, 40.0f);
            transform.position = Vector3.MoveTowards(transform.position, vctTgtPos, fMoveSpeed);

            if (transform.position == vctTgtPos)
                break;

            yield return new WaitForSeconds(0.01f);
        }
        transform.rotation = Quaternion.Euler(vctOrgRotation);;

        yield return null;
    }

    // 카드 뒤집히는 에니메이션
    IEnumerator TurnCardOverAnimation()
    {
        Vector3 vctRotation = vctOrgRotation;
        float fRotationSection = 10.0f;
        float fRotationTgt = 180.0f;

        if (vctRotation.z == 180.0f)
        {
            fRotationSection = -10.0f;
            fRotationTgt = 0.0f;
        }

        while (true)
        {
            // Steps are 10 degrees, so a flip takes 18 iterations. The Clamp keeps the exact
            // equality test reachable.
            vctRotation.z = Mathf.Clamp(vctRotation.z + fRotationSection, 0.0f, 180.0f);
            transform.rotation = Quaternion.Euler(vctRotation);

            if (vctRotation.z == fRotationTgt)
                break;

            yield return new WaitForSeconds(0.001f);
        }
        // The final rotation is stored so the next flip runs the other way, e.g. 0 to 180 now and
        // 180 back to 0 next time.
        vctOrgRotation = transform.rotation.eulerAngles;

        yield return null;
    }

    // 카드 플레이 중 숫자 오류일 경우의 연출 함수
    IEnumerator WrongTouchAnimation()
    {
        // Ten steps alternate the y tilt between -4.5 and 4.5 degrees from the rest rotation.
        for (int i = 0; i < 10; ++i)
        {
            Vector3 vctRotation = vctOrgRotation;
            if (i % 2 == 0)
                vctRotation.y = -4.5f;
            else
                vctRotation.y = 4.5f;

            transform.rotation = Quaternion.Euler(vctRotation);
            yield return new WaitForSeconds(0.01f);
        }
        transform.rotation = Quaternion.Euler(vctOrgRotation);

        yield return null;
    }

    // 카드를 놓쳤을 경우의 연출 함수
    IEnumerator MissCardAnimation()
    {
        Vector3 vctScale = vctOrgScale;

        // The x and z scale grow by 0.02 for ten steps, a peak of +0.2, then shrink back by the
        // same amount.
        for (int i = 0; i < 10; ++i)
        {
            vctScale.x += 0.02f;
            vctScale.z += 0.02f;

            transform.localScale = vctScale;
            yield return new WaitForSeconds(0.01f);
        }
        for (int i = 0; i < 10; ++i)
        {
            vctScale.x -= 0.02f;
            vctScale.z -= 0.02f;

            transform.localScale = vctScale;
            yield return new WaitForSeconds(0.01f);
        }
        transform.localScale = vctOrgScale;

        yield return null;
    }

    // 카드 선택 가능 표시의 연출
    IEnumerator CadidateCardAnimation()
    {
        Vector3 vctScale = vctOrgScale;
        int nCnt = 0;
        bool bUpScale = true;

        while (true)
        {
            if (bUpScale)
            {
                vctScale.x += 0.007f;
                vctScale.z += 0.007f;
            }
            else
            {
                vctScale.x -= 0.007f;
                vctScale.z -= 0.007f;
            }

            transform.localScale = vctScale;
            nCnt++;

            // Every five steps of 0.007 the direction reverses, so the scale swings between the
            // original size and +0.035.
            if (nCnt == 5)
            {
                nCnt = 0;
                bUpScale = !bUpScale;
            }

            // The mode flag is checked after each step, so the loop ends one step after
            // StopCandidateCard clears it.
            if ( bCandidateMode == false )
                break;
            
            yield return new WaitForSeconds(0.05f);
        }

        yield return null;
    }
}
