using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Elravan.Common
{
	public enum TaskQueueMode
	{
		/// <summary>
		/// Tasks start in queue order, each as soon as a running one ends.
		/// </summary>
		Sequential,
	}

	/// <summary>
	/// Runs queued tasks, at most maxRunning at once. Complete is raised when a started queue has
	/// run dry.
	/// </summary>
	public class TaskQueue<T> where T : class, ITask<T>
	{
		private readonly object _lock = new object();
		private readonly LinkedList<T> _pending = new LinkedList<T>();
		private readonly Dictionary<T, float> _running = new Dictionary<T, float>();
		private readonly int _maxRunning;
		private readonly bool _autoStart;
		private bool _started;

		public event Action<TaskQueue<T>> Complete;

		public TaskQueue() : this(1, false, TaskQueueMode.Sequential)
		{
		}

		/// <summary>
		/// With autoStart, adding a task starts the queue. Sequential is the only mode.
		/// </summary>
		public TaskQueue(int maxRunning, bool autoStart, TaskQueueMode mode)
		{
			_maxRunning = maxRunning;
			_autoStart = autoStart;
		}

		public void Add(T task)
		{
			lock (_lock)
				_pending.AddLast(task);
			if (_autoStart)
				Start();
		}

		public void AddFront(T task)
		{
			lock (_lock)
				_pending.AddFirst(task);
			if (_autoStart)
				Start();
		}

		public void Start()
		{
			lock (_lock)
				_started = true;
			Next();
		}

		/// <summary>
		/// Stops the running tasks and leaves the pending ones queued.
		/// </summary>
		public void StopImmediately()
		{
			List<T> running;
			lock (_lock)
			{
				_started = false;
				running = _running.Keys.ToList();
				_running.Clear();
			}
			foreach (var task in running)
			{
				task.Complete -= OnTaskDone;
				task.Error -= OnTaskDone;
				task.Stop();
			}
		}

		public void Clear()
		{
			lock (_lock)
				_pending.Clear();
		}

		public ICollection<T> GetRunningTasks()
		{
			lock (_lock)
				return _running.Keys.ToList();
		}

		/// <summary>
		/// The Time.time, in whole seconds, at which each running task started.
		/// </summary>
		public List<int> GetRunningTasksTimeStart()
		{
			lock (_lock)
				return _running.Values.Select(t => (int) t).ToList();
		}

		private void Next()
		{
			while (true)
			{
				T task;
				lock (_lock)
				{
					if (!_started || _running.Count >= _maxRunning)
						return;
					if (_pending.Count == 0)
					{
						if (_running.Count > 0)
							return;
						_started = false;
						task = null;
					}
					else
					{
						task = _pending.First.Value;
						_pending.RemoveFirst();
						_running[task] = Time.time;
					}
				}

				if (task == null)
				{
					if (Complete != null) Complete(this);
					return;
				}

				task.Complete += OnTaskDone;
				task.Error += OnTaskDone;
				task.Start();
			}
		}

		private void OnTaskDone(T task)
		{
			task.Complete -= OnTaskDone;
			task.Error -= OnTaskDone;
			lock (_lock)
			{
				if (!_running.Remove(task))
					return;
			}
			Next();
		}
	}
}
