using UnityEngine;
using UnityEngine.UI;

// 카드 팩(제한 해결을 통해 해당 가챠 뽑기 대상이 되는 오브젝트) 오브젝트 매니저 스크립트
public class CardPackObjManager : MonoBehaviour
{
    public GameDataManager GameDataMgr;    // 게임 데이터 매니저 스크립트

    Image CardPackImage;                   // 카드팩 이미지
    int nCurCardPackIdx;                   // 현재 카드 팩 인덱스
    bool bCollection;                      // 카드 팩 모으기 완료 여부

    private void Awake()
    {
        // The first Image found in this object or its children is used as the pack icon.
        CardPackImage = GetComponentInChildren<Image>();
    }

    public void SetCardPackIndex(int nCardPackIdx)
    {
        nCurCardPackIdx = nCardPackIdx;
        UpdateCardPackInformation();
    }

    public void SetPosition(float fOffsetval)
    {
        RectTransform rt = GetComponent<RectTransform>();
        // Left and right offsets get the same value, so the rect shifts horizontally and keeps its
        // vertical offsets.
        rt.offsetMin = new Vector2(fOffsetval, rt.offsetMin.y);
        rt.offsetMax = new Vector2(fOffsetval, rt.offsetMax.y);
    }

    public void UpdateCardPackInformation()
    {
        // An index outside 0..4 leaves the previous collection state unchanged.
        switch(nCurCardPackIdx)
        {
            // Pack 0 always counts as collected. Packs 1 to 4 read their state from the game data
            // manager.
            case 0:
                bCollection = true;
                break;
            case 1:
                bCollection = GameDataMgr.GetPinkCardPackGiftRewardState();
                break;
            case 2:
                bCollection = GameDataMgr.GetBlackCardPackGiftRewardState();
                break;
            case 3:
                bCollection = GameDataMgr.GetFlowerCardPackGiftRewardState();
                break;
            case 4:
                bCollection = GameDataMgr.BWCardPackCollection();
                break;
        }

        // 카드팩 아직 완료 못 한 경우
        if (bCollection == false)
        {
            CardPackImage.color = Color.black;
        }
        else // 카드팩 뽑기 완료
        {
            CardPackImage.color = Color.white;
        }
    }

    public bool GetCardpackCollection()
    {
        return bCollection;
    }
}
