using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts, read on first use from Resources/Level/Local (KEY, KO, EN, JA). Korean
/// devices get the KO column and every other language gets EN, as on the loading screen.
/// </summary>
public static class I18NManager
{
	public enum LanguageType
	{
		Korean,
		English,
	}

	public static LanguageType currentLanguage = Application.systemLanguage == SystemLanguage.Korean ? LanguageType.Korean : LanguageType.English;

	static Dictionary<string, string> m_texts;

	/// <summary>
	/// A key missing from the table returns the key itself and logs an error.
	/// </summary>
	public static string Get(string key)
	{
		if (m_texts == null)
		{
			m_texts = new Dictionary<string, string>();
			string column = currentLanguage == LanguageType.Korean ? "KO" : "EN";
			foreach (Dictionary<string, object> row in CSVReader.Read("Level/Local"))
			{
				m_texts[row["KEY"].ToString()] = row[column].ToString();
			}
		}

		string text;
		if (m_texts.TryGetValue(key, out text))
			return text;

		Debug.LogError("I18N key missing: " + key);
		return key;
	}

	public static string GetLocalI18N(string key)
	{
		return Get(key);
	}
}
