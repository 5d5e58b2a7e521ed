/*
 * Collects batch items and sends them, together with init and room switch calls, as tasks on one
 * sequential task queue. Stored items are sent when the batch size is reached, when a repeating
 * timer fires while items are stored, or when a caller asks. Forced batches are added with
 * AddFront, the rest with Add. The session id is saved in PlayerPrefs so it persists across runs.
 * Task events are forwarded to subscribers, and each queued call is reported to an optional
 * listener.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.SharedLogic;
using UnityEngine;

namespace Elravan.Server
{
	public class ProcessingQueue
	{
		private const string SESSION_ID_KEY = "sessionId";

		private readonly int _batchSize;
		private readonly BatchStorage _batchStorage;
		private readonly TaskQueue<IProcessingTask> _queue;
		private readonly float _sendInterval;

		private readonly string _userId;
		private readonly string _authKey;

		private string _sessionId;
	    private global::Server.IProcessingListener _processingListener;
	    private bool _autoSendingEnabled = true;
	    private Common.Timer _sendTimer;

	    public event Action<IProcessingTask> BatchTaskComplete;
		public event Action<IProcessingTask> SwitchRoomTaskStarted;
		public event Action<IProcessingTask> SwitchRoomTaskComplete;
		public event Action<IProcessingTask> ProcessingTaskError;

		public ProcessingQueue(int batchSize, string userId, string authKey, float sendInterval = 0)
		{
			_batchSize = batchSize;
			_batchStorage = new BatchStorage();
			_queue = new TaskQueue<IProcessingTask>(1, false, TaskQueueMode.Sequential);
			_userId = userId;
			_authKey = authKey;

			// Restores the last saved session id, or an empty string when none was saved.
			_sessionId = PlayerPrefs.GetString(SESSION_ID_KEY, string.Empty);
		    _sendInterval = sendInterval;
		}

        public void SetProcessingListener(global::Server.IProcessingListener listener)
	    {
	        _processingListener = listener;
	    }

		public void SetSessionId(string sessionId)
		{
			_sessionId = sessionId;

			PlayerPrefs.SetString(SESSION_ID_KEY, _sessionId);
			PlayerPrefs.Save();
		}

		public void SetAutoSending(bool enabled)
		{
			_autoSendingEnabled = enabled;
		}

		public void AddBatchItem(BatchItem item)
		{
			Debug.Log("Storing command in batch: " + item.ToJson(true));
			_batchStorage.Store(item);
			
			// Reaching the size sends only while auto sending is on. For example, with a batch
			// size of 10 the tenth stored item queues a batch. With auto sending off, items
			// accumulate until a direct or forced send.
			if(_batchStorage.Count >= _batchSize && _autoSendingEnabled)
			{
				SendBatch();
			}
		}

        /// <summary>
        /// When sendBatch is true, stored items are first queued as an unsent, unforced batch,
        /// ahead of the init task.
        /// </summary>
        public SendInitTask SendInit(bool sendBatch, string logicBuildId)
        {
            if (sendBatch)
            {
                SendBatch(true, false, null);
            }

            // The repeating timer starts on the first call; later inits keep it.
            StartSendingTimer();

            var task = new SendInitTask(_userId, _authKey, logicBuildId);

            _queue.Add(task);
            _queue.Start();

            if (_processingListener != null)
                _processingListener.ProcessingAction(UrlType.Init);

            return task;
        }

		public SendBatchTask SendBatch(bool force = false)
		{
		    return SendBatch(false, force, null);
		}

	    /// <summary>
	    /// A ping is a forced batch, so it is added with AddFront whether or not any items are
	    /// stored.
	    /// </summary>
	    public SendBatchTask SendPing()
	    {
	        return SendBatch(false, true, null);
	    }

		public SendSwitchTask SendSwitch(string mapId, bool isNpc = false)
		{
			// Stored items are sent as forced batches before the switch task is queued.
			SendBatchBeforeSwitch();

			// The session id is captured now, when the task is created.
			var task = new SendSwitchTask(_sessionId, mapId, isNpc);
			task.Started += OnSwitchRoomTaskStarted;
			task.Complete += OnSwitchRoomTaskComplete;
			task.Error += OnProcessingTaskError;

			_queue.Add(task);
			_queue.Start();

		    if (_processingListener != null)
		        _processingListener.ProcessingAction(UrlType.SwitchRoom);

			return task;
		}

		/// <summary>
		/// While items remain, sends a forced batch whose completion calls this again, so items
		/// stored in the meantime are sent as well. The chain stops once storage is empty, or when
		/// a batch fails, since the callback is attached to Complete only.
		/// </summary>
		private void SendBatchBeforeSwitch()
		{
			if (_batchStorage.Count <= 0) return;

		    SendBatch(false, true, _ => SendBatchBeforeSwitch());
		}

		private SendBatchTask SendBatch(bool unsent, bool force, Action<IProcessingTask> completeCallback = null)
		{
			var task = new SendBatchTask(_sessionId, _batchStorage, unsent, force);

		    if (completeCallback != null)
		    {
		        // Attached before OnBatchTaskComplete, so it is subscribed first.
		        task.Complete += completeCallback;
		    }

		    task.Complete += OnBatchTaskComplete;
			task.Error += OnProcessingTaskError;

		    if (force)
		    {
		        _queue.AddFront(task);
		    }
		    else
		    {
		        _queue.Add(task);
		    }
			_queue.Start();

			if (_processingListener != null)
				_processingListener.ProcessingAction(UrlType.Batch);

			return task;
		}

		/// <summary>
		/// Unhooks itself and the error handler so they run at most once per task; a caller's extra
		/// callback stays attached.
		/// </summary>
		private void OnBatchTaskComplete(IProcessingTask task)
		{
			task.Complete -= OnBatchTaskComplete;
			task.Error -= OnProcessingTaskError;

			if (BatchTaskComplete != null)
				BatchTaskComplete(task);
		}

		private void OnSwitchRoomTaskStarted(SendSwitchTask task)
		{
			task.Started -= OnSwitchRoomTaskStarted;

			if (SwitchRoomTaskStarted != null)
				SwitchRoomTaskStarted(task);
		}

		private void OnSwitchRoomTaskComplete(IProcessingTask task)
		{
			task.Complete -= OnSwitchRoomTaskComplete;
			task.Error -= OnProcessingTaskError;

			if (SwitchRoomTaskComplete != null)
				SwitchRoomTaskComplete(task);
		}

		/// <summary>
		/// Shared by batch and switch tasks, so it removes both complete handlers; removing one
		/// that was never attached does nothing.
		/// </summary>
		private void OnProcessingTaskError(IProcessingTask task)
		{
			task.Complete -= OnBatchTaskComplete;
			task.Complete -= OnSwitchRoomTaskComplete;
			task.Error -= OnProcessingTaskError;
            Debug.Log(task.GetType() + " error: " + task.Result.Error + " \n msg: " +task.Result.Message);
			if (ProcessingTaskError != null)
				ProcessingTaskError(task);
		}

	    private void StartSendingTimer()
	    {
	        // A zero interval means no timer is created.
	        if (_sendInterval == 0 || _sendTimer != null) return;

            _sendTimer = Common.Timer.Create(_sendInterval, OnSendBatchByTimer, true);
        }

	    private void OnSendBatchByTimer()
	    {
	        // A tick with nothing stored, or with auto sending off, queues no task.
	        if (_batchStorage.Count == 0 || !_autoSendingEnabled) return;

            SendBatch();
        }

        public ICollection<IProcessingTask> GetRunningTasks()
        {
            return _queue.GetRunningTasks();
        }

        public List<int> GetRunningTasksTimeStart()
        {
            return _queue.GetRunningTasksTimeStart();
        }
	}
}
