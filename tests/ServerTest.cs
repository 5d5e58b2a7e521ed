using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Elravan.Server;
using Elravan.Server.Result;
using Game;
using GameServer;
using Xunit;

/// <summary>
/// Starts a stand-in server for each test and points every request at it.
/// </summary>
public abstract class ServerTest : IDisposable
{
    protected readonly StandInServer Server = new StandInServer();

    protected ServerTest()
    {
        HttpRequest.SetHelper(new RequestSettings(Server.BaseAddress));
        HttpRequest.SetHandler(null);
    }

    public virtual void Dispose()
    {
        Server.Dispose();
    }

    protected static T Wait<T>(Task<T> task)
    {
        Assert.True(task.Wait(5000), "timed out");
        return task.Result;
    }

    protected static Task<T> Once<T>(Action<Action<T>> subscribe)
    {
        var done = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
        subscribe(value => done.TrySetResult(value));
        return done.Task;
    }

    /// <summary>
    /// Starts the request and tells whether it completed (true) or failed (false).
    /// </summary>
    protected static bool Run(HttpRequest request)
    {
        var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        request.Complete += _ => done.TrySetResult(true);
        request.Error += _ => done.TrySetResult(false);
        request.Start();
        return Wait(done.Task);
    }

    protected static AuthResult Register(string odin)
    {
        var request = new RegisterRequest(odin, "sig");
        Assert.True(Run(request));
        return request.Result;
    }

    /// <summary>
    /// A port that takes connections and never answers.
    /// </summary>
    protected static TcpListener SilentPort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        return listener;
    }

    protected static string AddressOf(TcpListener listener)
    {
        return "http://127.0.0.1:" + ((IPEndPoint) listener.LocalEndpoint).Port + "/";
    }
}
