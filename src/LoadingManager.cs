/*
 * Shows localized warning texts from a CSV table, then loads the game scene in the background
 * while a bar and a percentage report progress. Start fills both warning labels first and only
 * then starts the LoadScene coroutine, which holds scene activation until loading reaches its
 * ready point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingManager : Singleton<LoadingManager>
{
    public Image progressBar;

	public Text text;

	public Text textWarn1;

	public Text textWarn2;
	void Start()
    {
        // Each row maps column names to values. Only rows whose KEY is WARN1 or WARN2 change a
        // label, and any system language other than Korean falls back to the EN column.
        List<Dictionary<string, object>> data = CSVReader.Read("Level/Local");

		for (int i = 0; i < data.Count; i++)
		{
			string key = data[i]["KEY"].ToString();

			string ko = data[i]["KO"].ToString();
			string en = data[i]["EN"].ToString();
			string ja = data[i]["JA"].ToString();

			if (key.Equals("WARN1"))
			{
				switch (Application.systemLanguage)
				{
					case SystemLanguage.Korean:
						textWarn1.text = ko; break;

					// 기타 지원 언어
					default:
						textWarn1.text = en; break;
				}
			}
			else if (key.Equals("WARN2"))
			{
				switch (Application.systemLanguage)
				{
					case SystemLanguage.Korean:
						textWarn2.text = ko; break;

					// 기타 지원 언어
					default:
						textWarn2.text = en; break;
				}
			}
		}


		StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        yield return null;
        AsyncOperation oper = SceneManager.LoadSceneAsync("sceneGame");
        //씬이 로드되어도 자동으로 씬을 전환시키지 않겠다는 설정
        oper.allowSceneActivation = false;
        while (!oper.isDone)
        {
            yield return null;
            // Unity holds progress at 0.9 while activation is disallowed, so at that point the bar
            // is filled and activation is released. isDone turns true once the switch completes. A
            // progress of 0.45 shows "45%" and a bar at 0.45.
            if (oper.progress >= 0.9f)
            {
                text.text = (oper.progress * 100.0f).ToString("##0") + "%";
                progressBar.fillAmount = 1.0f;
                oper.allowSceneActivation = true;
            }
            else
            {
                text.text = (oper.progress * 100.0f).ToString("##0") + "%";
                progressBar.fillAmount = oper.progress;
                
            }
        }
    }
}
