using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace 备案批量查询
{
	/// <summary>
	/// Reads and writes one plain INI file: "[section]" lines, then "key=value" lines.
	/// </summary>
	internal class Ini
	{
		private readonly string sPath;

		public Ini(string path)
		{
			sPath = path;
		}

		/// <summary>
		/// Gives "" when the file, the section or the key is absent.
		/// </summary>
		public string ReadValue(string section, string key)
		{
			string[] lines = ReadLines();
			int i = FindKey(lines, section, key, out _);
			return i < 0 ? "" : lines[i].Substring(lines[i].IndexOf('=') + 1).Trim();
		}

		/// <summary>
		/// Replaces the key's line, or adds it at the end of its section; a missing section is added
		/// at the end of the file.
		/// </summary>
		public void Writue(string section, string key, string value)
		{
			List<string> lines = new List<string>(ReadLines());
			int i = FindKey(lines.ToArray(), section, key, out int iSectionEnd);
			if (i >= 0)
				lines[i] = key + "=" + value;
			else if (iSectionEnd >= 0)
				lines.Insert(iSectionEnd, key + "=" + value);
			else
				lines.AddRange(new[] { "[" + section + "]", key + "=" + value });
			File.WriteAllLines(sPath, lines.ToArray(), Encoding.Default);
		}

		private string[] ReadLines()
		{
			return File.Exists(sPath) ? File.ReadAllLines(sPath, Encoding.Default) : new string[0];
		}

		// Gives the key's line index or -1; iSectionEnd is the index after the section's last
		// line, or -1 when the section is absent.
		private static int FindKey(string[] lines, string section, string key, out int iSectionEnd)
		{
			iSectionEnd = -1;
			bool bInSection = false;
			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					bInSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
					if (bInSection)
						iSectionEnd = i + 1;
					continue;
				}
				if (!bInSection || line == "" || line.StartsWith(";"))
					continue;
				iSectionEnd = i + 1;
				int iEqual = line.IndexOf('=');
				if (iEqual > 0 && string.Equals(line.Substring(0, iEqual).Trim(), key, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}
	}
}
