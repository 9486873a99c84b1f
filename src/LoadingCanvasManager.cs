using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loading screen: shows one random tip, then after two seconds hands control back to GameManager.
/// </summary>
public class LoadingCanvasManager : MonoBehaviour {

    // 게임 매니저
    public GameManager GameMgr;
    // 팁 이미지
    public Image TipImage;
    // 팁 제목 텍스트
    public Text TipTitleText;
    // 팁 설명 텍스트
    public Text TipInfoText;
    // 팁 이미지 배열
    public Sprite[] arrTipSprite;

    // 팁 제목 문자열 배열
    private string[] arrTipTitle;
    // 팁 설명 문자열 배열
    private string[] arrTipInfo;

    private void Awake()
    {
        // Titles and descriptions share an index, and arrTipSprite needs at least as many entries,
        // since StartLoadingAnimation uses one index for all three arrays.
        arrTipTitle = new string[12];
        arrTipInfo = new string[12];

        arrTipTitle[0] = "상점 이용하기";
        arrTipInfo[0] = "코인, 입장권, 뽑기권, 카드팩, 아이템 등을 구매할 수 있어요.";

        arrTipTitle[1] = "피기 도감 이용하기";
        arrTipInfo[1] = "친구 피기들의 숨겨진 이야기도 확인하고, 선물도 받을 수 있어요.";

        arrTipTitle[2] = "모험 하기";
        arrTipInfo[2] = "5번째와 10번째 스테이지는 추가 미션이 있고, 클리어하면 멋진 보상을 받을 수 있어요.";

        arrTipTitle[3] = "입장권";
        arrTipInfo[3] = "모험 한 번에 입장권 세 장을 소모하고, 2분에 한 장씩 20장까지는 무료로 받을 수 있어요.";

        arrTipTitle[4] = "피기 뽑기권";
        arrTipInfo[4] = "다양한 능력을 가진 피기들과 친구가 될 수 있어요.";

        arrTipTitle[5] = "되돌리기 아이템";
        arrTipInfo[5] = "방금 보드 카드를 삭제했거나 덱 카드를 확인한 것을 되돌릴 수 있어요. 단, 아이템을 사용한 것은 되돌리기가 안된답니다.";

        arrTipTitle[6] = "조커 카드 아이템";
        arrTipInfo[6] = "현재 카드를 조커 카드로 바꾸어 어떤 카드와도 연결되어 없앨 수 있어요.";

        arrTipTitle[7] = "덱 카드 추가 아이템";
        arrTipInfo[7] = "보드 카드를 삭제했거나 확인한 덱 카드 중 3장을 다시 덱 카드로 넣을 수 있어요.";

        arrTipTitle[8] = "덱 카드 확인 아이템";
        arrTipInfo[8] = "마지막 덱 카드 1장을 미리 확인해 볼 수 있어요.";

        arrTipTitle[9] = "카드 삭제 아이템";
        arrTipInfo[9] = "보드 위의 오픈된 카드 중 한 장을 없앨 수 있어요. 단, 삭제한 카드는 현재 카드로 옮겨지지 않아요.";

        arrTipTitle[10] = "카드 섞기 아이템";
        arrTipInfo[10] = "보드 위의 모든 카드들을 섞어 다시 배치할 수 있어요.";

        arrTipTitle[11] = "다시하기 아이템";
        arrTipInfo[11] = "입장권 소모 없이 현재 모험을 다시 할 수 있어요.";
    }

    // 로딩 캔버스 코루틴 시작
    public void StartLoadingAnimation()
    {
        // 팁 제목, 설명 중 1개 랜덤 선택
        int nIndex = Random.Range(0, arrTipTitle.Length);
        // 팁 이미지 설정
        TipImage.sprite = arrTipSprite[nIndex];
        // 팁 제목 설정
        TipTitleText.text = arrTipTitle[nIndex];
        // 팁 텍스트 설정
        TipInfoText.text = arrTipInfo[nIndex];

        // 로딩 캔버스 코루틴
        StartCoroutine("LoadingCanvasAnimation");
    }

    // 로딩 캔버스 2초간 출력하는 코루틴
    private IEnumerator LoadingCanvasAnimation()
    {
        // The tip stays up for a fixed two seconds regardless of actual load progress.
        yield return new WaitForSeconds(2f);

        GameMgr.FinishLoadingCanvasShow();

        yield return null;
    }
}
