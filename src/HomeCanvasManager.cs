using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Home screen state: the selected dungeon, stage and card pack indexes are zero-based and start at
/// -1 until Start loads the saved values.
/// </summary>
public class HomeCanvasManager : MonoBehaviour
{
    // 게임 매니저
    public GameManager GameMgr;
    // 데이터 매니저
    public GameDataManager GameDataMgr;
    // 사운드 매니저
    public SoundManager SoundMgr;
    // 시간 체크 매니저
    public TimeCheckManager TimeCheckMgr;
    // 공통 캔버스 매니저
    public CommonCanvasManager CommonCanvasMgr;

    // 던전 스냅 매니저 
    public ScrollRectSnapManager DungeonMapScrollSnapMgr;
    // 던전 오브젝트 매니저
    public DungeonMapObjManager[] arrDungeonMapObjMgr;
    // 카드팩 스냅 매니저
    public ScrollRectSnapManager CardPackScrollSnapMgr;
    // 카드팩 오브젝트 매니저
    public CardPackObjManager[] arrCardPackObjMgr;

    // 경고 메시지 텍스트
    public Text WarningText;
    // 나의 카드팩 텍스트
    public Text MyCardPackText;
    // 카드팩 경고 메시지 오브젝트
    public GameObject CardPackWarningTextObj;

    // 경고 메시지 텍스트 초기화 좌표
    private Vector3 vctWarningTextOrgPos;

    // 현재 던전 인덱스
    private int nCurDungeonIdx = -1;
    // 현재 스테이지 인덱스
    private int nCurStageIdx = -1;
    // 현재 카드팩 인덱스
    private int nCurCardPackIdx = -1;

    // Use this for initialization
    void Start()
    {
        // 던전 맵 이미지의 화면에서 가로 길이 = 화면 넓이 * 500 / 1165
        float MovingDist = Screen.width * 500f / 1165f;
        // 던전 인덱스대로 위치 잡아 놓기
        for (int i = 0; i < arrDungeonMapObjMgr.Length; i++)
        {
            // 던전 인덱스 설정
            arrDungeonMapObjMgr[i].SetDungeonIndex(i);
            // 캔버스에서의 위치 설정
            arrDungeonMapObjMgr[i].SetPosition(MovingDist * i);
        }

        // 마지막 열어둔 던전 맵으로 이동
        DungeonMapScrollSnapMgr.MoveAt(GameDataMgr.GetLastDungeonIndex());

        // 이전 모험 인덱스 받아오기
        nCurDungeonIdx = GameDataMgr.GetLastDungeonIndex();
        nCurStageIdx = GameDataMgr.GetLastStageIndex();

        // Reaching the maximum dungeon index means every dungeon is cleared; as in UpdateDungeonMap
        // the view falls back to the last stage of the last real dungeon.
        if (nCurDungeonIdx == GameDataMgr.GetMaximumDungeonIndex())
        {
            nCurDungeonIdx = GameDataMgr.GetMaximumDungeonIndex() - 1;
            nCurStageIdx = GameDataMgr.GetMaximumStageIndex() - 1;
            DungeonMapScrollSnapMgr.MoveAt(nCurDungeonIdx);
        }

        // 던전 맵 오브젝트 매니저의 스테이지 
        string strStageInformation = (nCurDungeonIdx + 1).ToString() + "-" + (nCurStageIdx + 1).ToString() + " 스테이지";
        arrDungeonMapObjMgr[nCurDungeonIdx].ShowStageInformation(strStageInformation);

        // 경고 메시지 텍스트의 초기 좌표 설정
        vctWarningTextOrgPos = WarningText.transform.localPosition;

        // 카드팩 이미지의 화면에서 가로 길이 = 화면 넓이 * 110 / 1165
        float CardPackMovingDist = Screen.width * 110f / 1165f;
        // 카드팩 인덱스대로 위치 잡아 놓기
        for (int i = 0; i < arrCardPackObjMgr.Length; i++)
        {
            // 카드팩 인덱스 설정
            arrCardPackObjMgr[i].SetCardPackIndex(i);
            // 캔버스에서의 위치 설정
            arrCardPackObjMgr[i].SetPosition(CardPackMovingDist * i);
        }

        // 이전 카드팩 인덱스 받아오기
        nCurCardPackIdx = GameDataMgr.GetLastCardPack();

        // 마지막 선택한 카드팩으로 이동
        CardPackScrollSnapMgr.MoveAt(nCurCardPackIdx);

        // 나의 카드팩 텍스트 갱신
        UpdateMyCardPack();
    }

