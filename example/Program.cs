// Plays the game's part against the stand-ins: the account, a social link, a session with a few
// commands and a room switch, and one definition read from a record.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Elravan.Auth;
using Elravan.Server;
using Elravan.SharedLogic;
using Elravan.Social;
using evtedor.lanvetor.defTypes;
using Game;
using GameServer;

static class Program
{
    /// <summary>
    /// Turns a call that reports through a callback into a blocking one. Start gets a callback that
    /// completes the TaskCompletionSource, and the value passed to it is returned. TrySetResult
    /// lets a second call of the callback pass without throwing. If no call comes within 10000 ms,
    /// a TimeoutException is thrown.
    /// </summary>
    static T Await<T>(Action<Action<T>> start)
    {
        var done = new TaskCompletionSource<T>();
        start(value => done.TrySetResult(value));
        if (!done.Task.Wait(10000))
            throw new TimeoutException();
        return done.Task.Result;
    }

    static void Main()
    {
        // Disposing the server closes its listener, which makes the pending GetContextAsync in its
        // serve loop fail and the loop return.
        using (var server = new StandInServer())
        {
            HttpRequest.SetHelper(new RequestSettings(server.BaseAddress));

            var social = new SocialManager();
            var auth = new AuthManager(social, new OdinProvider("device-odin"), new ConflictUi(), new AppReloader(),
                SocialPlatform.Facebook, new List<SocialPlatform> { SocialPlatform.GameCenter });
            auth.Error += () => Console.WriteLine("Auth error");
            auth.NetworkError += code => Console.WriteLine("Network error: " + code);

            // The handler is added before InitialAuth runs, so a completion raised inside that
            // call still reaches Await.
            var account = Await<AuthData>(done => { auth.InitialAuthComplete += done; auth.InitialAuth(); });
            Console.WriteLine("Account: " + account.UserId);

            social.SetUp(SocialPlatform.Facebook, "fb-1001");
            social.Login(SocialPlatform.Facebook, false);
            account = Await<AuthData>(done => { auth.AuthComplete += done; auth.Auth(); });
            Console.WriteLine("Links: FB = " + account.GetLink(LinkCodes.Get(SocialPlatform.Facebook)) + ", ODIN = " + account.GetLink(LinkCodes.ODIN));

            var queue = new ProcessingQueue(2, account.UserId, account.AuthKey);
            var init = Await<IProcessingTask>(done => queue.SendInit(false, "logic-1").Complete += done);
            queue.SetSessionId((string) init.Response["sessionId"]);
            Console.WriteLine("Session: " + init.Response["sessionId"]);

            queue.SetAutoSending(false);
            queue.AddBatchItem(new BatchItem("buy", new Dictionary<string, object> { { "item", "sword" } }, "buys a sword"));
            queue.AddBatchItem(new BatchItem("equip", new Dictionary<string, object> { { "item", "sword" } }, "equips it"));
            queue.AddBatchItem(new BatchItem("move", new Dictionary<string, object> { { "to", "gate" } }, "walks to the gate"));
            var switched = Await<IProcessingTask>(done => queue.SendSwitch("forest").Complete += done);
            var state = (Dictionary<string, object>) switched.Response["state"];
            Console.WriteLine("Room: " + state["room"] + ", commands stored: " + state["commands"]);

            var product = new ProductDef(new Dictionary<string, object> { { "id", "gold-pack" }, { "amount", 250.0 }, { "type", "gold" } });
            Console.WriteLine("Definition: " + product.id + ", " + product.amount + " " + product.type + ", next: " + (product.nextId ?? "none"));
        }
    }
}
