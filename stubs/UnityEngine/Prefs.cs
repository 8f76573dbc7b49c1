// Stand-in for the engine's PlayerPrefs (kept in memory, saved to a text file on Save) and its WWW
// request (a real HTTP GET). Not the engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string path = "playerprefs.txt";
		static Dictionary<string, object> values;

		internal static void SetPath(string file)
		{
			path = file;
			values = null;
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							string[] parts = line.Split('\t');
							if (parts.Length == 3)
							{
								string text = Uri.UnescapeDataString(parts[2]);
								values[Uri.UnescapeDataString(parts[1])] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
									: parts[0] == "float" ? float.Parse(text, CultureInfo.InvariantCulture) : (object)text;
							}
						}
					}
				}
				return values;
			}
		}

		static T Get<T>(string key, T missing)
		{
			return Values.TryGetValue(key, out object v) && v is T t ? t : missing;
		}

		public static string GetString(string key) { return Get(key, ""); }
		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string text = Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				lines.Add(type + "\t" + Uri.EscapeDataString(pair.Key) + "\t" + Uri.EscapeDataString(text));
			}
			File.WriteAllLines(path, lines);
		}
	}

	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task request;
		public string text = "";
		public string error;

		public WWW(string url)
		{
			request = Fetch(url);
		}

		async Task Fetch(string url)
		{
			try
			{
				HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false);
				text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		internal bool isDone { get { return request.IsCompleted; } }

		/// <summary>
		/// Nothing is stopped here, unlike Unity's WWW, which aborts an unfinished download on
		/// Dispose.
		/// </summary>
		public void Dispose()
		{
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}
