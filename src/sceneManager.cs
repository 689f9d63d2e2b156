/*
 * Switches between the menu and game panels, and shows timed notices and OK or Yes/No message
 * popups. A message popup keeps one pending action that runs on Yes. gotoMenu also counts returns
 * to the menu in PlayerPrefs and asks for a review at set counts until the player agrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class sceneManager : SceneSingleton<sceneManager> {

	GameDef.PopupMsgType m_type;
	public GameObject popupMsg;
	public GameObject popupMsgButtonOk;
	public GameObject popupMsgButtonYes;
	public GameObject popupMsgButtonNo;
	public Text textMsg;

	public GameObject popupNotice;
	public Text textNotice;

	public GameObject panelMenu;
	public GameObject panelGame;

	System.Action pActionMsg;

	/// <summary>
	/// Notices default to a 0.7 second wait and may run an action afterwards.
	/// </summary>
	public void showPopupNotice(string str, System.Action pAction = null, float waitTime = 0.7f){
		textNotice.text = str;
		showPopupMsg (popupNotice, pAction, waitTime);
	}

	void Start () {
		initMenu ();
		pActionMsg = null;
	}

	public void initMenu() {
		panelMenu.SetActive (true);
		panelGame.SetActive (false);
		SceneSingleton<sceneMenu>.instance.refresh ();
	}
	public void gotoMenu() {
		initMenu ();
		Singleton<UnitManager>.instance.removeAll ();
		SoundManager.playBgm ("bgmMain");

		// ReviewFlag가 0이면 리뷰 관련 문구를 노출
		int reviewFlag = PlayerPrefs.GetInt ("reviewFlag", 0);
		// The count is checked before it is incremented, so the request appears on the 101st and
		// 201st returns. Counting stops once reviewFlag is set.
		if (reviewFlag == 0) {
			int reviewCnt = PlayerPrefs.GetInt ("reviewCnt", 0);
			int reviewCntTemp = PlayerPrefs.GetInt ("reviewCnt", 0);	// 저장 카운트 조회
			if (reviewCnt == 100 || reviewCnt == 200) {
				// 별점 리뷰 요청
				showReviewPopup ();
			}
			reviewCnt++;
			PlayerPrefs.SetInt ("reviewCnt", reviewCnt);
		}
	}
	public void showReviewPopup() {
		string str = I18NManager.Get ("REVIEW");
		// Yes stores reviewFlag, so the request is never repeated, then opens the app's store
		// page.
		showPopupMsg (GameDef.PopupMsgType.PopupMsgType_YesNo, str, () => {
			PlayerPrefs.SetInt("reviewFlag", 1);
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.IceMagicianClicker");	// 전설의 아이스 마법사 키우기
		});
	}

	public void gotoGame() {
		// Stage values are prepared before the panel switch so the game HUD refresh reads fresh
		// mana and EXP data.
		SceneSingleton<sceneGame>.instance.setStageSetting();
		panelMenu.SetActive (false);
		panelGame.SetActive (true);
		SceneSingleton<sceneGame>.instance.refresh ();
	}

	// 타입은 PopupMsgType_Ok, PopupMsgType_YesNo
	public void showPopupMsg(GameDef.PopupMsgType type, string str, System.Action actionOK = null) {
		m_type = type;

		// Ok and Ver show a single OK button; any other type shows Yes and No.
		if (type == GameDef.PopupMsgType.PopupMsgType_Ok || type == GameDef.PopupMsgType.PopupMsgType_Ver) {
			popupMsgButtonOk.SetActive (true);
			popupMsgButtonYes.SetActive (false);
			popupMsgButtonNo.SetActive (false);
		} else {
			popupMsgButtonOk.SetActive (false);
			popupMsgButtonYes.SetActive (true);
			popupMsgButtonNo.SetActive (true);
		}

		// Only one pending action exists; each call replaces the previous one.
		pActionMsg = actionOK;
		textMsg.text = str;

		showPopup (popupMsg);
	}
	public void onClickPopupMsgYes() {
		// A Ver popup is not closed by Yes, so it stays on screen after its action runs.
		if (m_type != GameDef.PopupMsgType.PopupMsgType_Ver) {
			closePopup (popupMsg);
		}
		if (pActionMsg != null) {
			pActionMsg ();
		}
	}
	public void onClickPopupMsgNo() {
		// No closes without running the action, which stays stored until the next showPopupMsg
		// replaces it.
		closePopup (popupMsg);
	}	
}
