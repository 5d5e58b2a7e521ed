/*
 * Sends each request type to the ServerTest server and checks what it sends and how it parses the
 * reply. Later tests cover retries, error statuses and the response-handler chain. Run starts a
 * request and returns whether Complete or Error fired. Handlers installed with SetHandler and
 * AddHandler see each reply first and decide through ProcessDoneEvent whether the request's
 * callbacks run. RecordingHandler logs and decides at once, while HoldingHandler parks requests so
 * a test can release them one at a time.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Elravan.Network;
using Elravan.Server;
using Elravan.Server.Result;
using Game;
using Xunit;

public class RequestTests : ServerTest
{
    /// <summary>
    /// The property names match the keys of the private-info reply, which is read into this type.
    /// </summary>
    class PrivateRecord
    {
        public string userId { get; set; }
        public string authKey { get; set; }
    }

    class RecordingHandler : global::Server.ResponseHandler
    {
        private readonly string _name;
        private readonly bool _accept;
        public readonly List<string> Log;
        /// <summary>
        /// Set after each handled reply, so a test can wait until the handler has run even when no
        /// request callback fires.
        /// </summary>
        public readonly TaskCompletionSource<bool> Handled = new TaskCompletionSource<bool>();

        public RecordingHandler(string name, bool accept, List<string> log)
        {
            _name = name;
            _accept = accept;
            Log = log;
        }

        protected override void ProcessAction(HttpRequest request)
        {
            lock (Log)
                Log.Add(_name + ":" + request.GetType().Name);
            ProcessDoneEvent(_accept);
            Handled.TrySetResult(true);
        }
    }

    class HoldingHandler : global::Server.ResponseHandler
    {
        /// <summary>
        /// Requests wait here until the test calls Finish, because ProcessAction does not call
        /// ProcessDoneEvent itself.
        /// </summary>
        public readonly BlockingCollection<HttpRequest> Received = new BlockingCollection<HttpRequest>();

        protected override void ProcessAction(HttpRequest request)
        {
            Received.Add(request);
        }

        public HttpRequest Next()
        {
            HttpRequest request;
            // Waits up to five seconds for the next held request and fails the test otherwise.
            Assert.True(Received.TryTake(out request, 5000), "timed out");
            return request;
        }

        public void Finish(bool keepGoing)
        {
            ProcessDoneEvent(keepGoing);
        }
    }

    [Fact]
    public void EachRequestTypeSendsItsFieldsAndReadsItsResult()
    {
        var user = Register("odin-1");
        Assert.StartsWith("u", user.UserId);
        Assert.Equal(ServerError.None, user.Error);

        // Before any link exists, the check still completes but its result is null.
        var check = new CheckLinkRequest("FB", "fb-1", new Dictionary<string, string> { { "token", "t" } });
        Assert.True(Run(check));
        Assert.Null(check.Result);

        var link = new CreateLinkRequest(user.UserId, user.AuthKey, "FB", "fb-1", "token");
        Assert.True(Run(link));
        Assert.Equal(ServerError.None, link.Result.Error);

        // A wrong auth key still completes the request; the failure shows up in Result.Error as
        // AuthError.
        var wrongKey = new CreateLinkRequest(user.UserId, "wrong", "GC", "gc-1", "token");
        Assert.True(Run(wrongKey));
        Assert.Equal(ServerError.AuthError, wrongKey.Result.Error);

        check = new CheckLinkRequest("FB", "fb-1", "token");
        Assert.True(Run(check));
        Assert.Equal(user.UserId, check.Result.UserId);
        Assert.Equal(user.AuthKey, check.Result.AuthKey);

        var links = new GetLinksRequest(user.UserId);
        Assert.True(Run(links));
        Assert.Equal(new Dictionary<string, string> { { "FB", "fb-1" } }, links.Links);

        // Only fb-1 is linked, so exactly one player comes back.
        var linkUsers = new LinkUsersRequest(new Dictionary<string, List<string>> { { "FB", new List<string> { "fb-1", "fb-2" } } });
        Assert.True(Run(linkUsers));
        Assert.Equal("fb-1", linkUsers.PlayerInfos[user.UserId]["FB"]);
        Assert.Single(linkUsers.PlayerInfos);

        // The unknown id "nobody" is left out of the result.
        var players = new PlayerInfoRequest<Dictionary<string, object>>(new[] { user.UserId, "nobody" });
        Assert.True(Run(players));
        Assert.Equal(user.UserId, players.PlayerInfos[user.UserId]["userId"]);
        Assert.Single(players.PlayerInfos);

        var privateInfo = new PrivateInfoRequest<PrivateRecord>(user.UserId, user.AuthKey);
        Assert.True(Run(privateInfo));
        Assert.Equal(user.AuthKey, privateInfo.PrivateInfo.authKey);

        var init = new InitRequest(user.UserId, user.AuthKey, "build-1");
        Assert.True(Run(init));
        var sessionId = (string) init.JsonBody["sessionId"];

        // The receipt is refused until the server marks it paid. The same receipt then succeeds,
        // this time with null extra data.
        var payment = new PaymentRequest(sessionId, "receipt-1", new Dictionary<string, string> { { "store", "test" } });
        Assert.True(Run(payment));
        Assert.Equal(ServerError.PaymentError, payment.Result.Error);
        Server.MarkPaid("receipt-1");
        payment = new PaymentRequest(sessionId, "receipt-1", null);
        Assert.True(Run(payment));
        Assert.Equal(ServerError.None, payment.Result.Error);

        var status = new StatusRequest();
        Assert.True(Run(status));
        Assert.Equal("ok", status.JsonBody["status"]);

        // A plain HttpRequest to the status URL, whose reply includes a session count of 1.
        var get = new HttpRequest(UrlType.Status, "status", "GET");
        Assert.True(Run(get));
        Assert.Equal(1, get.JsonBody["sessions"]);
        var versioned = new HttpRequest(UrlType.Status, "status", "GET", 3);
        Assert.True(Run(versioned));
        Assert.Equal("ok", versioned.JsonBody["status"]);
    }

    [Fact]
    public void NetworkFailureIsRetriedMaxRetriesTimesThenReported()
    {
        var port = SilentPort();
        var attempts = 0;
        // Accepts and closes each connection, counting them. Stopping the listener makes
        // AcceptTcpClient throw, which ends the loop.
        Task.Run(() =>
        {
            while (true)
            {
                try
                {
                    port.AcceptTcpClient().Close();
                    Interlocked.Increment(ref attempts);
                }
                catch
                {
                    return;
                }
            }
        });
        // Two retries with a 0.05 second delay: the first attempt plus two retries gives three
        // connections before NoResponse is reported.
        HttpRequest.SetHelper(new RequestSettings(AddressOf(port), 2, 0.05f));

        var request = new StatusRequest();
        Assert.False(Run(request));
        Assert.Equal(3, attempts);
        Assert.Equal(LoaderErrorCode.NoResponse, request.ErrorCode);
        port.Stop();
    }

    [Fact]
    public void ErrorStatusIsReportedAtOnce()
    {
        // Three retries ten seconds apart would take at least 30 seconds, so finishing in under
        // five shows that an error status is not retried.
        HttpRequest.SetHelper(new RequestSettings(Server.BaseAddress, 3, 10f));
        var clock = Stopwatch.StartNew();

        var request = new HttpRequest(UrlType.Cdn, "cdn");
        Assert.False(Run(request));
        Assert.Equal(LoaderErrorCode.Request, request.ErrorCode);
        Assert.True(clock.Elapsed.TotalSeconds < 5);
    }

    [Fact]
    public void HandlersRunInnermostFirstAndPassTheReplyOn()
    {
        var log = new List<string>();
        // SetHandler installs outer and AddHandler adds inner, which runs first. Because inner
        // accepts, the reply passes on to outer.
        HttpRequest.SetHandler(new RecordingHandler("outer", true, log));
        HttpRequest.AddHandler(new RecordingHandler("inner", true, log));

        Assert.True(Run(new StatusRequest()));
        Assert.Equal(new[] { "inner:StatusRequest", "outer:StatusRequest" }, log);
    }

    [Fact]
    public void RejectingHandlerDropsTheCallbacks()
    {
        var handler = new RecordingHandler("reject", false, new List<string>());
        HttpRequest.SetHandler(handler);
        var request = new StatusRequest();
        var called = false;
        // The handler rejects the reply, so neither callback may run and both events end up
        // cleared.
        request.Complete += _ => called = true;
        request.Error += _ => called = true;

        request.Start();
        // Waits on the handler's own signal because no request callback will fire.
        Wait(handler.Handled.Task);

        Assert.False(called);
        Assert.Null(request.Complete);
        Assert.Null(request.Error);
    }

    [Fact]
    public void ReplyThatComesWhileTheHandlerIsBusyWaitsForItsOwnVerdict()
    {
        var handler = new HoldingHandler();
        HttpRequest.SetHandler(handler);
        var first = new StatusRequest();
        var second = new StatusRequest();
        var firstDone = Once<HttpRequest>(done => first.Complete += done);
        var secondCompleted = false;
        second.Complete += _ => secondCompleted = true;

        first.Start();
        Assert.Same(first, handler.Next());
        second.Start();
        // A non-null JsonBody shows the second reply arrived while the first was still held. It
        // reaches the handler only after the first is finished.
        Assert.True(SpinWait.SpinUntil(() => second.JsonBody != null, 5000));
        handler.Finish(true);
        Wait(firstDone);

        Assert.Same(second, handler.Next());
        // Rejecting the second request drops its Complete callback, even though the first request
        // was accepted.
        handler.Finish(false);
        Assert.False(secondCompleted);
        Assert.Null(second.Complete);
    }
}
