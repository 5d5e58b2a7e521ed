// Stand-in for the Unity engine: only the members that the project calls. Logs go to the console,
// Time.time counts seconds since the process started and PlayerPrefs are kept in memory.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + message);
		}
	}

	public static class Time
	{
		private static readonly Stopwatch _clock = Stopwatch.StartNew();

		public static float time
		{
			get { return (float) _clock.Elapsed.TotalSeconds; }
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, string> _values = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue)
		{
			lock (_values)
			{
				string value;
				return _values.TryGetValue(key, out value) ? value : defaultValue;
			}
		}

		public static void SetString(string key, string value)
		{
			lock (_values)
				_values[key] = value;
		}

		public static void Save()
		{
		}
	}
}
