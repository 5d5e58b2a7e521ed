using System;
using System.Collections.Generic;

namespace Elravan.Common
{
	/// <summary>
	/// Calls back after the given seconds, on a thread-pool thread, and again every period when it
	/// repeats. Timers are held here so that they keep running.
	/// </summary>
	public class Timer
	{
		private static readonly HashSet<Timer> _active = new HashSet<Timer>();

		private System.Threading.Timer _timer;

		public static Timer Create(float seconds, Action callback, bool repeat)
		{
			var timer = new Timer();
			var due = TimeSpan.FromSeconds(Math.Max(0, seconds));
			lock (_active)
			{
				_active.Add(timer);
				timer._timer = new System.Threading.Timer(_ =>
				{
					if (!repeat)
						lock (_active)
							_active.Remove(timer);
					callback();
				}, null, due, repeat ? due : System.Threading.Timeout.InfiniteTimeSpan);
			}
			return timer;
		}
	}
}