    // 던전 맵 갱신
    public void UpdateDungeonMap(int nDungeonIdx, int nStageIdx)
    {
        // 이전 모험 인덱스 받아오기
        nCurDungeonIdx = nDungeonIdx;
        nCurStageIdx = nStageIdx;

        // Reaching the maximum dungeon index means every dungeon is cleared; the view falls back
        // to the last stage of the last real dungeon so the array index stays in range.
        if (nCurDungeonIdx == GameDataMgr.GetMaximumDungeonIndex())
        {
            nCurDungeonIdx = GameDataMgr.GetMaximumDungeonIndex() - 1;
            nCurStageIdx = GameDataMgr.GetMaximumStageIndex() - 1;
        }

        // 던전 맵 오브젝트 매니저들의 맵 정보 초기화
        for (int i = 0; i < arrDungeonMapObjMgr.Length; i++)
        {
            // Every map is reset and its icon hidden before one icon is shown, so at most one
            // current-stage icon stays visible.
            arrDungeonMapObjMgr[i].UpdateDungeonMapStage(false);
            arrDungeonMapObjMgr[i].HideCurrentStageIcon();
        }

        arrDungeonMapObjMgr[nCurDungeonIdx].ShowCurrentStageIcon(nCurStageIdx);

        // 마지막 열어둔 던전 맵으로 이동
        DungeonMapScrollSnapMgr.MoveAt(nCurDungeonIdx);
    }

    // 모험 시작 버튼을 클릭했을 경우
    public void OnClickStartGameButton()
    {
        // The saved indexes mark the furthest unlocked point; a selection beyond them is rejected
        // before any ticket is spent.
        int nLastDungeonIdx = GameDataMgr.GetLastDungeonIndex();
        int nLastStageIdx = GameDataMgr.GetLastStageIndex();

        // 선택된 던전 인덱스가 현재 인덱스보다 높을 경우
        if (nCurDungeonIdx > nLastDungeonIdx)
        {
            // 경고 메시지 텍스트의 초기 좌표 설정
            StopCoroutine("WarningMessageAnimation");
            // Stopping the running warning and restoring position and alpha first lets a new
            // message restart cleanly instead of continuing from a half-faded, raised text.
            WarningText.transform.localPosition = vctWarningTextOrgPos;
            WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 0f);
            StartCoroutine("WarningMessageAnimation", "오픈되지 않은 맵을 선택한 상태입니다.");
            // 버튼 클릭 에러 소리 출력
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // 선택된 스테이지 인덱스가 현재 인덱스보다 높을 경우
        if (nCurDungeonIdx == nLastDungeonIdx && nCurStageIdx > nLastStageIdx)
        {
            // 경고 메시지 텍스트의 초기 좌표 설정
            StopCoroutine("WarningMessageAnimation");
            WarningText.transform.localPosition = vctWarningTextOrgPos;
            WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 0f);
            StartCoroutine("WarningMessageAnimation", "오픈되지 않은 스테이지를 선택한 상태입니다.");
            // 버튼 클릭 에러 소리 출력
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // 입장권 개수가 부족할 때
        if (GameDataMgr.GetNumberOfTicket() < 3)
        {
            // 경고 메시지 텍스트의 초기 좌표 설정
            StopCoroutine("WarningMessageAnimation");
            WarningText.transform.localPosition = vctWarningTextOrgPos;
            WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 0f);
            StartCoroutine("WarningMessageAnimation", "입장권이 부족합니다.");
            // 버튼 클릭 에러 소리 출력
            SoundMgr.PlayButtonErrorSound();
            return;
        }

        // 버튼 클릭 소리 출력
        SoundMgr.PlayButtonSound();

