/*
 * Keeps game state as one text buffer in a fixed format and reads it back by name. Saving is a
 * series of AddGroup and AddData calls that append "|group", "^entry" and ":value" pieces to a
 * shared static buffer. Save then encodes the buffer in place with a table-based character shift
 * and writes it under the persistent data path. Loading reads the file, decodes it and splits it
 * into a dictionary of groups of named string arrays; callers pick a group with SetGroup before
 * reading entries with the typed Get and GetValues methods. All state is static, so only one save
 * or load can be built at a time.
 */
using System.Text;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

//--------------------------------------------------------------
public class Data
//--------------------------------------------------------------
{
	// data - struktura:
	// grupy : dane (data[DataGroups][DataList])

	public static string mPathLoad = Application.persistentDataPath;
	/// <summary>
	/// Shared by both directions: it is appended to while saving and holds the decoded text after
	/// loading. After Save it holds the encoded text, so it must be reset with Prepare before a new
	/// save is built.
	/// </summary>
	static StringBuilder mData = new StringBuilder();

	/// <summary>
	/// Parsed data keyed by group name, then by entry name; each entry keeps only the values after
	/// its name, e.g. "^Score:120" is stored as "Score" -&gt; ["120"].
	/// </summary>
	static Dictionary<string, Dictionary<string, string[]>> mGroups = new Dictionary<string, Dictionary<string, string[]>>();
	/// <summary>
	/// Group chosen by SetGroup; every lookup reads only from it and returns nothing while it is
	/// null.
	/// </summary>
	static Dictionary<string, string[]> mGroup = null;

	/// <summary>
	/// Scratch out-targets for TryParse in GetInt and GetFloat; their contents between calls carry
	/// no meaning.
	/// </summary>
	static int valueInt = 0;
	static float valueFloat = 0;

	public static void Prepare()
	{
		mData = new StringBuilder();
	}

	public static string GetPath()
	{
		return Application.persistentDataPath + "/";
	}

	public static string GetRawData()
	{
		return mData.ToString();
	}

	public static bool LocalSaveExists(string fileName)
	{
		return System.IO.File.Exists(GetPath() + fileName);
	}

	/// <summary>
	/// When the file is absent this returns false without touching the parsed data, so a previous
	/// load stays selectable; otherwise the whole file replaces it.
	/// </summary>
	public static bool Load(string filename)
	{
		if (LocalSaveExists(filename) == false)
			return false;

		string local_file_text = System.IO.File.ReadAllText(GetPath() + filename);

		LoadFromText(local_file_text);

		return true;
	}

	/// <summary>
	/// Clears the buffer and all parsed groups, decodes the text in place and parses the result; an
	/// empty string leaves no groups, since DecodeText returns early on empty input.
	/// </summary>
	public static void LoadFromText(string encodedText)
	{
		Prepare();

		mGroups.Clear();
		mGroup = null;

		mData.Append(encodedText);

		DecodeText();

		Parse(mData.ToString());
	}

	/// <summary>
	/// Groups are separated by '|'. The first '^'-separated token of a group is its name, and each
	/// later token is "entry:value:value...". Empty pieces are dropped by the splits, so "||" is
	/// ignored and an empty value vanishes, moving the following values down one index.
	/// </summary>
	static void Parse(string data)
	{
		string[] lGroups = data.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
		foreach (string group in lGroups)
		{
			ParseGroup(group);
		}
	}

	static void ParseGroup(string data)
	{
		string[] lDatas = data.Split(new char[] { '^' }, System.StringSplitOptions.RemoveEmptyEntries);
		if (lDatas.Length == 0)
			return;
		// When a group name repeats, the first occurrence wins and the later one is skipped
		// entirely.
		if (mGroups.ContainsKey(lDatas[0]))
			return;

		Dictionary<string, string[]> Group = new Dictionary<string, string[]>();
		mGroups.Add(lDatas[0], Group);

		for (int i = 1; i < lDatas.Length; i++)
		{
			ParseData(lDatas[i], Group);
		}
	}

	static void ParseData(string data, Dictionary<string, string[]> group)
	{
		string[] lValues = data.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);
		// Entries with no value after the name are skipped, and a repeated entry name keeps its
		// first values.
		if (lValues.Length <= 1 || group.ContainsKey(lValues[0]))
			return;

		string[] lData = new string[lValues.Length - 1];
		for (int i = 1; i < lValues.Length; i++)
		{
			lData[i - 1] = lValues[i];
		}

		group.Add(lValues[0], lData);
	}

	/// <summary>
	/// Clears the selection first, so after a failed call every Get returns its default rather than
	/// data from the previously selected group.
	/// </summary>
	public static bool SetGroup(string name)
	{
		mGroup = null;

		if (mGroups.ContainsKey(name))
		{
			mGroup = mGroups[name];
			return true;
		}

		return false;
	}

	public static string[] GetData(string name)
	{
		if (mGroup != null && mGroup.ContainsKey(name))
			return mGroup[name];

		return null;
	}

	/// <summary>
	/// The Get overloads read only the first value of an entry. They fall back to false, 0, 0 or an
	/// empty string when no group is selected, the entry is missing or, for numbers, the text
	/// doesn't parse.
	/// </summary>
	public static void Get(string name, out bool value)
	{
		string[] lData = GetData(name);
		value = lData != null ? GetBool(lData, 0) : false;
	}

	public static void Get(string name, out int value)
	{
		string[] lData = GetData(name);
		value = lData != null ? GetInt(lData, 0) : 0;
	}

	public static void Get(string name, out float value)
	{
		string[] lData = GetData(name);
		value = lData != null ? GetFloat(lData, 0) : 0;
	}

	public static void Get(string name, out string value)
	{
		string[] lData = GetData(name);
		value = lData != null ? GetString(lData, 0) : string.Empty;
	}

	public static bool GetBool(string[] data, int index)
	{
		// Only the exact text "1" reads as true, matching how AddData writes bools; "true" and "0"
		// both read as false.
		return index < data.Length && data[index] == "1" ? true : false;
	}

	public static bool GetBool(string name, int index = 0)
	{
		string[] lData = GetData(name);
		return lData != null ? GetBool(lData, index) : false;
	}

	/// <summary>
	/// Fills every slot of the caller's array by position, and slots past the stored values get
	/// false. If the entry is missing, the array is left unchanged; the int, float and string
	/// overloads work the same way.
	/// </summary>
	public static void GetValues(string name, bool[] values)
	{
		string[] lData = GetData(name);
		if (lData != null)
		{
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = GetBool(lData, i);
			}
		}
	}

	public static int GetInt(string[] data, int index)
	{
		return index < data.Length && int.TryParse(data[index], out valueInt) ? valueInt : 0;
	}

	public static int GetInt(string name, int index = 0)
	{
		string[] lData = GetData(name);
		return lData != null ? GetInt(lData, index) : 0;
	}

	public static void GetValues(string name, int[] values)
	{
		string[] lData = GetData(name);
		if (lData != null)
		{
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = GetInt(lData, i);
			}
		}
	}

	public static float GetFloat(string[] data, int index)
	{
		// Parses with the current culture, as ToString does when AddData writes the value.
		return index < data.Length && float.TryParse(data[index], out valueFloat) ? valueFloat : 0;
	}

	public static float GetFloat(string name, int index = 0)
	{
		string[] lData = GetData(name);
		return lData != null ? GetFloat(lData, index) : 0;
	}

	public static void GetValues(string name, float[] values)
	{
		string[] lData = GetData(name);
		if (lData != null)
		{
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = GetFloat(lData, i);
			}
		}
	}

	static string GetString(string[] data, int index)
	{
		return index < data.Length ? data[index] : string.Empty;
	}

	public static string GetString(string name, int index = 0)
	{
		string[] lData = GetData(name);
		return lData != null ? GetString(lData, index) : string.Empty;
	}

	public static void GetValues(string name, string[] values)
	{
		string[] lData = GetData(name);
		if (lData != null)
		{
			for (int i = 0; i < values.Length; i++)
			{
				values[i] = GetString(lData, i);
			}
		}
	}

	/// <summary>
	/// Unlike the array overloads, this appends every stored value to the list without clearing it,
	/// so callers clear the list beforehand.
	/// </summary>
	public static void GetValues(string name, List<string> values)
	{
		string[] lData = GetData(name);
		if (lData != null)
		{
			for (int i = 0; i < lData.Length; i++)
			{
				values.Add(GetString(lData, i));
			}
		}
	}

	/// <summary>
	/// Encodes the buffer in place before writing, so afterwards the buffer holds encoded text and
	/// GetRawData no longer returns the plain format. An existing file is overwritten.
	/// </summary>
	public static void Save(string filename)
	{
		StreamWriter sr = new StreamWriter(GetPath() + filename);
		if (sr != null)
		{
			CodeText();
			sr.Write(mData.ToString());
			sr.Close();
		}
		else
		{
			Debug.LogWarning("Data opening file: " + filename + ", for writing failed");
		}
	}

	/// <summary>
	/// Removes every file directly in the persistent data path, not only the ones written by Save;
	/// subdirectories are left alone.
	/// </summary>
	public static void DeleteFiles()
	{
		DirectoryInfo localFile = new DirectoryInfo(mPathLoad);
		FileInfo[] files = localFile.GetFiles();
		foreach (FileInfo fInfo in files)
		{
			fInfo.Delete();
		}
	}

	static void Code()
	{
		char code = (char)Random.Range(100, 200);
		for (int i = 0; i < mData.Length; i++)
		{
			mData[i] = (char)(mData[i] ^ code); //xor
		}

		mData.Insert(0, code);
	}

	public static void AddGroup(string name)
	{
		// Entries added after this call belong to this group until the next AddGroup, so a group
		// must be opened before its entries are added.
		mData.Append("|" + name);
	}

	/// <summary>
	/// Each value goes through AddValue(string) and is written as-is.
	/// </summary>
	public static void AddData(string name, List<string> values)
	{
		mData.Append("^" + name);
		foreach(string value in values)
			AddValue(value);
	}

	/// <summary>
	/// Bools are written as "1" or "0" so that GetBool can read them; every other argument is
	/// written with ToString.
	/// </summary>
	public static void AddData(string name, params object[] args)
	{
		mData.Append("^" + name);

		for (int i = 0; i < args.Length; i++)
		{
			mData.Append(":");
			mData.Append(args[i] is bool ? (bool)args[i] ? "1" : "0" : args[i].ToString());
		}
	}

	/// <summary>
	/// Works like AddData for any sequence, e.g. a bool[] {true, false} written under "Levels"
	/// gives "^Levels:1:0".
	/// </summary>
	public static void AddDataArray(string name, System.Collections.IEnumerable array)
	{
		mData.Append("^" + name);

		foreach (object value in array)
		{
			mData.Append(":");
			mData.Append(value is bool ? (bool)value ? "1" : "0" : value.ToString());
		}
	}

	static void AddValue(int value)
	{
		mData.Append(":" + value.ToString());
	}

	static void AddValue(int value1, int value2)
	{
		mData.Append(":" + value1.ToString() + ":" + value2.ToString());
	}

	static void AddValue(float value)
	{
		mData.Append(":" + value.ToString());
	}

	static void AddValue(bool value)
	{
		mData.Append(":" + (value ? "1" : "0"));
	}

	/// <summary>
	/// Values must not contain '|', '^' or ':', because Parse splits on those characters.
	/// </summary>
	static void AddValue(string value)
	{
		mData.Append(":" + value);
	}

	static void Decode()
	{
		char code = mData[0];
		for (int i = 0; i < mData.Length; i++)
		{
			mData[i] = (char)(mData[i] ^ code); //xor

		}

		if (mData.Length > 0)
			mData.Remove(0, 1);
	}

	/// <summary>
	/// Each character at table position p and buffer index i becomes the character at (p + change +
	/// i) mod table length, and the table character at position change is prepended as the key.
	/// Example: with change 5, a character at position 10 at index 3 becomes the one at position
	/// 18. Every character must appear in the table.
	/// </summary>
	static void CodeText()
	{
		int index = 0;
		int change = Random.Range(0, mCode.Length);

		for (int i = 0; i < mData.Length; i++)
		{
			index = (mCode.IndexOf(mData[i]) + change + i) % mCode.Length;
			mData[i] = mCode[index];
		}

		mData.Insert(0, mCode[change]);
	}

	static void DecodeText()
	{
		if (mData.Length == 0)
			return;

		int index = 0;
		// The key is read back from the first character. After the key was prepended, the
		// character at index i was encoded at index i-1, hence the subtraction of change + i - 1;
		// continuing the example, position 18 now at index 4 gives 18 - 5 - 4 + 1 = 10.
		int change = mCode.IndexOf(mData[0]);

		for (int i = 1; i < mData.Length; i++)
		{
			index = mCode.IndexOf(mData[i]) - change - i + 1;
			// Wraps back into range, because the subtraction goes below zero wherever the encoder
			// wrapped past the end of the table.
			while (index < 0)
			{
				index += mCode.Length;
			}

			mData[i] = mCode[index % mCode.Length];
		}

		if (mData.Length > 0)
			mData.Remove(0, 1);
	}

	/// <summary>
	/// Substitution table shared by CodeText and DecodeText; changing or reordering it makes
	/// previously saved files decode to different text.
	/// </summary>
	static string mCode = "N(aw1mj]~ tD*vM[r^PB\\b/u=HIc}k9;RgE,`i7GUZCfFl-&x{4\"|o>z!Yy?VSh):8d.s_LWn'p5%A6#OqX<@JQK0e2T$3+";
}
