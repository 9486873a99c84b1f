/*
 * Snaps a horizontally scrolled panel so one image sits under CenterRectTrans and reports the
 * selected index to a canvas manager. While dragging, Update tracks the image nearest the center;
 * after release, or after MoveToPrevious, MoveToNext or MoveAt set the index, the panel eases to
 * that image. SendMessage passes the index to HomeCanvasManager or PiggyCanvasManager according to
 * CurScrollMode.
 */
using UnityEngine;

public class ScrollRectSnapManager : MonoBehaviour
{
    public GameObject SendMessageTargetObj;

    public ScrollMode CurScrollMode;

    // Rect Transform
    public RectTransform PanelRectTrans;
    public RectTransform CenterRectTrans;
    public RectTransform[] arrImgRectTras;

    // Img Contents
    private float[] arrDistance;
    private float[] arrDistReposition;

    // Bools
    private bool bDragging;
    private bool bMessageSend;
    private bool bTgtNearestImg;

    // Img Diff Value
    private int nImgDistance;
    private int nMinImgIdx;
    private int nImgLength;

    // Start Pivot
    private int nStartImg = 1;

    // LerpSpeed
    private float fLerpSpeed = 5f;

    void Start()
    {
        nImgLength = arrImgRectTras.Length;
        arrDistance = new float[nImgLength];
        arrDistReposition = new float[nImgLength];

        // Spacing is taken from the first two images, so at least two are needed, and it is
        // truncated to int. With nStartImg 1 the panel starts at 0; with 2 and a spacing of 400 it
        // would start at -400.
        nImgDistance = (int)Mathf.Abs(arrImgRectTras[1].anchoredPosition.x - arrImgRectTras[0].anchoredPosition.x);
        PanelRectTrans.anchoredPosition = new Vector2(((nStartImg - 1) * -nImgDistance), 0);

    }

    void Update()
    {
        // Starting bound for the nearest search, which runs only while StartDrag has set
        // bTgtNearestImg; the strict less-than keeps the lower index on ties. Otherwise nMinImgIdx
        // keeps its last value.
        float fMinDistance = nImgDistance * arrImgRectTras.Length;

        for (int i = 0; i < arrImgRectTras.Length; i++)
        {
            arrDistReposition[i] = CenterRectTrans.position.x - arrImgRectTras[i].position.x;
            arrDistance[i] = Mathf.Abs(arrDistReposition[i]);

            if (bTgtNearestImg && arrDistance[i] < fMinDistance)
            {
                fMinDistance = arrDistance[i];

                nMinImgIdx = i;
            }
        }

        if (!bDragging)
        {
            // Puts the chosen image's anchored x at the panel origin: an image at 800 gives a
            // target of -800.
            LerpToImage(-arrImgRectTras[nMinImgIdx].anchoredPosition.x);
        }
    }

    private void LerpToImage(float fPosition)
    {
        float fLerpXPostion = Mathf.Lerp(PanelRectTrans.anchoredPosition.x, fPosition, Time.deltaTime * fLerpSpeed);

        if (Mathf.Abs(fPosition - fLerpXPostion) < 1)
        {
            fLerpXPostion = fPosition;
        }

        if (Mathf.Abs(fLerpXPostion) >= Mathf.Abs(fPosition)-1f && Mathf.Abs(fLerpXPostion) <= Mathf.Abs(fPosition)+1f)
        {
            if (!bMessageSend)
            {
                bMessageSend = true;
            }
        }

        Vector2 NewPositon = new Vector2(fLerpXPostion, PanelRectTrans.anchoredPosition.y);
        PanelRectTrans.anchoredPosition = NewPositon;
    }

    public void StartDrag()
    {
        bMessageSend = false;
        bDragging = true;
        bTgtNearestImg = true;
    }

    public void EndDrag()
    {
        // The index found on the last dragged frame is kept and reported.
        bDragging = false;
        bTgtNearestImg = false;
        SendMessage();
    }

    public void MoveToPrevious()
    {
        if (nMinImgIdx == 0)
        {
            return;
        }

        bMessageSend = false;
        bDragging = false;
        bTgtNearestImg = false;
        nMinImgIdx--;
        SendMessage();
    }

    public void MoveToNext()
    {
        if (nMinImgIdx == (arrImgRectTras.Length - 1))
        {
            return;
        }

        bMessageSend = false;
        bDragging = false;
        bTgtNearestImg = false;
        nMinImgIdx++;
        SendMessage();
    }

    public void MoveAt(int nIdx)
    {
        // The current index and out-of-range values are ignored, so nothing is reported for them.
        if (nIdx == nMinImgIdx || nIdx < 0 || nIdx >= arrImgRectTras.Length)
        {
            return;
        }

        bMessageSend = false;
        bDragging = false;
        bTgtNearestImg = false;
        nMinImgIdx = nIdx;
        SendMessage();
    }

    private void SendMessage()
    {
        // A mode with no case reports nothing, and the target component is looked up on each call.
        switch(CurScrollMode)
        {
            case ScrollMode.Dungeon:
                SendMessageTargetObj.GetComponent<HomeCanvasManager>().OnSelectDungeion(nMinImgIdx);
                break;
            case ScrollMode.Piggy:
                SendMessageTargetObj.GetComponent<PiggyCanvasManager>().OnSelectPiggy(nMinImgIdx);
                break;
            case ScrollMode.CardPack:
                SendMessageTargetObj.GetComponent<HomeCanvasManager>().OnSelectCardPack(nMinImgIdx);
                break;
        }
    }
}
