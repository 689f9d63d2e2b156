/*
 * Wraps the ads SDK so the game can pause for an ad and reward the player only on completion.
 * Start initializes the SDK and builds one shared ShowOptions with the result callback. showAd
 * keeps a single pending action and sets GameManager.isHold while the ad plays. The callback
 * clears the hold on any result, and runs and clears the action only when the ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;

public class UnityAdManager : Singleton<UnityAdManager> {

	ShowOptions options;
	Action m_pAction;

	void Start () {
		m_pAction = null;

		options = new ShowOptions();
		options.resultCallback = OnAdshowResultCallBack;

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
	}
	public bool showAd(Action pAction) {
		if (Advertisement.IsReady() == true) {
			m_pAction = pAction;
			GameManager.isHold = true;
			Advertisement.Show(null, options);

			return true;
		}
		return false;
	}
	void OnAdshowResultCallBack(ShowResult result) {
		GameManager.isHold = false;

		if(result == ShowResult.Finished){
			// 광고 끝까지 시청, 보상 지급 등
			DataManager.cur.achievementAdCnt++;
			if (m_pAction != null) {
				m_pAction ();
				m_pAction = null;
			}
		}
	}
}
