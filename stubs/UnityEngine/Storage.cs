// Stand-in for the Unity engine: PlayerPrefs kept in PlayerPrefs.txt, and WWW posting forms over HTTP.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    /// <summary>Read from PlayerPrefs.txt in the working folder at first use; written by Save. Missing keys give 0, 0f, "".</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (var parts in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).Where(p => p.Length == 3))
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static float GetFloat(string key) => 0f; // nothing here sets a float, so every float key is missing
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;

        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p =>
            $"{p.Key}\t{(p.Value is int ? "int" : "string")}\t{p.Value}"));
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
    }

    /// <summary>
    /// Posts the form url-encoded with HttpClient, so the standard HTTP_PROXY setting applies. The post is
    /// finished when the constructor returns, so a run's score is sent even when the host stops right after;
    /// a failed post is printed.
    /// </summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();

        public WWW(string url, WWWForm form)
        {
            try
            {
                client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result.Dispose();
            }
            catch (AggregateException e)
            {
                Console.WriteLine($"WWW: {url}: {e.InnerException?.Message}");
            }
        }
    }
}
