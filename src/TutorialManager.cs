/*
 * Runs a numbered tutorial of steps 0 to 27 and keeps the current step and a cleared flag in
 * PlayerPrefs so it resumes where it stopped. Awake reads that state. Start begins the hero's
 * bobbing and, if the tutorial is not cleared, calls setCheck to show the overlay and the message
 * for the step. Each setNext call plays effects for the step being left, advances, and refreshes,
 * or closes the tutorial after step 27. The same overlay is reused for short character tips,
 * tracked by m_bTips.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialManager : SceneSingleton<TutorialManager>
{
    public enum TutorialType
    {
		Tutorial_TeacherMsg,
		Tutorial_HeroMsg,
		Tutorial_NoneMsg,
	}
	
	Vector3 posHero;
	Vector3 posTeacher;
	
	public GameObject objTutorial;
	public Text textMsg;
	public GameObject objDragon;
	public GameObject objDragonBack;
	public GameObject objTeacher;
	public GameObject objHero;
	public GameObject objCursorDungeon;
	public GameObject objCursorSkill;
	public GameObject objCursorArena;
	public GameObject objCursorBoss;
	public GameObject objCursorItem;
	public GameObject objCursorWeapon;
	public GameObject objCursorHero;
	public Image imgTeacher;
	public Image imgHero;
	public Image imgMsgBack;
	
	/// <summary>
	/// True once the tutorial has been cleared; setCheck then shows nothing.
	/// </summary>
	public bool m_bEnd;
	public bool m_bTips;
	public int m_step;

	void Awake()
	{
		m_bTips = false;
		init();
	}

    void Start()
    {
       // The positions are read in Start, before any tween moves the objects, so setWave bobs
       // around the resting spot.
       posHero = objHero.GetComponent<Transform>().position;
       posTeacher = objTeacher.GetComponent<Transform>().position;
		setWave(objHero, posHero);
		setCheck();
    }

	public void init()
	{
		if (PlayerPrefs.GetInt("tutorialClear", 0) == 0)
		{
			m_bEnd = false;
		}
		else
		{
			m_bEnd = true;
		}
		
		m_step = PlayerPrefs.GetInt("tutorialStep", 0);
	}
	
	public void setCheck()
	{
		if (!m_bEnd)
		{
			Text[] textList = objTutorial.GetComponentsInChildren<Text>();
			Image[] imageList = objTutorial.GetComponentsInChildren<Image>();
			foreach(var text in textList)
			{
				// Forces full alpha on every text and image under the overlay, so it starts opaque
				// whatever alpha was set before.
				text.color = new Color(text.color.r, text.color.g, text.color.b, 1f);
			}
			foreach(var image in imageList)
			{
				image.color = new Color(image.color.r, image.color.g, image.color.b, 1f);
			}
			
			Image imgDragon = objDragon.GetComponent<Image>();
			Image imgDragonBack = objDragonBack.GetComponent<Image>();
			imgDragon.color = new Color(imgDragon.color.r, imgDragon.color.g, imgDragon.color.b, 1f);
			// A step saved past 7 resumes as step 7 left them: the dragon gone, its backdrop faded out.
			imgDragonBack.color = new Color(imgDragonBack.color.r, imgDragonBack.color.g, imgDragonBack.color.b, m_step > 7 ? 0f : 1f);
			
			// The dragon shows only for steps up to 7, which matches setNext hiding it when
			// leaving step 7.
			objDragon.SetActive(m_step <= 7);
			objDragonBack.SetActive(true);
			
			Singleton<FadeManager>.instance.setDark();
			Singleton<FadeManager>.instance.setFadeOut(FadeManager.timeFade, delegate()
			{
				return;
			}, 
			delegate()
			{
				// Only a fresh start at step 0 plays the hit. The dragon rises 0.14 over 0.2s and
				// returns over 0.2s, and Join runs the 1.5s fade alongside the return, so it is
				// invisible at 1.7s.
				if (m_step == 0)
				{
					Vector3 posDrag = objDragon.GetComponent<Transform>().position;
					Singleton<UnitManager>.instance.makeEffect (GameDef.EffectType.EffectType_DamageTeacher, posDrag);
				
					Sequence waveTween = DOTween.Sequence();
					float fullHeight = 0.14f;
					float yMovingTime = 0.2f;
					waveTween.Append(objDragon.transform.DOMoveY(posDrag.y + fullHeight, yMovingTime));
					waveTween.Append(objDragon.transform.DOMoveY(posDrag.y, yMovingTime));
					waveTween.Join (objDragon.GetComponent<Image>().DOFade(0, 1.5f));
				}
				return;
			});
			
			objTutorial.SetActive(true);
			refresh();
		}
    }
	
	public void showMsg(TutorialType type, string str)
	{
		textMsg.text = str;
		
		if (type == TutorialType.Tutorial_TeacherMsg)
		{
			objTeacher.SetActive(true);
			objHero.SetActive(false);
		}
		else if (type == TutorialType.Tutorial_HeroMsg)
		{
			objTeacher.SetActive(false);
			objHero.SetActive(true);
		}
		else
		{
			objTeacher.SetActive(false);
			objHero.SetActive (false);
		}
	}
	
	public void setWave(GameObject obj, Vector3 pos)
	{
		float time = 1.7f;

		Sequence waveTween = DOTween.Sequence();
		float  fullHeight = 0.16f;
		
		// Each cycle sinks 0.16 below pos over 1.7s and comes back, a 3.4s period repeated
		// forever.
		waveTween.Append(obj.transform.DOMoveY(pos.y - fullHeight, time));
		waveTween.Append(obj.transform.DOMoveY(pos.y, time));
		waveTween.SetLoops(-1);
	}
	
	public void setNext()
	{
		// These effects belong to the step being left, so they run before the increment.
		if (m_step == 6)
		{
			Vector3 posHeroTut = objHero.GetComponent<Transform>().position;
			EffectBase hitEffect = Singleton<UnitManager>.instance.makeEffect (GameDef.EffectType.EffectType_Hero08Damage, posHeroTut);
			if (hitEffect != null) 
			{
				hitEffect.cachedTransform.localScale = new Vector3 (2.1f, 2.1f, 2.1f);
			}
		}
		else if (m_step == 7)
		{
			Image imgBack = objDragonBack.GetComponent<Image>();
			objDragon.SetActive(false);
			imgBack.DOFade(0, 3f);
		}
		
		m_step ++;
		
		// Leaving step 27 gives 28. The clear flag is saved and the overlay is hidden without a
		// refresh, so the saved tutorialStep stays 27.
		if (m_step > 27)
		{
			objDragonBack.SetActive(false);
			
			PlayerPrefs.SetInt("tutorialClear", 1);
			
			m_bEnd = true;
			hideAllCursor();
			objTutorial.SetActive(false);
		}
		else
		{
			refresh();
		}
	}
	
	void hideAllCursor()
	{
		objCursorDungeon.SetActive(false);
		objCursorSkill.SetActive(false);
		objCursorArena.SetActive(false);
		objCursorBoss.SetActive(false);
		objCursorItem.SetActive(false);
		objCursorWeapon.SetActive(false);
		objCursorHero.SetActive(false);
	}
	
	void refresh()
	{
		TutorialType type = TutorialType.Tutorial_TeacherMsg;
		
		// The steps listed here speak as the hero, steps 2, 3, 4 and 6 show no speaker, and every
		// other step uses the teacher.
		if (m_step == 0 || m_step == 1 || m_step == 5 || m_step == 7 || m_step == 8 || m_step == 10 || m_step == 13 || m_step == 14 || m_step == 15)
		{
			type = TutorialType.Tutorial_HeroMsg;
		}
		else if (m_step == 2 || m_step == 3 || m_step == 4 || m_step == 6)
		{
			type = TutorialType.Tutorial_NoneMsg;
		}
		
		// The text key is built from the step, so step 12 reads "TUTORIAL_12".
		this.showMsg(type, I18NManager.Get("TUTORIAL_" + m_step.ToString()));
		// Saving here means a restart resumes on the step currently shown.
		PlayerPrefs.SetInt("tutorialStep", m_step);
		
		// All cursors are cleared first. Then steps 21 to 26 each light one, except step 25, which
		// lights both item and weapon.
		hideAllCursor();

		if (m_step == 21) 
		{
			setCursorScale(objCursorDungeon);
		}
		
		if (m_step == 22)
		{
			setCursorScale(objCursorSkill);
		}
		
		if (m_step == 23) 
		{
			setCursorScale(objCursorArena);
		}
		
		if (m_step == 24) 
		{
			setCursorScale(objCursorBoss);
		}
		
		if (m_step == 25) 
		{
			setCursorScale(objCursorItem);
		}
		
		if (m_step == 25) 
		{
			setCursorScale(objCursorWeapon);
		}
		
		if (m_step == 26) 
		{
			setCursorScale(objCursorHero);
		}
	}
	
	public void setCursorScale(GameObject obj)
	{
		obj.SetActive(true);
		
		// This starts a new endless pulse on each call: it shrinks to 0.92 over 0.32s and returns
		// to 1 over 0.2s. The z scale is set to 0.
		Sequence waveTween = DOTween.Sequence();
		
		float scaleSeq1 = 0.92f;
		float scaleSeq2 = 1f;
		float sclTime1 = 0.32f;
		float sclTime2 = 0.2f;
		
		waveTween.Append( obj.transform.DOScale(new Vector3 (scaleSeq1, scaleSeq1, 0f), sclTime1));
		waveTween.Append( obj.transform.DOScale(new Vector3 (scaleSeq2, scaleSeq2, 0f), sclTime2));
		waveTween.SetLoops(-1);
	}
	
	public bool isTutorial()
	{
		// This reports only whether the overlay object is active, whatever activated it.
		return( objTutorial.activeSelf );
	}
	
	//------------------------------------------------
	// Character Tip 관련 시스템을 가져와 확장함...
	//------------------------------------------------
	public void showCharacterTipMsg(string msg)
	{
		// The callback passed to showPopupMsg clears this flag again.
		m_bTips = true;
		
		// Both dragon objects are hidden so the tip shows only the teacher and the text.
		objDragon.SetActive(false);
		objDragonBack.SetActive(false);
		
		showMsg (TutorialType.Tutorial_TeacherMsg, msg);
		showPopupMsg (objTutorial, delegate(){
			m_bTips = false;		
		}, 2.0f, ShowType.ShowType_direct);
	}
	//--------------------
	// 이벤트가 강제로 닫히는 경우... 내가 닫아준다!
	public void checkTipMsgClose ()
	{
		// Only an overlay opened for a tip is closed; a running tutorial is left alone.
		if (m_bTips == true)
		{
			m_bTips = false;
			objTutorial.SetActive(false);
		}
	}
}
