/*
 * Keeps one static table of UI strings, indexed by TranslateState, and fills it for the device
 * language on first use. Prepare writes a visible placeholder into every entry, then a
 * per-language class overwrites the entries it knows, so gaps show up as placeholder text rather
 * than nulls. The Test and GetSigns helpers reuse Prepare to check translations and to list
 * characters. Each call overwrites the shared table, so afterwards the live strings belong to the
 * last language prepared.
 */
using System.Collections.Generic;
using UnityEngine;

public class Localization
{
    /// <summary>
    /// Shared with the per-language classes, which write into it by index; it stays null until
    /// first prepared.
    /// </summary>
    public static string[] mText = null;
    
    public static string Get(TranslateState translate)
    {
        if (mText == null)
        {
            Localization.Init();
        }
        
        // The enum value is the array index, so any value beyond the array's size throws.
        return mText[(int)translate]; 
    }

    public static void Init()
    {
        Prepare(Application.systemLanguage);
    }

    private static void Prepare(SystemLanguage language)
    {
        // Sized to include None, which is set to an empty string below rather than to the
        // placeholder.
        mText = new string[(int)TranslateState.None + 1];
        for (int index = 0; index < (int)TranslateState.Count; index++)
        {
            mText[index] = "???";
        }
        mText[(int)TranslateState.None] = string.Empty;

        switch (language)
        {
            case SystemLanguage.English: 
                LocalizationEnglish.Prepare();
                break;

            case SystemLanguage.Polish:
                LocalizationPolish.Prepare();
                break;

            case SystemLanguage.German:
                LocalizationGerman.Prepare();
                break;

            case SystemLanguage.French:
                LocalizationFrench.Prepare();
                break;

            case SystemLanguage.Spanish:
                LocalizationSpanish.Prepare();
                break;

            // Any language not listed, such as Italian, gets English.
            default: 
                LocalizationEnglish.Prepare();
                break;
        }
    }

    //--------------------------------------------------------------------------

    public static void Test()
    {
        // Reports placeholder or empty entries in each language; None is exempt from the empty
        // check.
        Localization.Test(SystemLanguage.English);
        Localization.Test(SystemLanguage.Polish);
        Localization.Test(SystemLanguage.German);
        Localization.Test(SystemLanguage.French);
        Localization.Test(SystemLanguage.Spanish);

        // The Polish text is copied aside as the reference for the punctuation checks; after these
        // runs the table holds English text, because Italian falls back to it.
        Prepare(SystemLanguage.Polish);
        string[] text = new string[mText.Length];
        mText.CopyTo(text, 0);

        Localization.TestEndLine(SystemLanguage.English, text);
        Localization.TestEndLine(SystemLanguage.German, text);
        Localization.TestEndLine(SystemLanguage.French, text);
        Localization.TestEndLine(SystemLanguage.Spanish, text);
        Localization.TestEndLine(SystemLanguage.Italian, text);
    }

    private static void Test(SystemLanguage language)
    {
        Prepare(language);
        for (int index = 0; index < (int)TranslateState.Count; index++)
        {
            if ((mText[index] == "???") || ((mText[index] == string.Empty) && (index != (int)TranslateState.None)))
            {
                Debug.Log(language.ToString() + " - localization not found: " + ((TranslateState)index).ToString());
            }
        }
    }

    private static void TestEndLine(SystemLanguage language, string[] baseText)
    {
        Prepare(language);
        const char colon = ':';
        const char colonFullWidth = '：';
        const char fullStop = '.';
        const char fullStopFullWidth = '。';

        for (int index = 0; index < (int)TranslateState.Count; index++)
        {
            // Empty translations are skipped, but the reference line must not be empty, since its
            // last character is read.
            if (mText[index].Length == 0)
            {
                continue;
            }

            char lineEnd = mText[index][mText[index].Length - 1];
            char baseEnd = baseText[index][baseText[index].Length - 1];

            // A reference ending in ':' needs an ASCII or full-width colon, and one ending in '.'
            // needs an ASCII or full-width full stop; a line ending in a full stop where the
            // reference does not is also logged.
            if ((baseEnd == colon) && ((lineEnd != colon) && (lineEnd != colonFullWidth)))
            {
                Debug.Log(language.ToString() + " not found '" + colon + "' in: " + ((TranslateState)index).ToString());
            }
            else if ((baseEnd == fullStop) && ((lineEnd != fullStop) && (lineEnd != fullStopFullWidth)))
            {
                Debug.Log(language.ToString() + " not found '" + fullStop + "' in: " + ((TranslateState)index).ToString());
            }
            else if ((lineEnd == fullStop) || (lineEnd == fullStopFullWidth))
            {
                if (baseEnd != fullStop)
                {
                    Debug.Log(language.ToString() + " found '" + fullStop + "' in: " + ((TranslateState)index).ToString());
                }
            }
        }
    }



    //--------------------------------------------------------------------------

    public static void GetSigns()
    {
        List<char> chars = new List<char>();
        // Seeds the list with a fixed ASCII set, so those characters come first in the output.
        GetSigns(chars, "0123456789abcdefghijklmnopqrstuvwxyz ABCDEFGHIJKLMNOPRQRSTUVWXYZ.,/<>?;':\"{}|[]\\~!@#$%^&*()_+`-=");
        Localization.GetSigns(chars, SystemLanguage.English);
        Localization.GetSigns(chars, SystemLanguage.Polish);
        Localization.GetSigns(chars, SystemLanguage.German);
        Localization.GetSigns(chars, SystemLanguage.French);
        Localization.GetSigns(chars, SystemLanguage.Spanish);

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        foreach (char ch in chars)
        {
            sb.Append(ch);
        }
        Debug.Log(sb.ToString());
    }

    private static void GetSigns(List<char> chars, SystemLanguage language)
    {
        Prepare(language);
        for (int index = 0; index < (int)TranslateState.Count; index++)
        {
            // Both lower- and upper-case forms are added, so a letter seen in only one case still
            // contributes both.
            GetSigns(chars, mText[index].ToLower());
            GetSigns(chars, mText[index].ToUpper());
        }
    }

    private static void GetSigns(List<char> chars, string line)
    {
        foreach (char ch in line)
        {
            // The linear search keeps each character once, in order of first appearance.
            if (chars.IndexOf(ch) == -1)
            {
                chars.Add(ch);
            }
        }
    }
}