        // 입장권 3개 사용
        GameDataMgr.UseTicket(3);
        // The HUD is refreshed right after spending so the shown count matches the stored one.
        CommonCanvasMgr.UpdateTicketHUD();
        // 입장권이 풀이 아닌 상태에서 모험 시작시, 입장권 시간 체크 데이터 수정
        if (GameDataMgr.GetNumberOfTicket() < GameDataMgr.GetMaximumNumberOfTicket() &&
            !TimeCheckMgr.GetTicketCheckingState())
        {
            // ticket 사용시간 저장
            GameDataMgr.SetTicketTargetDateTime();
            // 리셋한 ticket 사용시간으로 시간 체크
            TimeCheckMgr.ResetTicketTargetDateTime();
        }

        // 모험 시작
        GameMgr.ShowCanvas(CanvasMode.Game);
        // Card pack index is passed as chosen; OnSelectCardPack already replaced an uncollected
        // pack with 0.
        GameMgr.StartTripeaksGame(nCurDungeonIdx, nCurStageIdx, nCurCardPackIdx);
    }

    // 던전 클릭시
    public void OnSelectDungeion(int nDungeonIdx)
    {
        // 이미 선택된 던전은 재 클릭시 패스
        if (nCurDungeonIdx == nDungeonIdx)
            return;

        // 선택한 던전 
        nCurDungeonIdx = nDungeonIdx;

        // 마지막 던전인 경우 마지막 스테이지로, 마지막 던전이 아닌데 현재 스테이지보다 높을 경우엔 9 스테이지로
        int nLastDungeonIdx = GameDataMgr.GetLastDungeonIndex();
        // A locked dungeon shows stage 0, the unlocked one shows the saved stage, and an earlier
        // dungeon shows index 9, displayed as stage 10.
        if (nCurDungeonIdx > nLastDungeonIdx)
        {
            nCurStageIdx = 0;
        }
        else if (nCurDungeonIdx == nLastDungeonIdx)
        {
            nCurStageIdx = GameDataMgr.GetLastStageIndex();
        }
        else
        {
            nCurStageIdx = 9;
        }

        // 모든 던전 맵의 현재 스테이지 챔피언 숨김
        for (int i = 0; i < arrDungeonMapObjMgr.Length; i++)
        {
            arrDungeonMapObjMgr[i].HideCurrentStageIcon();
        }

        // 던전 맵 오브젝트 매니저의 현재 스테이지 챔피언 보이기
        arrDungeonMapObjMgr[nCurDungeonIdx].ShowCurrentStageIcon(nCurStageIdx);

        // 던전 맵 오브젝트 매니저의 스테이지 
        string strStageInformation = (nCurDungeonIdx + 1).ToString() + "-" + (nCurStageIdx + 1).ToString() + " 스테이지";
        arrDungeonMapObjMgr[nCurDungeonIdx].ShowStageInformation(strStageInformation);
    }

    // 스테이지 버튼 클릭 시
    public void OnClickStageButton(int nDungeonIdx, int nStageIdx)
    {
        // 스테이지 버튼 사운드 출력
        SoundMgr.PlaySelectStageSound();

        // 선택한 던전, 스테이지
        nCurDungeonIdx = nDungeonIdx;
        nCurStageIdx = nStageIdx;

        // 모든 던전 맵의 현재 스테이지 챔피언 숨김
        for (int i = 0; i < arrDungeonMapObjMgr.Length; i++)
        {
            // The tapped dungeon's own icon is not hidden here; its map object handles its stage
            // icon itself.
            if (i != nDungeonIdx)
            {
                arrDungeonMapObjMgr[i].HideCurrentStageIcon();
            }
        }

        // 던전 맵 오브젝트 매니저의 스테이지 
        string strStageInformation = (nCurDungeonIdx + 1).ToString() + "-" + (nCurStageIdx + 1).ToString() + " 스테이지";
        arrDungeonMapObjMgr[nCurDungeonIdx].ShowStageInformation(strStageInformation);
    }

    // Previous 버튼 클릭 시
    public void OnClickPreviousDungeonMap()
    {
        DungeonMapScrollSnapMgr.MoveToPrevious();
        SoundMgr.PlayButtonSound();
    }

    // Next 버튼 클릭 시
    public void OnClickNextDungeonMap()
    {
        DungeonMapScrollSnapMgr.MoveToNext();
        SoundMgr.PlayButtonSound();
    }

    // My 버튼 클릭 시
    public void OnClickMyLastDungeonMap()
    {
        DungeonMapScrollSnapMgr.MoveAt(GameDataMgr.GetLastDungeonIndex());
        SoundMgr.PlayButtonSound();
    }

    // 애니메이션 끝내기
    public void StopAnimation()
    {
        // 경고 메시지 텍스트의 초기 좌표 설정
        StopCoroutine("WarningMessageAnimation");
        WarningText.transform.localPosition = vctWarningTextOrgPos;
        WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 0f);
    }

    // 경고 메시지 애니메이션 코루틴
    private IEnumerator WarningMessageAnimation(string strMsg)
    {
        // 경고 메시지 텍스트 갱신
        WarningText.text = strMsg;
        // The message becomes fully visible for one second before the fade starts.
        WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 1f);
        // 1초 대기
        yield return new WaitForSeconds(1f);

        // 경고 메시지 위로 올리면서 흐리게 하기
        while (true)
        {
            Vector3 vctPos = WarningText.transform.localPosition;
            vctPos.y += 1f;
            WarningText.transform.localPosition = vctPos;
            Color WarningTextColor = WarningText.color;
            // Alpha drops 0.05 per step, so from 1 it reaches 0 after about 20 steps while the
            // text rises 20 units.
            WarningTextColor.a -= 0.05f;
            WarningText.color = WarningTextColor;

            if (WarningTextColor.a <= 0f)
                break;

            yield return new WaitForSeconds(0.01f);
        }

        // Alpha and position are reset after the loop so a float remainder cannot leave the text
        // faintly visible or offset.
        WarningText.color = new Color(WarningText.color.r, WarningText.color.g, WarningText.color.b, 0f);
        WarningText.transform.localPosition = vctWarningTextOrgPos;

        yield return null;
    }

    // 카드팩 오브젝트 매니저 업데이트
    public void UpdateCardPack()
    {
        // 카드팩 오브젝트 매니저 업데이트
        for (int i = 0; i < arrCardPackObjMgr.Length; i++)
        {
            arrCardPackObjMgr[i].UpdateCardPackInformation();
        }
    }

    // 나의 카드팩 텍스트 갱신
    public void UpdateMyCardPack()
    {
        // 모은 카드팩 개수
        int nNumberOfCollectedCardPack = GameDataMgr.GetNumverOfCollectedCardPack();
        // 모든 카드팩 개수
        int nNumberOfAllCardPack = GameDataMgr.GetNumberOfAllCardPack();

        // 나의 카드팩 텍스트 갱신
        MyCardPackText.text = "나의 카드팩 : " + nNumberOfCollectedCardPack.ToString() + "/" + nNumberOfAllCardPack.ToString();
    }

    // 카드팩 스냅 이미지 클릭 시
    public void OnSelectCardPack(int nCardPackIdx)
    {
        // 카드팩 인덱스가 0이면 기본팩이므로
        if (nCardPackIdx == 0)
        {
            nCurCardPackIdx = nCardPackIdx;
            // 카드팩 경고 메시지 비활성화
            CardPackWarningTextObj.SetActive(false);
        }
        // 수집한 카드팩이면
        else if (arrCardPackObjMgr[nCardPackIdx].GetCardpackCollection())
        {
            nCurCardPackIdx = nCardPackIdx;
            // 카드팩 경고 메시지 비활성화
            CardPackWarningTextObj.SetActive(false);
        }
        else
        {
            // 기본팩
            nCurCardPackIdx = 0;
            // 카드팩 경고 메시지 활성화
            CardPackWarningTextObj.SetActive(true);
        }

        // 카드팩 인덱스 저장
        GameDataMgr.SetLastCardPack(nCurCardPackIdx);
    }
}
