using UnityEngine;
using System.Collections.Generic;

public static class LocalizationText
{
	private static Dictionary<string, string> m_texts;

	/// <summary>
	/// The table is read once from Resources/Localization: one "key=text" a line.
	/// </summary>
	public static string GetText(string key)
	{
		if (m_texts == null)
		{
			m_texts = new Dictionary<string, string>();

			foreach (string line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
			{
				int split = line.IndexOf('=');
				if (split > 0)
				{
					m_texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
				}
			}
		}
		return m_texts[key];
	}
}
