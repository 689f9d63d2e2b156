/*
 * Keeps the screen awake, converts time spent out of focus into elapsed seconds for the
 * GameManager timers, and turns taps and held touches into tutorial steps and missile fire.
 * OnApplicationFocus records when focus is lost and regained. Update applies that gap once, then
 * clears both timestamps. Firing is gated by UI selection, pause, open popups and the UnitManager
 * fire cooldown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InputManager : MonoBehaviour
{
    private float startedTime;
    /// <summary>
    /// Both focus timestamps come from Time.realtimeSinceStartup; zero means no pending gap.
    /// </summary>
    private float pausedTime;
    private float resumedTime;

    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        startedTime = Time.realtimeSinceStartup;
    }

    void Update()
    {
        // For example, losing focus at 100.0 and regaining it at 160.5 gives 60.5 seconds, which
        // goes to every timer. The check on pausedTime skips the case where no focus loss has been
        // recorded.
        float dif = resumedTime - pausedTime;
        if (dif > 0f && pausedTime > 0f)
        {
            GameManager.setTimePassBoss(dif);
            GameManager.setTimePassHero(dif);
            GameManager.setTimePassArena(dif);
            GameManager.setTimePassMagicBook(dif);
            // Only the ad-limit timer reports a change, and only that change refreshes the ad
            // button.
            if(GameManager.setTimePassAdLimit(dif))
            {
                SceneSingleton<sceneMenu>.instance.refreshAdButton();
            }

            // Clearing both timestamps ensures the same gap is applied only once.
            resumedTime = 0f;
            pausedTime = 0f;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Every press advances an unfinished tutorial and closes any tip message before it is
            // treated as fire input.
            if(!SceneSingleton<TutorialManager>.instance.m_bEnd)
            {
                SceneSingleton<TutorialManager>.instance.setNext();
            }
            SceneSingleton<TutorialManager>.instance.checkTipMsgClose();

            Singleton<UnitManager>.instance.m_bPushingScreen = true;
            setInputFire();
        }

        if (Input.GetMouseButtonUp(0))
        {
            DebugManager.Log("mouse up");
            Singleton<UnitManager>.instance.m_bPushingScreen = false;
        }

        // A held press keeps firing each frame. On the press frame setInputFire runs twice, and
        // the getIsFire and resetFireTerm pair decides whether the second call fires.
        if(Singleton<UnitManager>.instance.m_bPushingScreen)
        {
            setInputFire();
        }
    }

    private void setInputFire()
    {
        // A press on a selected UI element, a paused game, or an open popup fires nothing.
        if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject != null)
        {
            return;
        }
        if (GameManager.isPause)
        {
            return;
        }
        if(SceneSingleton<sceneGame>.instance.m_bShowPopup)
        {
            return;
        }

        if(Singleton<UnitManager>.instance.getIsFire())
        {
            Singleton<UnitManager>.instance.resetFireTerm();
            // The screen point is converted to world space and only x and y are passed on as the
            // missile target.
            Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Singleton<UnitManager>.instance.makeMissileBySkill(new Vector2(mousePos.x, mousePos.y));
        }
    }

	private void checkTestKey()
	{
		if (Input.GetKeyDown(KeyCode.I))
		{
			Debug.Log("init game");
			// Resets all game data but keeps the id and nickname, which are copied out before the
			// reset and written back afterwards.
			string id = DataManager.cur.id;
			string name = DataManager.cur.nickName;

			DataManager.initGameData();

			DataManager.cur.id = id;
			DataManager.cur.nickName = name;
			DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refresh();

			PlayerPrefs.SetInt("openHellMsg", 0);
		}
		if (Input.GetKeyDown(KeyCode.D))
		{
			DataManager.cur.heroState = 0;
			DataManager.saveData(true);
		}
		if (Input.GetKeyDown(KeyCode.M))
		{
			Debug.Log("get money");
			DataManager.cur.coin += 9999999999999999999999999999f;
			DataManager.cur.ruby += 100000000;
			DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refresh();
		}
		if (Input.GetKeyDown(KeyCode.N))
		{
			Debug.Log("get money");
			DataManager.cur.coin -= 10000000000;
			DataManager.cur.ruby -= 100000000;
            DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refresh();
		}
		if (Input.GetKeyDown(KeyCode.L))
		{
			Debug.Log("level up");
			DataManager.cur.lv += 1000;
			DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refresh();
		}
		if (Input.GetKeyDown(KeyCode.S))
		{
			Debug.Log("stage up");
			DataManager.cur.stageCur += 10000;
			DataManager.cur.stageMax += 10000;
			DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refresh();
		}
		if (Input.GetKeyDown(KeyCode.B))
		{
			Debug.Log("Boss point");
			DataManager.cur.winCntBoss += 5000;
			DataManager.cur.bossPoint += 5000;
			DataManager.saveData(true);
			SceneSingleton<sceneMenu>.instance.refreshPopupBoss();
		}
		if (Input.GetKeyDown(KeyCode.A))
		{
			Debug.Log("Arena point");
			DataManager.cur.winCntArena += 10000;
			DataManager.cur.arenaPoint += 10000;
			DataManager.saveData(true);
		}
		if (Input.GetKeyDown(KeyCode.G))
		{
			Debug.Log("Magic book point");
			DataManager.cur.magicBookPoint += 100;
			DataManager.saveData(true);
		}
		if (Input.GetKeyDown(KeyCode.W))
		{
			DataManager.cur.tryCntArena = 0;
			DataManager.cur.timeArena = 0;
			DataManager.saveData(true);
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			DataManager.cur.achievementPlayTime = 2876400.0f;
			DataManager.saveData(true);
		}
	}

    /// <summary>
    /// The timestamps are taken from real time since startup, so the measured gap is not affected
    /// by Time.timeScale.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (focus) resumedTime = Time.realtimeSinceStartup;
        else pausedTime = Time.realtimeSinceStartup;
    }
}
