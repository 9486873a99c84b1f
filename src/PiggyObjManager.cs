using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PiggyObjManager : MonoBehaviour
{
    public GameDataManager      GameDataMgr;            // 게임 데이터 매니저
    private Image[]             arrPiggyObjImage;       // 배경 이미지, 돼지 이미지
    private Sprite[]            arrPiggySprite;         // 돼지 스프라이트
    /// <summary>
    /// This holds the pig's index in GameDataManager, which is passed to GetPiggyCollection.
    /// </summary>
    private int                 nCurPiggyIdx;           // 돼지 인덱스
    private bool                bStopAnimation;         // 돼지 행동 종료 여부

    private void Awake()
    {
        // Child order matters: image 0 is the background and image 1 is the pig.
        arrPiggyObjImage = GetComponentsInChildren<Image>();
        arrPiggySprite = new Sprite[4];
    }    
    
    //  돼지 설정
    public void SetPiggyIndex(int nPiggyIdx , Sprite BGSprite)
    { 
        // 돼지 인덱스 설정
        nCurPiggyIdx = nPiggyIdx;
        // 배경 스프라이트 설정
        arrPiggyObjImage[0].sprite = BGSprite;
    }

    //  애니메이션 돼지 스프라이트 설정
    public void SetPiggySprite(Sprite Piggy01 , Sprite Piggy02 , Sprite Piggy03 , Sprite Piggy04)
    {
        // 돼지 스프라이트 설정
        arrPiggySprite[0] = Piggy01;
        arrPiggySprite[1] = Piggy02;
        arrPiggySprite[2] = Piggy03;
        arrPiggySprite[3] = Piggy04;

        // 돼지 초기 스프라이트 설정
        arrPiggyObjImage[1].sprite = arrPiggySprite[0];

        // 돼지 오브젝트 갱신
        UpdatePiggyObject();
    }

    //  돼지 편집 패널 위치 설정
    public void SetPosition(float fOffsetval)
    {
        RectTransform pRect = GetComponent<RectTransform>();

        pRect.offsetMin = new Vector2(fOffsetval , pRect.offsetMin.y);
        pRect.offsetMax = new Vector2(fOffsetval, pRect.offsetMax.y);
    }

    //  돼지 오브젝트로 돼지 수집 여부가 변경되면 해당 객체의 정보를 갱신
    public void UpdatePiggyObject()
    {
        if(GameDataMgr.GetPiggyCollection(nCurPiggyIdx) == true)
        {
            arrPiggyObjImage[1].color = Color.white;
            // A pig that is already animating restarts its one animation instead of adding another.
            StopCoroutine("PiggyAnimation");
            StartCoroutine("PiggyAnimation");
        }
        else
        {
            arrPiggyObjImage[1].color = Color.black;
        }
    }

    //  돼지 애니메이션 코루틴
    private IEnumerator PiggyAnimation()
    {
        int nSpriteIdx = 0;

        // 0.25 초 뒤에 시작
        yield return new WaitForSeconds(0.25f);

        // Frames loop 1, 2, 3, 0 every 0.25 s; bStopAnimation is checked only after the sprite has
        // been set.
        while(true)
        {
            // 다음 스프라이트 인덱스
            nSpriteIdx++;

            // 인덱스가 스프라이트 크기를 초과하면 0으로 리셋
            if(nSpriteIdx >= arrPiggySprite.Length)
            {
                nSpriteIdx = 0;
            }

            // 지정된 스프라이트 인덱스로 설정
            arrPiggyObjImage[1].sprite = arrPiggySprite[nSpriteIdx];
            
            // 애니메이션 종료 여부에 대한 변수가 설정되면 종료
            if(bStopAnimation == true)
                break;

            // 0.25 초 마다 스프라이트 변경
            yield return new WaitForSeconds(0.25f);
        }

        yield return null;
    }
}
