// Stand-in for the maker's hint server: a table of stage, key and text takes the place of the
// server's files.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextDownloader : MonoBehaviour
{
	[Serializable]
	public class Entry
	{
		public int stage;
		public string key;
		public string text;
	}

	public List<Entry> table;
	Dictionary<string, string> data = new Dictionary<string, string>();

	/// <summary>
	/// Takes the texts of that stage for those keys, in place of the last ones taken.
	/// </summary>
	public IEnumerator Init(int stage_num, string[] keys)
	{
		data.Clear();
		foreach (Entry entry in table)
		{
			if (entry.stage == stage_num && Array.IndexOf(keys, entry.key) >= 0) data[entry.key] = entry.text;
		}
		yield return null;
	}

	public string GetData(string key) { return data.TryGetValue(key, out string text) ? text : string.Empty; }
}
