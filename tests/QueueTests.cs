/*
 * Drives a processing queue against the server that ServerTest starts. A session is opened with
 * SendInit and SetSessionId. Commands added with AddBatchItem are then sent as batches when the
 * batch size is reached, on a timer, on forced sends, on pings and ahead of room switches. Each
 * test subscribes to a queue or task event through Once before triggering it, then waits and reads
 * the reply, where "commands" is the server's count of stored commands. Nested helper and handler
 * classes redirect the init URL or record each batch body.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Elravan.Server;
using Elravan.Server.Result;
using Elravan.SharedLogic;
using Game;
using UnityEngine;
using Xunit;

public class QueueTests : ServerTest
{
    /// <summary>
    /// Records, in order, the URL type of each action the queue reports, so tests can check that a
    /// pending batch goes out before init or a room switch.
    /// </summary>
    class Listener : global::Server.IProcessingListener
    {
        public readonly List<UrlType> Actions = new List<UrlType>();

        public void ProcessingAction(UrlType type)
        {
            Actions.Add(type);
        }
    }

    /// <summary>
    /// Each command carries its name as "target", and a hash is added only when one is given. The
    /// third argument is a description that the hash-mismatch test searches for in the resent body.
    /// </summary>
    static BatchItem Command(string name, object hash = null)
    {
        var parameters = new Dictionary<string, object> { { "target", name } };
        if (hash != null)
            parameters.Add("hash", hash);
        return new BatchItem(name, parameters, "the " + name + " command");
    }

    /// <summary>
    /// Opens a session for a newly registered user and stores the session id returned by init. Wait
    /// fails the test if init does not complete within five seconds.
    /// </summary>
    ProcessingQueue OpenSession(int batchSize, float sendInterval = 0)
    {
        var user = Register("odin-q");
        var queue = new ProcessingQueue(batchSize, user.UserId, user.AuthKey, sendInterval);
        var init = queue.SendInit(false, "build-1");
        Wait(Once<IProcessingTask>(h => init.Complete += h));
        queue.SetSessionId((string) init.Response["sessionId"]);
        return queue;
    }

    /// <summary>
    /// Reads the server's count of stored commands. The count is cumulative across batches, as the
    /// later asserts show: 2 after the first batch, 5 after three more items.
    /// </summary>
    static int StoredOnServer(IProcessingTask task)
    {
        return (int) task.Response["commands"];
    }

    [Fact]
    public void InitSendsTheUnsentBatchFirstThenOpensTheSession()
    {
        var user = Register("odin-init");
        var queue = new ProcessingQueue(10, user.UserId, user.AuthKey);
        var listener = new Listener();
        queue.SetProcessingListener(listener);
        queue.AddBatchItem(Command("move"));
        // Subscribed before SendInit so the batch that goes out ahead of init is caught.
        var unsent = Once<IProcessingTask>(h => queue.BatchTaskComplete += h);

        // Passing true sends the unsent item first. With no session yet it fails with ProcessError
        // and SafeFail set, and init still opens the session.
        var init = queue.SendInit(true, "build-1");
        var opened = Wait(Once<IProcessingTask>(h => init.Complete += h));

        var batch = (SendBatchTask) Wait(unsent);
        Assert.True(batch.SafeFail);
        Assert.Equal(ServerError.ProcessError, batch.Result.Error);
        Assert.Equal(ServerError.None, opened.Result.Error);
        Assert.True(opened.Response.ContainsKey("state"));
        Assert.Equal(new[] { UrlType.Batch, UrlType.Init }, listener.Actions);

        var sessionId = (string) opened.Response["sessionId"];
        // SetSessionId also stores the id in PlayerPrefs. A new queue for the same user picks it
        // up, so its batch lands in the same session and the server counts one command.
        queue.SetSessionId(sessionId);
        Assert.Equal(sessionId, PlayerPrefs.GetString("sessionId", null));
        var restored = new ProcessingQueue(10, user.UserId, user.AuthKey);
        restored.AddBatchItem(Command("jump"));
        var sent = restored.SendBatch();
        Assert.Equal(1, StoredOnServer(Wait(Once<IProcessingTask>(h => sent.Complete += h))));
    }

    [Fact]
    public void InitFailsOnWrongKeyOrReplyWithoutSession()
    {
        var user = Register("odin-bad");
        var wrongKey = new ProcessingQueue(10, user.UserId, "wrong").SendInit(false, "build-1");
        Assert.Equal(ServerError.AuthError, Wait(Once<IProcessingTask>(h => wrongKey.Error += h)).Result.Error);

        // Pointing init at the status URL gives a successful reply with no session id, which the
        // queue reports as UnknownError.
        HttpRequest.SetHelper(new InitAtStatus(Server.BaseAddress));
        var noSession = new ProcessingQueue(10, user.UserId, user.AuthKey).SendInit(false, "build-1");
        Assert.Equal(ServerError.UnknownError, Wait(Once<IProcessingTask>(h => noSession.Error += h)).Result.Error);
    }

    class InitAtStatus : IHttpRequestHelper
    {
        private readonly RequestSettings _settings;

        public InitAtStatus(string baseAddress)
        {
            _settings = new RequestSettings(baseAddress);
        }

        public string Platform { get { return _settings.Platform; } }
        public string Version { get { return _settings.Version; } }
        public string Lang { get { return _settings.Lang; } }
        public int MaxRetries { get { return _settings.MaxRetries; } }
        public float GetRetryDelay(int retry) { return _settings.GetRetryDelay(retry); }

        /// <summary>
        /// Only Init is redirected, to Status. Every other URL type and all retry settings pass
        /// through unchanged.
        /// </summary>
        public string GetUrl(UrlType urlType)
        {
            return _settings.GetUrl(urlType == UrlType.Init ? UrlType.Status : urlType);
        }
    }

    [Fact]
    public void BatchesGoOutAtBatchSizeWhenForcedAndWhenPinged()
    {
        // With a batch size of 2, the first item waits and the second triggers the send.
        var queue = OpenSession(2);
        var first = Once<IProcessingTask>(h => queue.BatchTaskComplete += h);
        queue.AddBatchItem(Command("a"));
        Assert.Empty(queue.GetRunningTasks());
        queue.AddBatchItem(Command("b"));
        Assert.Equal(2, StoredOnServer(Wait(first)));
        // BatchTaskComplete comes before the task queue lets the finished task go.
        Assert.True(SpinWait.SpinUntil(() => queue.GetRunningTasks().Count == 0, 5000));

        // With auto-sending off, three items pass the batch size without any send until SendBatch
        // is called.
        queue.SetAutoSending(false);
        queue.AddBatchItem(Command("c"));
        queue.AddBatchItem(Command("d"));
        queue.AddBatchItem(Command("e"));
        Assert.Empty(queue.GetRunningTasks());
        Assert.Equal(5, StoredOnServer(Sent(queue, () => queue.SendBatch())));
        // A SendBatch with nothing queued still completes but carries no response. SendBatch(true)
        // and SendPing still reach the server, and the count stays 5 because no commands were
        // added.
        Assert.Null(Sent(queue, () => queue.SendBatch()).Response);
        Assert.Equal(5, StoredOnServer(Sent(queue, () => queue.SendBatch(true))));
        Assert.Equal(5, StoredOnServer(Sent(queue, () => queue.SendPing())));
    }

    /// <summary>
    /// Subscribes before calling send so that a fast completion is not missed.
    /// </summary>
    static IProcessingTask Sent(ProcessingQueue queue, System.Action send)
    {
        var sent = Once<IProcessingTask>(h => queue.BatchTaskComplete += h);
        send();
        return Wait(sent);
    }

    [Fact]
    public void TimerSendsStoredItemsBelowBatchSize()
    {
        // A 0.1 second send interval makes the timer send one item even though the batch size is
        // ten.
        var queue = OpenSession(10, 0.1f);
        var sent = Once<IProcessingTask>(h => queue.BatchTaskComplete += h);
        queue.AddBatchItem(Command("a"));

        Assert.Equal(1, StoredOnServer(Wait(sent)));
    }

    [Fact]
    public void HashMismatchResendsTheBatchWithDescriptionsThenFails()
    {
        var queue = OpenSession(10);
        var sentBatches = new List<string>();
        // The recording handler keeps each batch body. The hash 7 leads to a mismatch, the queue
        // resends once with command descriptions, and only then raises ProcessingTaskError.
        HttpRequest.SetHandler(new BatchRecorder(sentBatches));
        queue.AddBatchItem(Command("a", 7));

        var failed = Once<IProcessingTask>(h => queue.ProcessingTaskError += h);
        queue.SendBatch();

        Assert.Equal(ServerError.HashMismatch, Wait(failed).Result.Error);
        Assert.Equal(2, sentBatches.Count);
        Assert.DoesNotContain("the a command", sentBatches[0]);
        Assert.Contains("the a command", sentBatches[1]);
    }

    class BatchRecorder : global::Server.ResponseHandler
    {
        private readonly List<string> _sent;

        public BatchRecorder(List<string> sent)
        {
            _sent = sent;
        }

        protected override void ProcessAction(HttpRequest request)
        {
            // Only batch requests are logged, under a lock because replies may arrive on other
            // threads. Every request is then let through.
            if (request is BatchRequest)
                lock (_sent)
                    _sent.Add(request.ResponseBody);
            ProcessDoneEvent(true);
        }
    }

    [Fact]
    public void SwitchSendsStoredItemsFirstThenSwitchesMapOrNpc()
    {
        var queue = OpenSession(10);
        var listener = new Listener();
        queue.SetProcessingListener(listener);
        queue.AddBatchItem(Command("a"));
        queue.AddBatchItem(Command("b"));
        var started = Once<IProcessingTask>(h => queue.SwitchRoomTaskStarted += h);
        var switched = Once<IProcessingTask>(h => queue.SwitchRoomTaskComplete += h);

        // The two stored items go out as a batch first, so the switched state reports two commands
        // in room map-2.
        queue.SendSwitch("map-2");

        Wait(started);
        var state = (Dictionary<string, object>) Wait(switched).Response["state"];
        Assert.Equal("map-2", state["room"]);
        Assert.Equal(2, state["commands"]);
        Assert.Equal(new[] { UrlType.Batch, UrlType.SwitchRoom }, listener.Actions);

        // Passing true switches to an NPC, which the server reports with an "npc:" prefix.
        var npc = queue.SendSwitch("boss", true);
        var npcState = (Dictionary<string, object>) Wait(Once<IProcessingTask>(h => npc.Complete += h)).Response["state"];
        Assert.Equal("npc:boss", npcState["room"]);
    }

    [Fact]
    public void RunningTasksAreListedWithTheirStartTime()
    {
        // The silent port accepts connections but never answers, so init stays running long enough
        // to inspect it. A retry count of 0 keeps it from repeating.
        var port = SilentPort();
        HttpRequest.SetHelper(new RequestSettings(AddressOf(port), 0));
        var queue = new ProcessingQueue(10, "u1", "key");
        var before = (int) Time.time;

        var init = queue.SendInit(false, "build-1");

        // The start time is Time.time truncated to whole seconds, so it must fall between the
        // readings taken before and after the send.
        Assert.Equal(new IProcessingTask[] { init }, queue.GetRunningTasks());
        var started = queue.GetRunningTasksTimeStart().Single();
        Assert.InRange(started, before, (int) Time.time);
        // Stopping the task and the listener ends the pending connection.
        init.Stop();
        port.Stop();
    }
}
