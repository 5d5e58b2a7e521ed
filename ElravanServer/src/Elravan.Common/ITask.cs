using System;

namespace Elravan.Common
{
	/// <summary>
	/// A unit of work that reports its end through Complete or Error.
	/// </summary>
	public interface ITask<T>
	{
		Action<T> Complete { get; set; }
		Action<T> Error { get; set; }
		int Priority { get; }

		void Start();
		void Stop();
	}
}
