/*
 * Read loads the asset, unifies line endings, takes the first line as the header and passes each
 * non-blank later line to splitLine, which walks the characters with a quoted flag so commas
 * inside quotes stay in the cell.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Reads a CSV text asset from Resources: one dictionary per row, keyed by the header. Cells stay
/// strings; a cell in double quotes may hold commas and doubled quotes.
/// </summary>
public class CSVReader
{
	public static List<Dictionary<string, object>> Read(string resourcePath)
	{
		List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
		TextAsset data = Resources.Load(resourcePath) as TextAsset;
		// A missing or non-text resource gives an empty list, not null.
		if (data == null)
			return list;

		string[] lines = data.text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
		if (lines.Length == 0)
			return list;

		List<string> header = splitLine(lines[0]);
		for (int i = 1; i < lines.Length; i++)
		{
			if (lines[i].Trim().Length == 0)
				continue;

			List<string> values = splitLine(lines[i]);
			Dictionary<string, object> entry = new Dictionary<string, object>();
			for (int j = 0; j < header.Count; j++)
			{
				// Rows shorter than the header get empty strings, and cells past the header's
				// count are dropped.
				entry[header[j]] = j < values.Count ? values[j] : string.Empty;
			}
			list.Add(entry);
		}
		return list;
	}

	static List<string> splitLine(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted)
			{
				// A doubled quote inside quotes gives one quote and skips the second: "a""b"
				// becomes a"b.
				if (c == '"' && i + 1 < line.Length && line[i + 1] == '"')
				{
					cell.Append('"');
					i++;
				}
				else if (c == '"')
					quoted = false;
				else
					cell.Append(c);
			}
			else if (c == '"')
				quoted = true;
			else if (c == ',')
			{
				// Trim also drops spaces written inside quotes at the cell's ends.
				cells.Add(cell.ToString().Trim());
				cell.Length = 0;
			}
			else
				cell.Append(c);
		}
		cells.Add(cell.ToString().Trim());
		return cells;
	}
}
