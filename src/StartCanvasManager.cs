/*
 * Drives the sign-in screen. Start hides the start button, loading image and failure message, then
 * uses the saved login type to show the two sign-in buttons, go straight to the start button, or
 * call GooglePlayManager's Login. The Google button disables both buttons and spins the loading
 * image until CompleteSignInWithGoogle or FailToSignInWithGoogle is called. The guest button saves
 * the guest type and calls the completion path directly. Coroutines are started by name so the
 * matching StopCoroutine calls by name can end them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StartCanvasManager : MonoBehaviour
{
	public GameManager		GameMgr;
	public SoundManager		SoundMgr;

	public GameObject[]		arrSignInBtnObj;
	public GameObject		StartBtnObj;
	public GameObject		LoadingImgObj;
	public GameObject		FailToSignInMsgTextObj;

	bool	bFinishLoadingAni = false;
	bool	bFinishStartAni = false;

	Vector3	vctFailToSignInMsgOrgPos = Vector3.zero;
	Color	FailToSignInMsgOrgColor = Color.white;

	void Start()
	{
		// Original color and position are kept so the failure message can be restored after its
		// fade-and-rise animation moves it.
		FailToSignInMsgOrgColor = FailToSignInMsgTextObj.GetComponent<Text>().color;
		vctFailToSignInMsgOrgPos = FailToSignInMsgTextObj.transform.localPosition;

		StartBtnObj.SetActive( false );
		LoadingImgObj.SetActive( false );
		FailToSignInMsgTextObj.SetActive( false );

		// A login type with no case here leaves both the sign-in buttons and the start button
		// hidden.
		switch( GameMgr.GameDataMgr.GetLoginType() )
		{
			case LoginType.None:
				SettingLoginButton( false );
				return;

			case LoginType.GuestLogin:
				SettingLoginButton( true );
				return;

			case LoginType.GoogleLogin:
				GooglePlayManager.GetInstance().Login();
				return;
		}
	}

	//------------------
	// button events
	//------------------
	public void OnClickSignInWithGoogleButton()
	{
		SoundMgr.PlayButtonSound();

		// A failure message still animating from an earlier attempt is stopped and put back to its
		// original state.
		StopCoroutine( "FailToSigninMsgAnimation" );
		FailToSignInMsgTextObj.SetActive( false );
		FailToSignInMsgTextObj.GetComponent<Text>().color = FailToSignInMsgOrgColor;
		FailToSignInMsgTextObj.transform.localPosition = vctFailToSignInMsgOrgPos;

		// Only the Button components are disabled, so the buttons stay visible but ignore clicks
		// until a failure re-enables them.
		arrSignInBtnObj[0].GetComponent<Button>().enabled = false;
		arrSignInBtnObj[1].GetComponent<Button>().enabled = false;

		LoadingImgObj.SetActive( true );
		StartCoroutine( "LoadingAnimation" );

		GooglePlayManager.GetInstance().Login();
	}

	public void OnClickSignInWithGuestButton()
	{
		SoundMgr.PlayButtonSound();

		StopCoroutine( "FailToSigninMsgAnimation" );
		FailToSignInMsgTextObj.SetActive( false );
		FailToSignInMsgTextObj.GetComponent<Text>().color = FailToSignInMsgOrgColor;
		FailToSignInMsgTextObj.transform.localPosition = vctFailToSignInMsgOrgPos;

		// Saving the guest type makes the next Start take the guest case and skip the sign-in
		// buttons.
		GameMgr.GameDataMgr.SetLoginType( LoginType.GuestLogin );
		CompleteSignInWithGoogle();
	}

	public void OnClickStartGameButton()
	{
		SoundMgr.PlayButtonSound();

		StopCoroutine( "StartButtonAnimation" );

		GameMgr.ShowCanvas( CanvasMode.Home );
	}

	//-------------------
	// public functions
	//-------------------
	public void CompleteSignInWithGoogle()
	{
		bFinishLoadingAni = false;
		StopCoroutine( "LoadingAnimation" );

		LoadingImgObj.SetActive( false );
		arrSignInBtnObj[0].SetActive( false );
		arrSignInBtnObj[1].SetActive( false );

		StartBtnObj.SetActive( true );
		StartCoroutine( "StartButtonAnimation" );
	}

	public void FailToSignInWithGoogle()
	{
		bFinishLoadingAni = false;
		StopCoroutine( "LoadingAnimation" );

		LoadingImgObj.SetActive( false );

		FailToSignInMsgTextObj.SetActive( true );
		StartCoroutine( "FailToSigninMsgAnimation" );

		arrSignInBtnObj[0].GetComponent<Button>().enabled = true;
		arrSignInBtnObj[1].GetComponent<Button>().enabled = true;
	}

	//----------------------
	// internal functions
	//----------------------
	IEnumerator LoadingAnimation()
	{
		while( true )
		{
			// 45 degrees every 0.1 seconds makes eight steps per full turn; it runs until stopped
			// by name.
			LoadingImgObj.transform.Rotate( Vector3.forward, 45.0f );

			yield return new WaitForSeconds( 0.1f );
		}
	}

	IEnumerator FailToSigninMsgAnimation()
	{
		// The message stays fully visible for two seconds before fading.
		yield return new WaitForSeconds( 2.0f );

		Text FailToSignInMsgText = FailToSignInMsgTextObj.GetComponent<Text>();

		while( true )
		{
			Color TextColor = FailToSignInMsgText.color;
			// From alpha 1, 0.05 per step needs 20 steps, over which the text rises 10 units.
			TextColor.a -= 0.05f;
			FailToSignInMsgText.color = TextColor;

			Vector3 vctPos = FailToSignInMsgTextObj.transform.localPosition;
			vctPos.y += 0.5f;
			FailToSignInMsgTextObj.transform.localPosition = vctPos;

			if( TextColor.a <= 0.0f )
			{
				break;
			}

			yield return new WaitForSeconds( 0.01f );
		}

		FailToSignInMsgTextObj.SetActive( false );
		FailToSignInMsgText.color = FailToSignInMsgOrgColor;
		FailToSignInMsgTextObj.transform.localPosition = vctFailToSignInMsgOrgPos;

		yield return null;
	}

	IEnumerator StartButtonAnimation()
	{
		int nCnt = 0;
		bool bUpScale = true;

		while( true )
		{
			float fScaleFactor = 0.002f;
			// Each direction lasts 10 steps of 0.002, so the button pulses between its starting
			// scale and 0.02 larger.
			if( bUpScale == false ) fScaleFactor = -0.002f;

			Vector3 vctScale = StartBtnObj.transform.localScale;
			vctScale.x += fScaleFactor;
			vctScale.y += fScaleFactor;
			vctScale.z += fScaleFactor;
			StartBtnObj.transform.localScale = vctScale;

			nCnt++;
			if( nCnt == 10 )
			{
				nCnt = 0;
				bUpScale = !bUpScale;
			}

			// Besides this flag, OnClickStartGameButton ends the loop by stopping it by name.
			if( bFinishStartAni == true ) break;

			yield return new WaitForSeconds( 0.02f );
		}

		yield return null;
	}

	public void SettingLoginButton( bool bLogin )
	{
		if( bLogin == true )
		{
			arrSignInBtnObj[0].SetActive( false );
			arrSignInBtnObj[1].SetActive( false );

			StartBtnObj.SetActive( true );
			StartCoroutine( "StartButtonAnimation" );
		}
		else
		{
			arrSignInBtnObj[0].SetActive( true );
			arrSignInBtnObj[1].SetActive( true );
		}
	}
}
