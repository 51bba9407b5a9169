// Stand-in for the NGUI plug-in: the widgets that the game's scripts use, holding their values
// with nothing drawn, and Localization, which reads NGUI's CSV Resources/Localization.txt beside
// the program (a "KEY,English" header, then "key,text" lines).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text;
    public Color color;
}

public class UIButton : MonoBehaviour {
    public bool isEnabled = true;
}

public class UIProgressBar : MonoBehaviour {
    public float value;
}

public static class Localization {
    static Dictionary<string, string> texts;

    /// <summary>
    /// The text of the key, or the key itself when the file has none.
    /// </summary>
    public static string Get(string key) {
        if (texts == null) {
            texts = Load(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"));
        }
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }

    static Dictionary<string, string> Load(string path) {
        Dictionary<string, string> result = new Dictionary<string, string>();
        if (!File.Exists(path)) {
            return result;
        }
        string[] lines = File.ReadAllLines(path);
        for (int i = 1; i < lines.Length; i++) {
            int comma = lines[i].IndexOf(',');
            if (comma <= 0) {
                continue;
            }
            string text = lines[i].Substring(comma + 1);
            if (text.Length > 1 && text.StartsWith("\"") && text.EndsWith("\"")) {
                text = text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
            }
            result[lines[i].Substring(0, comma)] = text;
        }
        return result;
    }
}
