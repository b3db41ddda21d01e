/*
 * Loads a key=value text resource chosen by the system language and serves lookups from one lazily
 * created instance. The first GetInstance call reads the resource named by language into a
 * dictionary. GetValue returns null for any key not in that resource.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalizationManager
{
    /// <summary>
    /// Set when the class is first used. Assigning it before the first GetInstance call changes
    /// which resource loads; later assignments don't touch the dictionary that is already filled.
    /// </summary>
    public static string language = GetLanguage();
    Dictionary<string, string> dic = new Dictionary<string, string>();
    private static LocalizationManager _instance;
    private const string chinese = "Chinese";
    private const string english = "English";
    private const string japanese = "Japanese";

    public LocalizationManager()
    {
        TextAsset mytxt = Resources.Load<TextAsset>(language);
        string txt = mytxt.text;
        string[] lines = txt.Split('\n');
        foreach (string line in lines)
        {
            if (string.IsNullOrEmpty(line)) continue;
            // Splits on every '=', so "title=Hi" gives key "title" and value "Hi". Text after a
            // second '=' is dropped. A non-empty line without '=', or a repeated key, throws in
            // the constructor.
            string[] keyValue = line.Split('=');
            dic.Add(keyValue[0], keyValue[1]);
        }
    }

    public static LocalizationManager GetInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LocalizationManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Chinese and ChineseSimplified both map to Chinese, and Japanese to Japanese. Every other
    /// language, ChineseTraditional included, falls back to English.
    /// </summary>
    public static string GetLanguage()
    {
        if (Application.systemLanguage == SystemLanguage.Chinese)
        {
            return chinese;
        }
        else if (Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            return chinese;
        }

        else if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            return japanese;
        }
        else
            return english;
    }

    public string GetValue(string key)
    {
        if (!dic.ContainsKey(key))
        {
            return null;
        }
        string value = null;
        dic.TryGetValue(key, out value);
        return value;
    }
}
