/*
 * Drives a scripted tutorial as numbered pages. ShowTutorial renders the page for nTutorialStep,
 * and nearly every caller then advances the counter, so after page N is shown the counter holds
 * N+1. Button handlers step through the home-screen and in-game pages. At counters 20, 23, 27 and
 * 31 the guide is hidden and board touches are allowed; StartTripeaksGameTutorial later brings the
 * guide back after a 1.2-second delay and shows the next page. Pages start and stop looping
 * coroutines that pulse, flicker, swing or point at UI and cards.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// 튜토리얼 캔버스 전체 관리자 클래스.
/// </summary>
public class TutorialCanvasManager : MonoBehaviour {

	#region Members
	
	/// <summary>
	/// 게임 관리자.
	/// </summary>
	public GameManager GameMgr;

	/// <summary>
	/// 트라이픽스 게임 관리자.
	/// </summary>
	public TripeaksGameManager TripeaksGameMgr;

	/// <summary>
	/// 시간 체크 관리자.
	/// </summary>
	public TimeCheckManager TimeCheckMgr;
	
	/// <summary>
	/// 사운드 관리자.
	/// </summary>
	public SoundManager SoundMgr;

	/// <summary>
	/// 뒷배경 판넬 객체.
	/// </summary>
	public GameObject BGPanelObj;

	/// <summary>
	/// 튜토리얼 가이드 부모 객체.
	/// </summary>
	public GameObject TutorialGuideParentObj;

	/// <summary>
	/// 튜토리얼 가이드 버튼 객체 배열.
	/// </summary>
	public GameObject[] arrTutorialGuideBtnObj;

	/// <summary>
	/// HUD 가이드 객체 배열.
	/// </summary>
	public GameObject[] arrHUDGuideObj;

	/// <summary>
	/// 튜토리얼 게임 시작 버튼 객체.
	/// </summary>
	public GameObject StartTutorialGameBtnObj;

	/// <summary>
	/// 미션 가이드 부모 객체.
	/// </summary>
	public GameObject MissionGuideParentObj;

	/// <summary>
	/// 아이템 버튼 가이드 부모 객체.
	/// </summary>
	public GameObject ItemBtnGuideParentObj;

	/// <summary>
	/// 아이템 버튼 가이드 객체 배열.
	/// </summary>
	public GameObject[] arrItemBtnGuideObj;

	/// <summary>
	/// 보상 이미지 객체.
	/// </summary>
	public GameObject RewardImgObj;

	/// <summary>
	/// 터치 가이드 이미지 객체.
	/// </summary>
	public GameObject TouchGuideImgObj;

	/// <summary>
	/// 텍스트.
	/// </summary>
	public Text GuideText;

	/// <summary>
	/// 캔버스 트랜스폼 컴포넌트.
	/// </summary>
	private RectTransform CanvasRectTrans;

	/// <summary>
	/// UI의 화면 내 오프셋 값.
	/// </summary>
	private Vector2 vctUIOffset;

	/// <summary>
	/// 현재 튜토리얼 모드.
	/// </summary>
	private TutorialMode CurTutorialMode;

	/// <summary>
	/// 튜토리얼 스킵 여부.
	/// </summary>
	private bool bSkip;

	/// <summary>
	/// 무한 루프 사용 여부.
	/// </summary>
	private bool bBreakFlag;

	/// <summary>
	/// 보드 완수 여부.
	/// </summary>
	private bool bBoardCompleationFlag;

	/// <summary>
	/// 현재 튜토리얼 스탭.
	/// </summary>
	private int nTutorialStep;

	/// <summary>
	/// 터치 가이드 카드 위치 배열.
	/// </summary>
	private Vector3[] arrCardPosForTouchGuide;

	/// <summary>
	/// 터치 가이드 이미지 스프라이트 배열.
	/// </summary>
	private Sprite[] arrTouchGuideSprite;
	
	#endregion	

	#region Unity UI Frame Function
	/// <summary>
	/// Start 이벤트 함수.
	/// 첫 프레임 업데이트 전에 한 번 호출.
	/// </summary>
	private void Start() {
		/// 변수 초기화.
		CanvasRectTrans = GetComponent<RectTransform>();
		// Half the canvas size. Subtracting it turns a position measured from the canvas's
		// bottom-left corner into one measured from its centre, which is how the touch guide is
		// placed.
		vctUIOffset = new Vector2(CanvasRectTrans.sizeDelta.x / 2, CanvasRectTrans.sizeDelta.y / 2);

		// Scales the font with screen height using integer arithmetic, which truncates: a
		// 1302-pixel-high screen gives 1302*35/651 = 70, and a 1080-pixel one gives 37800/651 =
		// 58.
		int nGuideFontSize = Screen.height * 35 / 651;
		GuideText.fontSize = nGuideFontSize;

		// The HUD highlights, start-game button and mission, item, touch and reward guides all
		// start hidden; pages switch them on as the tutorial reaches them.
		for(int i = 0; i < arrHUDGuideObj.Length; i++) {
			arrHUDGuideObj[i].SetActive(false);
		}
		StartTutorialGameBtnObj.SetActive(false);

		MissionGuideParentObj.SetActive(false);
		ItemBtnGuideParentObj.SetActive(false);
		TouchGuideImgObj.SetActive(false);
		RewardImgObj.SetActive(false);
			
		// World positions for the touch guide: index 0 is used at counter 20, index 1 at counter
		// 23, and indices 2 and 3 for the two combo taps at counter 27.
		arrCardPosForTouchGuide = new Vector3[4];
		arrCardPosForTouchGuide[0] = new Vector3(0.0f, 4.0f, -2.0f);
		arrCardPosForTouchGuide[1] = new Vector3(10.1f, 5.2f, -25.0f);
		arrCardPosForTouchGuide[2] = new Vector3(5.0f, 3.5f, 4.0f);
		arrCardPosForTouchGuide[3] = new Vector3(-5.0f, 3.5f, 4.0f);

		// The touch-guide coroutines index 0 and 1, so this folder must yield at least two
		// sprites.
		arrTouchGuideSprite = Resources.LoadAll<Sprite> ("Tutorial/TouchIcon");
	}
	#endregion

	#region Public Function
	/// <summary>
	/// 튜토리얼 시작.
	/// </summary>
	public void StartTutorial() {
		// Shows page 0 and leaves the counter at 1, ready for the first next-button click.
		ShowTutorial ();
		nTutorialStep++;
	}

	/// <summary>
	/// 다음 튜토리얼 버튼 이벤트 함수.
	/// </summary>
	public void OnClickNextTutorialButton() {
		SoundMgr.PlayButtonSound ();

		// The skip button only sets this flag and shows the current page. The following click on
		// this button hides the canvas and calls GameMgr.SkipTutorial.
		if(bSkip) {
			gameObject.SetActive(false);
			GameMgr.SkipTutorial();
		}

		// These counters follow the exercise pages 19, 22, 26 and 30. Instead of advancing, the
		// guide is hidden and the board accepts touches. The counter stays put until
		// StartTripeaksGameTutorial shows the next page.
		if(nTutorialStep == 20 || nTutorialStep == 23 ||
		   nTutorialStep == 27 || nTutorialStep == 31) {
			BGPanelObj.SetActive(false);
			TutorialGuideParentObj.SetActive(false);
			TripeaksGameMgr.SetDoNotTouchFlag(false);

			if(nTutorialStep == 20) {
				// Only the first exercise resets the game start time in TimeCheckMgr.
				TimeCheckMgr.ResetStartTripeaksGameDateTime();
			}
			
			if(nTutorialStep == 20 ||
			   nTutorialStep == 23) {
				// The card and deck exercises point at a single card, and the combo exercise taps
				// two cards in turn. Counter 31, the final exercise, shows no touch guide.
				StartCoroutine("TouchGuideAnimation");
			} else if(nTutorialStep == 27) {
				StartCoroutine("ComboTouchGuideAnimation");
			}
			return;
		}

		// Counter 38 follows the last page (37). GameMgr.FinishTutorial runs; ShowTutorial then
		// matches no case, so the text stays as it is while the counter moves to 39.
		if(nTutorialStep == 38) {
			GameMgr.FinishTutorial ();
		}

		ShowTutorial ();
		nTutorialStep++;
	}

	/// <summary>
	/// 모험 시작 버튼 이벤트 함수.
	/// </summary>
	public void OnClickStartTutorialButton() {
		SoundMgr.PlayButtonSound ();
		
		// If this is pressed after page 1, the counter is 2. The first increment makes it 3, so
		// the early-exit page 2 is passed over; page 3 is shown and the counter is left at 4.
		nTutorialStep++;
		ShowTutorial ();
		nTutorialStep++;
	}

	/// <summary>
	/// 튜토리얼 스킵 버튼 이벤트 함수.
	/// </summary>
	public void OnClickSkipTutorialButton() {
		SoundMgr.PlayButtonSound ();

		// Shows the current page without advancing. If pressed after page 1, the counter is 2, so
		// the early-exit page appears and the next click sees bSkip.
		bSkip = true;
		ShowTutorial ();
	}

	/// <summary>
	/// 트라이픽스 게임 튜토리얼 시작 버튼 이벤트 함수.
	/// </summary>
	public void OnClickStartTutorialGameButton() {
		SoundMgr.PlayButtonSound ();
		// Stopping by name works because the pulse was started by name. The scale is reset because
		// stopping mid-pulse can leave the button slightly enlarged.
		StopCoroutine ("StartTutorialGameButtonAnimation");
		StartTutorialGameBtnObj.SetActive(false);
		StartTutorialGameBtnObj.transform.localScale = Vector3.one;

		GameMgr.ShowCanvas (CanvasMode.Game);
		GameMgr.StartTutorialTripeaksGame ();
	}

	/// <summary>
	/// 트라이픽스 게임 튜토리얼 시작 함수.
	/// </summary>
	public void StartTripeaksGameTutorial(bool bBoardCompleation = false) {
		// At this point the counter still holds the value that started the touch guide, so the
		// matching coroutine is stopped and the hand image hidden.
		if(nTutorialStep == 20 ||
		   nTutorialStep == 23) {
			StopCoroutine("TouchGuideAnimation");
		} else if(nTutorialStep == 27) {
			StopCoroutine("ComboTouchGuideAnimation");
		}
		TouchGuideImgObj.SetActive(false);

		// Kept for page 31, which picks its first line by whether the board was cleared; the flag
		// is false when the argument is omitted.
		bBoardCompleationFlag = bBoardCompleation;
		BGPanelObj.SetActive(false);
		TutorialGuideParentObj.SetActive(false);

		// The guide reappears only after this coroutine's delay.
		StartCoroutine ("StartTriPeaksGameTutorialAnimation");
	}

	#endregion

	#region Private Function
	/// <summary>
	/// 튜토리얼 보여주는 함수.
	/// </summary>
	private void ShowTutorial() {
		// Each case sets the guide text and toggles the widgets for one page; a counter with no
		// case changes nothing.
		switch(nTutorialStep) {
		case 0: {
			/// Title.
			GuideText.text = "안녕! 나는 평범한 킹 저스트 피기야.\n지금부터 나와 함께 튜토리얼을 진행할꺼야.\n그 전에!!!";
	
			// Index 0 is the next button. Indices 1 and 2 appear together only on the question
			// page.
			arrTutorialGuideBtnObj[0].SetActive (true);
			arrTutorialGuideBtnObj[1].SetActive (false);
			arrTutorialGuideBtnObj[2].SetActive (false);
			break;
		}
		case 1: {
			/// 진행 여부 물어보기.
			GuideText.text = "\n트라이픽스 게임은 처음해보는 거야?\n";
			
			arrTutorialGuideBtnObj[0].SetActive (false);
			arrTutorialGuideBtnObj[1].SetActive (true);
			arrTutorialGuideBtnObj[2].SetActive (true);
			break;
		}
		case 2: {
			/// 튜토리얼 종료.
			GuideText.text = "좋아! 멋진 자신감이군...\n그렇다면 튜토리얼은 여기까지만 할께.\n\"피기 프렌즈 트라이픽스\" 재미있게 즐겨보라구~";
			
			// Relabels the next button for the early-exit page; pages 36 and 37 relabel it again.
			arrTutorialGuideBtnObj[0].GetComponentInChildren<Text>().text = "튜토리얼 종료 ▶";
			arrTutorialGuideBtnObj[0].SetActive (true);
			arrTutorialGuideBtnObj[1].SetActive (false);
			arrTutorialGuideBtnObj[2].SetActive (false);
			break;
		}
		case 3: {
			/// Tutorial.
			GuideText.text = "그렇군. 귀찮게 됐군... 농담이고!\n내가 차근차근 알려줄테니 잘 따라와봐.\n튜토리얼이 끝나면 멋진 보상도 있으니 기대해!";
			
			arrTutorialGuideBtnObj[0].SetActive (true);
			arrTutorialGuideBtnObj[1].SetActive (false);
			arrTutorialGuideBtnObj[2].SetActive (false);
			break;
		}
		case 4: {
			/// Show Home.
			GuideText.text = "\n우선 가장 기본적인 홈 화면부터 살펴볼까?\n";
			break;
		}
		case 5: {
			/// Intro Ticket HUD.
			GuideText.text = "여기는 너의 입장권을 보여주는 곳이야.\n입장권은 모험할 때마다 세 장씩 소모해.\n2분에 한 장씩 스물 장까지는 무료로 채워지지.";

			arrHUDGuideObj[0].SetActive(true);
			// Started by name, with its index as the argument, so the next page's
			// StopCoroutine("HUDGuideAnimation") can end it.
			StartCoroutine("HUDGuideAnimation", 0);
			break;
		}
		case 6: {
			/// Inro Coin HUD.
			GuideText.text = "여기는 너의 코인을 보여주는 곳이야.\n코인은 기본적으로 모험을 통해 얻을 수 있어.\n모험에 유용한 아이템들을 사는데 필요할거야.";

			StopCoroutine("HUDGuideAnimation");
			// Stopping mid-pulse leaves the scale up to 0.005 above its start, so it is set back
			// to one before the highlight is hidden.
			arrHUDGuideObj[0].transform.localScale = Vector3.one;
			arrHUDGuideObj[0].SetActive(false);
			arrHUDGuideObj[1].SetActive(true);
			StartCoroutine("HUDGuideAnimation", 1);
			break;
		}
		case 7: {
			/// Add Info.
			GuideText.text = "입장권과 코인은 하루에 다섯 번씩\n광고 시청을 통해 무료로 얻을 수 있어.\n급할 때는 쓸만하니 알아두도록 해.";

			StopCoroutine("HUDGuideAnimation");
			arrHUDGuideObj[1].transform.localScale = Vector3.one;
			arrHUDGuideObj[1].SetActive(false);
			break;
		}
		case 8: {
			/// Sortie Information.
			GuideText.text = "자~ 이젠 모험하는 방법을 알아볼까?\n아래 \"모험하기\"버튼이 보이지?\n터치해봐!!!";

			// The next button is hidden, so the only way forward is the start-game button. Page 9
			// then follows through StartTripeaksGameTutorial.
			arrTutorialGuideBtnObj[0].SetActive(false);
			StartTutorialGameBtnObj.SetActive (true);
			StartCoroutine("StartTutorialGameButtonAnimation");
			break;
		}
		case 9: {
			/// Show InGame.
			GuideText.text = "이제 모험이 시작되었어!\n여긴 튜토리얼 스테이지야.\n우선은 게임 화면에 대해 알아볼까?";

			// Brings back the next button that page 8 hid.
			arrTutorialGuideBtnObj[0].SetActive(true);
			break;
		}
		case 10: {
			/// IntroRemainTime.
			GuideText.text = "\n여기는 게임 진행 시간을 보여주는 곳이고.\n";
			
			arrHUDGuideObj[2].SetActive(true);
			StartCoroutine("HUDGuideAnimation", 2);
			break;
		}
		case 11: {
			/// IntroCombo.
			GuideText.text = "\n여기는 최다 콤보 수를 보여주는 곳이야.\n";
			
			StopCoroutine("HUDGuideAnimation");
			arrHUDGuideObj[2].transform.localScale = Vector3.one;
			arrHUDGuideObj[2].SetActive(false);
			arrHUDGuideObj[3].SetActive(true);
			StartCoroutine("HUDGuideAnimation", 3);
			break;
		}
		case 12: {
			/// IntroScore.
			GuideText.text = "\n마지막으로 여기는 게임 점수를 보여주는 곳이지.\n";

			StopCoroutine("HUDGuideAnimation");
			arrHUDGuideObj[3].transform.localScale = Vector3.one;
			arrHUDGuideObj[3].SetActive(false);
			arrHUDGuideObj[4].SetActive(true);
			StartCoroutine("HUDGuideAnimation", 4);
			break;
		}
		case 13: {
			/// IntroGameRule.
			GuideText.text = "\n이제 게임 방법에 대해 알아볼까?\n";

			StopCoroutine("HUDGuideAnimation");
			arrHUDGuideObj[4].transform.localScale = Vector3.one;
			arrHUDGuideObj[4].SetActive(false);
			break;
		}
		case 14: {
			/// IntroGameField.
			GuideText.text = "트라이픽스의 카드 종류는 크게 두가지야.\n하나는 화면 가운데의 보드 카드들이고\n다른 하나는 아래쪽의 덱 카드들이지.";
			break;
		}
		case 15: {
			/// IntroGameRule.
			GuideText.text = "트라이픽스 게임의 목적은 간단해.\n덱 카드를 다 쓰기 전에\n보드 위의 카드들을 모두 없애는 것이야.";
			break;
		}
		case 16: {
			/// ExplainDestroyMode2.
			GuideText.text = "보드 카드는 앞면일 때만 없앨 수 있고,\n겹쳐진 카드가 없으면 자동으로 앞면으로 뒤집혀.\n겹쳐진 카드들을 먼저 없애는 것이 좋겠지?";
			break;
		}
		case 17: {
			/// ExplainDestroyMode1.
			GuideText.text = "덱 카드 중 오른쪽에 앞면으로 있는 카드 보이지?\n이 카드의 숫자를 기준으로\n±1숫자를 가진 보드 카드만 없앨 수 있어.";
			break;
		}
		case 18: {
			/// ExplainDestroyMode3.
			GuideText.text = "없앤 보드 카드는 덱 카드 오른쪽의\n기준 카드로 옮겨져 새로운 기준이 되지.\n어렵지 않지? 아닌가...";
			break;
		}
		case 19: {
			/// Exercise_DestroyMode.
			GuideText.text = "그럼 글로만 볼 것이 아니라 한 번 해볼까?\n지금 기준 카드에 '9'카드가 있으니\n보드 카드 중 '8'이나 '10'을 찾아서 터치해봐.";
			break;
		}
		case 20: {
			/// End_DestroyMode1.
			GuideText.text = "잘 했어!!!\n생각보단 쉽지? 아닌가...\n아무튼 다음 단계로 가 보자구~";
			break;
		}
		case 21: {
			/// ExplainMissingBoard.
			GuideText.text = "보드 위에 더이상 없앨 수 있는 카드가 없을 땐\n당황하지 말고 침착하게,\n아래쪽 덱 카드 중 마지막 카드를 터치해봐.";
			break;
		}
		case 22: {
			/// Exercise_MissingBoard.
			GuideText.text = "마지막 덱 카드가 뒤집어 지면서\n새로운 기준 카드가 될 거야.\n이것도 한 번 해볼까?";
			break;
		}
		case 23: {
			/// End_MissingBoard.
			GuideText.text = "좋아! 이제 슬슬 감이 잡히지 않아?\n이런 식으로 덱 카드를 다 쓰기 전에\n모든 보드 카드를 없애면 되는 거야.";
			break;
		}
		case 24: {
			/// ExplainCombo.
			GuideText.text = "이번엔 콤보 시스템에 대해 알아보자.\n콤보는 보드 카드를 연속으로 빠르게 없애면 돼.\n콤보 성공에는 시간 제한이 있으니 알아두라구.";
			break;
		}
		case 25: {
			/// Exercise_Combo.
			GuideText.text = "마침 방금 뒤집은 기준 카드와\n보드 카드 두 장이 콤보로 없앨 수 있어.\n이번에도 한 번 해봐야겠지?";
			break;
		}
		case 26: {
			/// Interlude.
			GuideText.text = "참, 카드 숫자 중 A(1)와 K(13)는\n±1관계로 기준 카드와 보드 카드로 있으면\n보드 카드를 없앨 수 있어. 참고하라구~";
			break;
		}
		case 27: {
			/// Check_Combo
			GuideText.text = "잘 하는데~ 멋진 콤보였어.\n콤보는 점수와 코인을 추가로 얻을 수 있어.\n고득점의 지름길은 콤보라는 것!!! 기억하라구.";
			break;
		}
		case 28: {
			/// Check_Mission
			GuideText.text = "그리고 방금의 콤보로 미션을 완성했어.\n미션은 화면 왼쪽에 있으니 항상 확인해.\n미션을 완성해야 스테이지가 클리어되니까~";

			// Started from an IEnumerator rather than by name, so StopCoroutine with a string
			// cannot end it. Page 29 uses StopAllCoroutines and then hides the object, because the
			// flicker may have left it either shown or hidden.
			StartCoroutine(FlickeringAnimation(MissionGuideParentObj));
			break;
		}
		case 29: {
			/// MissionIntro
			GuideText.text = "각 맵의 다섯 번째와 열 번째 스테이지는\n미션의 난이도가 높아서 어려울꺼야....\n하지만, 그 만한 보상이 있으니 힘내라구!";

			StopAllCoroutines();
			MissionGuideParentObj.SetActive(false);
			break;
		}
		case 30: {
			/// IntroExercise
			GuideText.text = "자~ 이제 게임을 마무리 지어 볼까?\n게임을 완성하면 보상이 기다리고 있어!\n집중해서 해보라구!";
			break;
		}
		case 31: {
			/// End Exercise
			if(bBoardCompleationFlag) {
				GuideText.text = "멋지게 게임을 마무리 했군!!!\n";
			} else {
				GuideText.text = "실패했지만, 힘내라구!!!\n";
			}

			GuideText.text += "어때? 할만한가?\n기본적인 게임 규칙은 다 알려줬어~\n";
			break;
		}
		case 32: {
			/// PowerupIntro
			GuideText.text = "이제 마지막으로 알려 줄 것은 아이템이야.\n스테이지를 클리어하기 어려울 땐, 화면 오른쪽의\n아이템 버튼들을 터치하면 돼.";

			// Uses the same unnamed flicker as page 28; it is ended by StopAllCoroutines on page
			// 33.
			StartCoroutine(FlickeringAnimation(ItemBtnGuideParentObj));
			break;
		}
		case 33: {
			/// DefaultPowerupIntro
			GuideText.text = "가운데 위치한 되돌리기 아이템은\n기본으로 사용할 수 있어.\n단, 구매한 수 만큼만 쓸 수 있다는거~";

			// Ends the parent flicker before the per-button flicker starts. That coroutine
			// re-activates the parent first, in case the flicker left it hidden.
			StopAllCoroutines();
			StartCoroutine(FlickeringItemButtonAnimation(0));
			break;
		}
		case 34: {
			/// BuyPowerupIntro
			GuideText.text = "되돌리기를 제외한 나머지 아이템들은\n해당 피기들과 친구가 되어야 쓸 수 있어.\n그리고 스테이지마다 한 번씩 사용 가능해.";

			StopAllCoroutines();
			StartCoroutine(FlickeringItemButtonAnimation(1));
			break;
		}
		case 35: {
			/// FriendPiggy
			GuideText.text = "피기들과 친구가 되는 방법은\n\"피기 뽑기권\"을 구매한 뒤,\n'피기 도감'메뉴에서 뽑기로 친구가 될 수 있어.";

			StopAllCoroutines();
			// The item-button flicker has just been stopped in an unknown state, so the whole
			// group is hidden.
			ItemBtnGuideParentObj.SetActive(false);
			break;
		}
		case 36: {
			/// RewardIntro
			GuideText.text = "그럼 약속한 보상을 줘야 할 시간이군!\n보상은 방금 설명한 \"피기 뽑기권\"이야.\n행운을 빌어~";
			
			arrTutorialGuideBtnObj[0].GetComponentInChildren<Text>().text = "보상 받기 ▶";
			RewardImgObj.SetActive(true);
			StartCoroutine("RewardAnimation");
			break;
		}
		case 37: {
			/// EndHome
			GuideText.text = "긴 시간 동안 수고했어.\n언젠간 다시 만나게 될거야 친구!\n이제 즐겁게 게임을 즐겨보라구~";

			arrTutorialGuideBtnObj[0].GetComponentInChildren<Text>().text = "튜토리얼 종료 ▶";
			// Ends the reward swing. The image keeps whatever tilt it had, but it is hidden on the
			// next line.
			StopAllCoroutines();
			RewardImgObj.SetActive(false);
			break;
		}
		}
	}

	#endregion

	#region Couroutine Function
	/// <summary>
	/// HUD 가이드 애니메이션 코루틴 함수.
	/// </summary>
	/// <returns>The guide animation.</returns>
	private IEnumerator HUDGuideAnimation(int nHUDGuideIdx) {
		// Each 0.05-second tick changes the scale by 0.001 on every axis, and the direction flips
		// every five ticks. The highlight therefore swings between its start scale and 0.005 above
		// it, about once every half second.
		bool bUpScale = true;
		int nIterCnt = 0;

		Transform TgtHUDGuideTrans = arrHUDGuideObj [nHUDGuideIdx].transform;

		while(true) {
			Vector3 vctScale = TgtHUDGuideTrans.localScale;
			if (bUpScale) {
				vctScale.x += 0.001f;
				vctScale.y += 0.001f;
				vctScale.z += 0.001f;
			} else {
				vctScale.x -= 0.001f;
				vctScale.y -= 0.001f;
				vctScale.z -= 0.001f; 
			}
			TgtHUDGuideTrans.localScale = vctScale;

			++nIterCnt;
			if(nIterCnt == 5) {
				nIterCnt = 0;
				bUpScale = !bUpScale;
			}
			
			// Checked after each change; otherwise the loop runs until the coroutine is stopped.
			if(bBreakFlag) {
				break;
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		yield return null;
	}

	/// <summary>
	/// 튜토리얼 게임 시작 버튼 애니메이션 코루틴 함수.
	/// </summary>
	/// <returns>The pointer animation.</returns>
	private IEnumerator StartTutorialGameButtonAnimation() {
		// Same pulse as the HUD guides but five times larger, reaching 0.025 above the start
		// scale.
		bool bUpScale = true;
		int nIterCnt = 0;
		
		Transform StartTutorialGameBtnTrans = StartTutorialGameBtnObj.transform;
		
		while(true) {
			Vector3 vctScale = StartTutorialGameBtnTrans.localScale;
			if (bUpScale) {
				vctScale.x += 0.005f;
				vctScale.y += 0.005f;
				vctScale.z += 0.005f;
			} else {
				vctScale.x -= 0.005f;
				vctScale.y -= 0.005f;
				vctScale.z -= 0.005f; 
			}
			StartTutorialGameBtnTrans.localScale = vctScale;
			
			++nIterCnt;
			if(nIterCnt == 5) {
				nIterCnt = 0;
				bUpScale = !bUpScale;
			}

			if(bBreakFlag) {
				break;
			}
			yield return new WaitForSeconds(0.05f);
		}
		
		yield return null;
	}

	/// <summary>
	/// 트라이픽스 게임 시작 튜토리얼 코루틴 함수.
	/// </summary>
	/// <returns>The tri peaks game tutorial animation.</returns>
	private IEnumerator StartTriPeaksGameTutorialAnimation() {
		// Waits before the guide covers the board again, then shows the page for the current
		// counter and advances it.
		yield return new WaitForSeconds (1.2f);

		BGPanelObj.SetActive (true);
		TutorialGuideParentObj.SetActive (true);

		ShowTutorial ();
		nTutorialStep++;

		yield return null;
	}

	/// <summary>
	/// 터치 가이드 애니메이션.
	/// </summary>
	/// <returns>The guide animation.</returns>
	private IEnumerator TouchGuideAnimation() {
		// Counter 20 points at card 0 and counter 23 at card 1; any other counter leaves the
		// position at the world origin.
		Vector3 vctTouchGuidePos = Vector3.zero;
		if(nTutorialStep == 20) {
			vctTouchGuidePos = arrCardPosForTouchGuide [0];
		} else if(nTutorialStep == 23) {
			vctTouchGuidePos = arrCardPosForTouchGuide [1];
		}
		// Shifted 4 units along z before projection; the combo positions get the same shift.
		vctTouchGuidePos.z -= 4f;
		
		// Viewport coordinates run from 0 to 1, measured from the bottom-left. Scaling by the
		// canvas size and subtracting the half-size offset gives a centre-based position: viewport
		// (0.5, 0.5) on a 1280x720 canvas gives (640, 360) - (640, 360) = (0, 0).
		Vector2 vctViewPortPos = (Vector2)Camera.main.WorldToViewportPoint(vctTouchGuidePos);
		Vector2 vctWorldObjToScreenPos = new Vector2 (vctViewPortPos.x * CanvasRectTrans.sizeDelta.x,
		                                              vctViewPortPos.y * CanvasRectTrans.sizeDelta.y);

		TouchGuideImgObj.transform.localPosition = vctWorldObjToScreenPos - vctUIOffset;
		TouchGuideImgObj.SetActive (true);

		Image TouchGuideImage = TouchGuideImgObj.GetComponent<Image> ();
		int nSpriteIdx = 0;
		while (true) {
			TouchGuideImage.sprite = arrTouchGuideSprite[nSpriteIdx];

			if(bBreakFlag) {
				break;
			}

			// Toggles between 0 and 1 (|0-1| = 1, |1-1| = 0), so the two sprites alternate every
			// half second.
			nSpriteIdx = Mathf.Abs(nSpriteIdx - 1);
			yield return new WaitForSeconds (0.5f);
		}

		yield return null;
	}

	/// <summary>
	/// 콤보를 위한 터치 가이드 애니메이션.
	/// </summary>
	/// <returns>The touch guide animation.</returns>
	private IEnumerator ComboTouchGuideAnimation() {
		// Both tap targets are projected once, before the loop, in the same way as in
		// TouchGuideAnimation.
		Vector3 vctTouchGuidePos = arrCardPosForTouchGuide [2];
		vctTouchGuidePos.z -= 4f;
		
		Vector2 vctViewPortPos = (Vector2)Camera.main.WorldToViewportPoint(vctTouchGuidePos);
		Vector2 vctWorldObjToScreenPos = new Vector2 (vctViewPortPos.x * CanvasRectTrans.sizeDelta.x,
		                                              vctViewPortPos.y * CanvasRectTrans.sizeDelta.y);

		Vector2 vctFirstTouchGuidePos = vctWorldObjToScreenPos - vctUIOffset;

		vctTouchGuidePos = arrCardPosForTouchGuide [3];
		vctTouchGuidePos.z -= 4f;
		vctViewPortPos = (Vector2)Camera.main.WorldToViewportPoint(vctTouchGuidePos);
		vctWorldObjToScreenPos = new Vector2 (vctViewPortPos.x * CanvasRectTrans.sizeDelta.x,
		                                      vctViewPortPos.y * CanvasRectTrans.sizeDelta.y);

		Vector2 vctSecondTouchGuidePos = vctWorldObjToScreenPos - vctUIOffset;
		
		TouchGuideImgObj.transform.localPosition = vctFirstTouchGuidePos;
		TouchGuideImgObj.SetActive (true);
		
		Image TouchGuideImage = TouchGuideImgObj.GetComponent<Image> ();
		// One cycle taps the first card, then the second, then pauses: 0.2+0.3+0.3 + 0.2+0.3 + 0.7
		// = 2.0 seconds.
		while (true) {
			TouchGuideImgObj.transform.localPosition = vctFirstTouchGuidePos;

			TouchGuideImage.sprite = arrTouchGuideSprite[0];
			yield return new WaitForSeconds (0.2f);
			TouchGuideImage.sprite = arrTouchGuideSprite[1];
			yield return new WaitForSeconds (0.3f);
			TouchGuideImage.sprite = arrTouchGuideSprite[0];
			yield return new WaitForSeconds (0.3f);

			TouchGuideImgObj.transform.localPosition = vctSecondTouchGuidePos;
			TouchGuideImage.sprite = arrTouchGuideSprite[0];
			yield return new WaitForSeconds (0.2f);
			TouchGuideImage.sprite = arrTouchGuideSprite[1];
			yield return new WaitForSeconds (0.3f);
			TouchGuideImage.sprite = arrTouchGuideSprite[0];

			if(bBreakFlag) {
				break;
			}
			yield return new WaitForSeconds (0.7f);
		}
		
		yield return null;
	}

	/// <summary>
	/// 점멸 효과 코루틴 함수.
	/// </summary>
	/// <returns>The flickering animation.</returns>
	private IEnumerator FlickeringAnimation(GameObject TgtObj) {
		while(true) {
			// Toggles the whole object every half second, so it is hidden half the time. Once
			// stopped, its state depends on when it stopped.
			TgtObj.SetActive(!TgtObj.activeSelf);
			
			if(bBreakFlag) {
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
		
		yield return null;
	}
	
	/// <summary>
	/// 점멸 효과 코루틴 함수.
	/// </summary>
	/// <returns>The flickering animation.</returns>
	private IEnumerator FlickeringItemButtonAnimation(int nMode) {
		// The parent is re-enabled and every child hidden first, so only the chosen buttons blink.
		ItemBtnGuideParentObj.SetActive (true);
		for(int i = 0; i < arrItemBtnGuideObj.Length; i++) {
			arrItemBtnGuideObj[i].SetActive(false);
		}

		// Mode 0 blinks only index 3. Any other mode blinks indices 0–2 and 4–6, so the array
		// needs at least seven entries.
		if(nMode == 0) {
			arrItemBtnGuideObj [3].SetActive (true);
		} else {
			arrItemBtnGuideObj [0].SetActive (true);
			arrItemBtnGuideObj [1].SetActive (true);
			arrItemBtnGuideObj [2].SetActive (true);

			arrItemBtnGuideObj [4].SetActive (true);
			arrItemBtnGuideObj [5].SetActive (true);
			arrItemBtnGuideObj [6].SetActive (true);
		}

		// Keeps the chosen buttons visible for half a second before the first toggle.
		yield return new WaitForSeconds (0.5f);

		while(true) {
			if(nMode == 0) {
				arrItemBtnGuideObj[3].SetActive(!arrItemBtnGuideObj[3].activeSelf);
			} else {
				arrItemBtnGuideObj[0].SetActive(!arrItemBtnGuideObj[0].activeSelf);
				arrItemBtnGuideObj[1].SetActive(!arrItemBtnGuideObj[1].activeSelf);
				arrItemBtnGuideObj[2].SetActive(!arrItemBtnGuideObj[2].activeSelf);
				
				arrItemBtnGuideObj[4].SetActive(!arrItemBtnGuideObj[4].activeSelf);
				arrItemBtnGuideObj[5].SetActive(!arrItemBtnGuideObj[5].activeSelf);
				arrItemBtnGuideObj[6].SetActive(!arrItemBtnGuideObj[6].activeSelf);
			}
			
			if(bBreakFlag) {
				break;
			}
			yield return new WaitForSeconds(0.5f);
		}
		
		yield return null;
	}
	#endregion

	/// <summary>
	/// 보상 애니메이션 코루틴 함수.
	/// </summary>
	/// <returns>The animation.</returns>
	private IEnumerator RewardAnimation() {
		// The first -5 degree turn centres the swing. Each later ±10 degree turn then moves the
		// image between -5 and +5 around its starting angle (0 → -5 → 5 → -5 …).
		RewardImgObj.transform.Rotate (Vector3.forward, -5.0f);
		yield return new WaitForSeconds (0.5f);

		float fRotationAngle = 10f;
		while(true) {
			RewardImgObj.transform.Rotate (Vector3.forward, fRotationAngle);
				
			if(bBreakFlag) {
				break;
			}

			// Reversing the sign each tick swings the image back across its starting angle.
			fRotationAngle *= -1f;
			yield return new WaitForSeconds (0.5f);
		}

		yield return null;
	}
}
