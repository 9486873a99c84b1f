/*
 * Runs the store screen. Start spaces the goods cells across the screen and relabels the card pack
 * button if the pack is already owned. A buy button records the goods index and its coin price,
 * blocks other touches and pops up a confirmation panel. OK then either shows a warning when coins
 * are short or completes the purchase, and a completed OK or Cancel closes the panel and clears
 * the touch block and bBuyingFlag. Index 0 goes through PurchaserMgr instead of coins; the other
 * indexes deduct coins and grant goods through GameDataMgr.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoreCanvasManager : MonoBehaviour
{
	public GameDataManager		GameDataMgr;
	public SoundManager			SoundMgr;
	public TimeCheckManager		TimeCheckMgr;
	public CommonCanvasManager	CommonCanvasMgr;

	public GameObject		MessagePanelObj;
	public GameObject[]		arrMsgPanelItemImgObj;

	public Text				MsgPanelTitleText;
	public Text				MsgPanelBuyInfoText;
	public GameObject		MsgPanelBuyWarningTextObj;

	public RectTransform[]	arrGoodsObjRectTrans;
	public RectTransform	RightGuideRectTrans;

	public Text[]			arrCardPackBuyBtnText;

	/// <summary>
	/// Set together by OnClickBuyButton and read by the OK handler, so OK must follow a buy click.
	/// </summary>
	int nSelGoodsIdx = 0;
	int nPrice = 0;

	Vector3 vctOrgMsgWarningTextPos;
	Color OrgMsgWarningTextColor;

	public PurchaserManager	PurchaserMgr;
	bool					bBuyingFlag = false;

	void Start()
	{
		// Cell width is 200/1165 of the screen width; at 1165 pixels wide each cell is 200, so
		// cell 3 is shifted by 600.
		float fCellSize = Screen.width * 200.0f / 1165.0f;

		for( int i = 0; i < arrGoodsObjRectTrans.Length; i++)
		{
			// Moving offsetMin and offsetMax by the same x shifts each cell sideways without
			// changing its width.
			arrGoodsObjRectTrans[i].offsetMin = new Vector2( fCellSize * i, arrGoodsObjRectTrans[i].offsetMin.y );
			arrGoodsObjRectTrans[i].offsetMax = new Vector2( fCellSize * i, arrGoodsObjRectTrans[i].offsetMax.y );

			// The right guide is placed at the same offset as cell 4.
			if( i == 4 )
			{
				RightGuideRectTrans.offsetMin = new Vector2( fCellSize * i, RightGuideRectTrans.offsetMin.y );
				RightGuideRectTrans.offsetMax = new Vector2( fCellSize * i, RightGuideRectTrans.offsetMax.y );
			}
		}

		if( GameDataMgr.BWCardPackCollection() == true )
		{
			// The first card-pack button's label is replaced when the pack is already owned,
			// matching what a purchase of index 10 does.
			arrCardPackBuyBtnText[0].text = "구매 완료";
		}

		vctOrgMsgWarningTextPos = MsgPanelBuyWarningTextObj.transform.localPosition;
		OrgMsgWarningTextColor = MsgPanelBuyWarningTextObj.GetComponent<Text>().color;

		MessagePanelObj.SetActive( false );
	}

	//------------------
	// button events
	//------------------
	public void OnClickBuyButton( int nBtnIdx )
	{
		// Index 10 is the card pack, which can only be bought once; an owned pack plays the error
		// sound and opens nothing.
		if( nBtnIdx == 10 && GameDataMgr.BWCardPackCollection() == true )
		{
			SoundMgr.PlayButtonErrorSound();
			return;
		}

		// Held until OK succeeds or Cancel closes the panel; GetBuyingFlag exposes it.
		bBuyingFlag = true;

		CommonCanvasMgr.SetDoNotTouchFlag( true );

		nSelGoodsIdx = nBtnIdx;

		// Every item image is hidden first so each case can show just one: index 0 uses image 0, 1
		// to 3 image 1, 4 to 6 image 2, 7 to 9 image 3, and 10 image 4.
		for( int i = 0; i < arrMsgPanelItemImgObj.Length; i++ )
		{
			arrMsgPanelItemImgObj[i].SetActive( false );
		}

		switch( nBtnIdx )
		{
			case 0:
				MsgPanelTitleText.text = "100,000 코인 구매";
				MsgPanelBuyInfoText.text = "현금 1,100원으로 코인을 구매하시겠습니까?";
				// Zero because this goods is bought through PurchaserMgr; the OK handler skips the
				// coin check for index 0.
				nPrice = 0;
				arrMsgPanelItemImgObj[0].SetActive( true );
				break;

			case 1:
				MsgPanelTitleText.text = "입장권 1장 구매";
				MsgPanelBuyInfoText.text = "5,000코인으로 입장권을 구매하시겠습니까?";
				nPrice = 5000;
				arrMsgPanelItemImgObj[1].SetActive( true );
				break;

			case 2:
				MsgPanelTitleText.text = "입장권 5장 구매";
				MsgPanelBuyInfoText.text = "25,000코인으로 입장권을 구매하시겠습니까?";
				nPrice = 25000;
				arrMsgPanelItemImgObj[1].SetActive( true );
				break;

			case 3:
				MsgPanelTitleText.text = "입장권 10장 구매 (보너스 +1장)";
				MsgPanelBuyInfoText.text = "50,000코인으로 입장권을 구매하시겠습니까?";
				nPrice = 50000;
				arrMsgPanelItemImgObj[1].SetActive( true );
				break;

			case 4:
				MsgPanelTitleText.text = "뽑기권 1장 구매";
				MsgPanelBuyInfoText.text = "30,000코인으로 뽑기권을 구매하시겠습니까?";
				nPrice = 30000;
				arrMsgPanelItemImgObj[2].SetActive( true );
				break;

			case 5:
				MsgPanelTitleText.text = "뽑기권 5장 구매";
				MsgPanelBuyInfoText.text = "150,000코인으로 뽑기권을 구매하시겠습니까?";
				nPrice = 150000;
				arrMsgPanelItemImgObj[2].SetActive( true );
				break;

			case 6:
				MsgPanelTitleText.text = "뽑기권 10장 구매 (보너스 +1장)";
				MsgPanelBuyInfoText.text = "300,000코인으로 뽑기권을 구매하시겠습니까?";
				nPrice = 300000;
				arrMsgPanelItemImgObj[2].SetActive( true );
				break;

			case 7:
				MsgPanelTitleText.text = "되돌리기 아이템 1개 구매";
				MsgPanelBuyInfoText.text = "2,000코인으로 되돌리기 아이템을 구매하시겠습니까?";
				nPrice = 2000;
				arrMsgPanelItemImgObj[3].SetActive( true );
				break;

			case 8:
				MsgPanelTitleText.text = "되돌리기 아이템 5개 구매";
				MsgPanelBuyInfoText.text = "10,000코인으로 되돌리기 아이템을 구매하시겠습니까?";
				nPrice = 10000;
				arrMsgPanelItemImgObj[3].SetActive( true );
				break;

			case 9:
				MsgPanelTitleText.text = "되돌리기 아이템 10개 구매 (보너스 +1장)";
				MsgPanelBuyInfoText.text = "20,000코인으로 되돌리기 아이템을 구매하시겠습니까?";
				nPrice = 20000;
				arrMsgPanelItemImgObj[3].SetActive( true );
				break;

			case 10:
				MsgPanelTitleText.text = "흑백 카드팩 구매";
				MsgPanelBuyInfoText.text = "10,000코인으로 흑백 카드팩을 구매하시겠습니까?";
				nPrice = 10000;
				arrMsgPanelItemImgObj[4].SetActive( true );
				break;
		}

		MsgPanelBuyWarningTextObj.SetActive( false );

		SoundMgr.PlayShowPanelSound();

		// Starting from scale zero lets MessagePanelAnimation grow it in steps of 0.1, reaching
		// full size in about 10 steps.
		MessagePanelObj.transform.localScale = Vector3.zero;
		MessagePanelObj.SetActive( true );
		StartCoroutine( "MessagePanelAnimation" );
	}

	public void OnClickOKButtonFromMessagePanel()
	{
		// A failed coin check leaves the panel open, the touch block and the buying flag on, so the
		// player can still cancel.
		if( nSelGoodsIdx != 0 && nPrice > GameDataMgr.GetCoin() )
		{
			MsgPanelBuyWarningTextObj.SetActive( true );
			StartCoroutine( "MessageWarningAnimation" );

			SoundMgr.PlayButtonErrorSound();

			return;
		}

		SoundMgr.PlayBuyGoodsSound();

		if( nSelGoodsIdx == 0 )
		{
			// No coins are deducted on this path; the product purchase is left to PurchaserMgr.
			PurchaserMgr.BuyProductID( "com.reverse.piggyfriendstripeaks.coin100000" );
		}
		else
		{
			// Coins are deducted before the goods are granted, and the coin display is refreshed
			// right after.
			GameDataMgr.UseCoin( nPrice );
			CommonCanvasMgr.UpdateCoinHUD();

			switch( nSelGoodsIdx )
			{
				case 1:
					GameDataMgr.AddTicket( 1 );
					// Once tickets reach the maximum, a running ticket timer is stopped; below it
					// the timer is left as is.
					if( GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket() )
					{
						if( TimeCheckMgr.GetTicketCheckingState() == true ) TimeCheckMgr.StopTicketTimeCheck();
					}
					CommonCanvasMgr.UpdateTicketHUD();
					break;

				case 2:
					GameDataMgr.AddTicket( 5 );
					if( GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket() )
					{
						if( TimeCheckMgr.GetTicketCheckingState() == true ) TimeCheckMgr.StopTicketTimeCheck();
					}
					CommonCanvasMgr.UpdateTicketHUD();
					break;

				case 3:
					// Indexes 3, 6 and 9 each grant 11, against 1 and 5 for the smaller packs of
					// the same goods.
					GameDataMgr.AddTicket( 11 );
					if( GameDataMgr.GetNumberOfTicket() >= GameDataMgr.GetMaximumNumberOfTicket() )
					{
						if( TimeCheckMgr.GetTicketCheckingState() == true ) TimeCheckMgr.StopTicketTimeCheck();
					}
					CommonCanvasMgr.UpdateTicketHUD();
					break;

				case 4:
					GameDataMgr.AddGacha( 1 );
					CommonCanvasMgr.ShowPiggyButtonNewUpdate( true );
					break;

				case 5:
					GameDataMgr.AddGacha( 5 );
					CommonCanvasMgr.ShowPiggyButtonNewUpdate( true );
					break;

				case 6:
					GameDataMgr.AddGacha( 11 );
					CommonCanvasMgr.ShowPiggyButtonNewUpdate( true );
					break;

				case 7:
					GameDataMgr.AddUndo( 1 );
					break;

				case 8:
					GameDataMgr.AddUndo( 5 );
					break;

				case 9:
					GameDataMgr.AddUndo( 11 );
					break;

				case 10:
					GameDataMgr.BuyBWCardPack();
					arrCardPackBuyBtnText[0].text = "구매 완료";
					break;
			}
		}

		// A warning left running by an earlier failed OK is stopped and its text restored, so the
		// next panel starts clean.
		StopCoroutine( "MessageWarningAnimation" );
		MsgPanelBuyWarningTextObj.SetActive( false );
		MsgPanelBuyWarningTextObj.transform.localPosition = vctOrgMsgWarningTextPos;
		MsgPanelBuyWarningTextObj.GetComponent<Text>().color = OrgMsgWarningTextColor;

		MessagePanelObj.SetActive( false );
		// Reset to zero so the pop-up animation starts from nothing on the next open.
		MessagePanelObj.transform.localScale = Vector3.zero;

		CommonCanvasMgr.SetDoNotTouchFlag( false );

		bBuyingFlag = false;
	}

	public void OnClickCancelButtonFromMeessagePanel()
	{
		SoundMgr.PlayButtonSound();

		StopCoroutine( "MessageWarningAnimation" );
		MsgPanelBuyWarningTextObj.SetActive( false );
		MsgPanelBuyWarningTextObj.transform.localPosition = vctOrgMsgWarningTextPos;
		MsgPanelBuyWarningTextObj.GetComponent<Text>().color = OrgMsgWarningTextColor;

		MessagePanelObj.SetActive( false );
		MessagePanelObj.transform.localScale = Vector3.zero;

		CommonCanvasMgr.SetDoNotTouchFlag( false );

		bBuyingFlag = false;
	}

	public bool GetBuyingFlag()
	{
		return bBuyingFlag;
	}

	//----------------------
	// internal functions
	//----------------------
	IEnumerator MessagePanelAnimation()
	{
		while( true )
		{
			Vector3 vctScale = MessagePanelObj.transform.localScale;
			vctScale.x += 0.1f;
			vctScale.y += 0.1f;
			vctScale.z += 0.1f;
			MessagePanelObj.transform.localScale = vctScale;

			// Checked after the add, so the snap to 1.0 removes any float drift from repeated 0.1
			// steps.
			if( vctScale.x >= 1.0f )
			{
				MessagePanelObj.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
				break;
			}

			yield return new WaitForSeconds( 0.01f );
		}

		yield return null;
	}

	IEnumerator MessageWarningAnimation()
	{
		// The warning holds for half a second, then rises 0.5 and fades 0.05 per step, about 20
		// steps from full alpha.
		yield return new WaitForSeconds( 0.5f );

		Text MsgWarningText = MsgPanelBuyWarningTextObj.GetComponent<Text>();

		while( true )
		{
			Vector3 vctPos = MsgPanelBuyWarningTextObj.transform.localPosition;
			vctPos.y += 0.5f;
			MsgPanelBuyWarningTextObj.transform.localPosition = vctPos;

			Color TextColor = MsgWarningText.color;
			TextColor.a -= 0.05f;
			MsgWarningText.color = TextColor;

			if( TextColor.a <= 0.0f )
			{
				MsgPanelBuyWarningTextObj.SetActive( false );
				break;
			}

			yield return new WaitForSeconds( 0.01f );
		}

		// Restored after the fade so a later failed OK shows the warning from its original spot
		// and color.
		MsgPanelBuyWarningTextObj.transform.localPosition = vctOrgMsgWarningTextPos;
		MsgWarningText.color = OrgMsgWarningTextColor;

		yield return null;
	}
}
