/*
 * Paints one dungeon's map and stage buttons from saved progress, and moves a marker onto the
 * chosen stage. SetDungeonIndex stores which dungeon this panel shows, then repaints.
 * UpdateDungeonMapStage compares that index with the last reached dungeon and stage from
 * GameDataMgr to pick each button's sprite. Stage clicks move the marker and pass both indexes to
 * HomeCanvasMgr.
 */
using UnityEngine;
using UnityEngine.UI;

public class DungeonMapObjManager : MonoBehaviour {
	public GameDataManager GameDataMgr = null;
	public HomeCanvasManager HomeCanvasMgr = null;
	public Image DungeonMapImage = null;
	public Image[] arrBtnImage = null;
	public GameObject[] arrBtnCurIconObj = null;
	public Text StageInfoText = null;

	Sprite[] arrStageIconSprite = null;

    int nDungeonIdx = 0;

    // Use this for initialization
    void Awake () {
		// The folder must hold at least three sprites: index 0 is every button's default, 2 marks
		// stages before the last reached one, and 1 marks the last reached stage.
		arrStageIconSprite = Resources.LoadAll<Sprite>( "UI/DungeonMap/StageIcon" );
    }

    public void SetDungeonIndex(int nIdx)
    {
        nDungeonIdx = nIdx;

        UpdateDungeonMapStage(true);
    }

    public void SetPosition(float fOffsetval)
    {
        RectTransform rtfm = GetComponent<RectTransform>();
        // Setting the left and right offsets to the same value slides the panel sideways while
        // keeping its stretched width.
        rtfm.offsetMin = new Vector2(fOffsetval, rtfm.offsetMin.y);
        rtfm.offsetMax = new Vector2(fOffsetval, rtfm.offsetMax.y);
    }

    public void UpdateDungeonMapStage( bool bShowLastStage = false )
    {
		for (int ii = 0; ii < arrBtnImage.Length; ii++) arrBtnImage[ii].sprite = arrStageIconSprite[0];
		if ( bShowLastStage ) HideCurrentStageIcon();

		int nLastDungeonIdx = GameDataMgr.GetLastDungeonIndex();

		// Dungeons beyond the last reached one are tinted black, and every button keeps sprite 0.
		if ( nDungeonIdx > nLastDungeonIdx ) {
			DungeonMapImage.color = Color.black;

		} else {
			DungeonMapImage.color = Color.white;

			if ( nDungeonIdx == nLastDungeonIdx ) {
				int nLastStageIdx = GameDataMgr.GetLastStageIndex();

				for ( int ii = 0; ii < nLastStageIdx; ii++ ) {
					arrBtnImage[ii].sprite = arrStageIconSprite[2];
				}
				// Example: last stage 3 gives buttons 0 to 2 sprite 2 and button 3 sprite 1. The
				// index must be below arrBtnImage.Length.
				arrBtnImage[nLastStageIdx].sprite = arrStageIconSprite[1];

				if ( bShowLastStage ) ShowCurrentStageIcon(nLastStageIdx);
			} else {
				for(int ii = 0; ii < arrBtnImage.Length; ii++) arrBtnImage[ii].sprite = arrStageIconSprite[2];

				if ( nDungeonIdx == GameDataMgr.GetMaximumDungeonIndex() && bShowLastStage) {
					// This needs at least ten entries in arrBtnCurIconObj.
					ShowCurrentStageIcon( 9 );
				}
			}
		}
    }

    public void OnClickStageButton(int nBtnIdx)
    {
        ShowCurrentStageIcon(nBtnIdx);

		HomeCanvasMgr.OnClickStageButton( this.nDungeonIdx, nBtnIdx );
    }

    public void HideCurrentStageIcon()
    {
        for (int ii = 0; ii < arrBtnCurIconObj.Length; ii++)
            arrBtnCurIconObj[ii].SetActive(false);
    }

	public void ShowCurrentStageIcon(int nStageIdx)
    {
        for (int ii = 0; ii < arrBtnCurIconObj.Length; ii++)
            arrBtnCurIconObj[ii].SetActive(false);

        arrBtnCurIconObj[nStageIdx].SetActive(true);
    }

	public void ShowStageInformation( string strStageInfo )
    {
        StageInfoText.text = strStageInfo;
    }
}
