/*
 * Pulls a dragged panel back after release when its first image has moved past the left guide or
 * its last image past the right guide. Update reclassifies the overshoot every frame, and EndDrag
 * latches that class so the snap target comes from the release position.
 */
using UnityEngine;

public class ScrollRectElasticManager : MonoBehaviour
{
    public RectTransform PanelRectTrans;

    public RectTransform LeftGuideRectTrans;
    public RectTransform RightGuideRectTrans;

    public RectTransform FirstImgRectTras;
    public RectTransform LastImgRectTras;

    private bool bDragging;

    // Img Diff Value
    private int nImgDistance;
    private int nMinImgIdx;
    private int nImgLength;

    private LerpMode CurLerpMode;
    private LerpMode StdLerpMode;

    private float fLerpSpeed = 5f;

    void Update()
    {
        if (LeftGuideRectTrans.position.x < FirstImgRectTras.position.x)
        {
            CurLerpMode = LerpMode.Left;
        }
        else if (RightGuideRectTrans.position.x > LastImgRectTras.position.x)
        {
            CurLerpMode = LerpMode.Right;
        }
        else
        {
            CurLerpMode = LerpMode.None;
        }

        if (!bDragging)
        {
            // The latched mode keeps pulling every frame while not dragging; None leaves the panel
            // where it was released. Left targets -first.x, so a first image at 50 gives -50;
            // Right targets -(last.x - guide.x), so 900 and 600 give -300.
            switch (StdLerpMode)
            {
                case LerpMode.Left:
                    LerpToImage(-FirstImgRectTras.anchoredPosition.x);
                    break;
                case LerpMode.Right:
                    LerpToImage(-(LastImgRectTras.anchoredPosition.x - RightGuideRectTrans.anchoredPosition.x));
                    break;
            }
        }
    }

    private void LerpToImage(float fPosition)
    {
        // Moves deltaTime*5 of the remaining gap per frame, about 8% at 60 fps, and jumps to the
        // target once within 1 unit.
        float fLerpXPostion = Mathf.Lerp(PanelRectTrans.anchoredPosition.x, fPosition, Time.deltaTime * fLerpSpeed);

        if (Mathf.Abs(fPosition - fLerpXPostion) < 1)
        {
            fLerpXPostion = fPosition;
        }

        Vector2 NewPositon = new Vector2(fLerpXPostion, PanelRectTrans.anchoredPosition.y);
        PanelRectTrans.anchoredPosition = NewPositon;
    }

    public void StartDrag()
    {
        bDragging = true;
    }

    public void EndDrag()
    {
        StdLerpMode = CurLerpMode;
        bDragging = false;
    }
}
