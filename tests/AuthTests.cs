using System;
using System.Collections.Generic;
using System.Threading;
using Elravan.Auth;
using Elravan.Network;
using Elravan.Server;
using Elravan.Server.Result;
using Elravan.Social;
using Game;
using Xunit;

public class AuthTests : ServerTest
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with fresh Social, Ui and
    /// Reloader objects.
    /// </summary>
    readonly SocialManager Social = new SocialManager();
    readonly ConflictUi Ui = new ConflictUi();
    readonly AppReloader Reloader = new AppReloader();

    public AuthTests()
    {
        // A stored account outlives its manager, as the fresh-manager reads below show. Without
        // this Clear, a test would start from an earlier test's account.
        NewManager("odin-me").Clear();
    }

    AuthManager NewManager(string odin)
    {
        // Facebook is the primary platform, and GameCenter and Google are secondary: a Facebook
        // conflict shows a Primary resolver, and a GameCenter conflict shows a Secondary one.
        return new AuthManager(Social, new OdinProvider(odin), Ui, Reloader, SocialPlatform.Facebook,
            new List<SocialPlatform> { SocialPlatform.GameCenter, SocialPlatform.Google });
    }

    void LogIn(SocialPlatform platform, string id)
    {
        Social.SetUp(platform, id);
        Social.Login(platform, false);
    }

    static AuthData InitialAuth(AuthManager manager)
    {
        // The handler is added before the call, so a completion raised inside InitialAuth is not
        // missed.
        var done = Once<AuthData>(h => manager.InitialAuthComplete += h);
        manager.InitialAuth();
        return Wait(done);
    }

    static AuthData Auth(AuthManager manager, bool requestAuthLinks = true)
    {
        var done = Once<AuthData>(h => manager.AuthComplete += h);
        manager.Auth(requestAuthLinks);
        return Wait(done);
    }

    void WaitForReloads(int reloads)
    {
        // Polls for up to 5 s and fails with "no reload" if the count never reaches the expected
        // value.
        Assert.True(SpinWait.SpinUntil(() => Reloader.Reloads == reloads, 5000), "no reload");
    }

    static Dictionary<string, string> ServerLinks(string userId)
    {
        var request = new GetLinksRequest(userId);
        Assert.True(Run(request));
        return request.Links;
    }

    /// <summary>
    /// Links the code and id to the user on the server directly, bypassing AuthManager. The user is
    /// returned so calls can be chained, as in Linked(Linked(...)).
    /// </summary>
    static AuthResult Linked(AuthResult user, string code, string id)
    {
        Assert.True(Run(new CreateLinkRequest(user.UserId, user.AuthKey, code, id, "token")));
        return user;
    }

    [Fact]
    public void FirstStartRegistersAndLaterStartsReuseTheStoredAccount()
    {
        var saved = 0;
        var first = NewManager("odin-me");
        first.AuthDataSaved += () => saved++;
        var me = InitialAuth(first);
        Assert.Equal(1, saved);

        var second = NewManager("odin-me");
        AuthData again = null;
        // The assertions follow InitialAuth at once with no wait, so a start that finds a stored
        // account must complete within the call.
        second.InitialAuthComplete += data => again = data;
        second.InitialAuth();
        Assert.Equal(me.UserId, again.UserId);
        Assert.Equal(me.AuthKey, again.AuthKey);
        var status = new StatusRequest();
        Assert.True(Run(status));
        // One user on the server shows that the second start registered nothing.
        Assert.Equal(1, status.JsonBody["users"]);
    }

    [Fact]
    public void AuthLinksOdinPrimaryAndSecondaryThenResavesWhatTheServerHas()
    {
        var manager = NewManager("odin-me");
        var me = InitialAuth(manager);
        LogIn(SocialPlatform.Facebook, "fb-1");
        LogIn(SocialPlatform.Google, "g-1");

        var data = Auth(manager);
        // The codes come out as ODIN from the provider, FB for Facebook and GGS for Google. The
        // empty log shows that no other account held these ids.
        var expected = new Dictionary<string, string> { { "ODIN", "odin-me" }, { "FB", "fb-1" }, { "GGS", "g-1" } };
        Assert.Equal(expected, data.Links);
        Assert.Equal(expected, ServerLinks(me.UserId));
        Assert.Empty(Ui.Log);

        // The GC link is made for this same account on the server first, so logging into
        // GameCenter gives no conflict. Auth(false) still saves the server's links, which is how
        // the fresh manager sees gc-1.
        Linked(new AuthResult { UserId = me.UserId, AuthKey = me.AuthKey }, "GC", "gc-1");
        LogIn(SocialPlatform.GameCenter, "gc-1");
        Auth(manager, false);
        Assert.Equal("gc-1", NewManager("odin-me").AuthData.GetLink("GC"));
        Assert.Empty(Ui.Log);
    }

    [Fact]
    public void KeepingTheCurrentAccountLinksItOrLogsThePrimaryOut()
    {
        // Another account owns fb-1 and gc-1. Keeping the current account relinks both ids to it,
        // and the server removes them from their earlier owner, which leaves the other account
        // with no links.
        var other = Linked(Linked(Register("odin-other"), "FB", "fb-1"), "GC", "gc-1");
        var manager = NewManager("odin-me");
        var me = InitialAuth(manager);
        LogIn(SocialPlatform.Facebook, "fb-1");
        LogIn(SocialPlatform.GameCenter, "gc-1");
        Ui.Choice = ConflictChoice.Current;

        var data = Auth(manager);
        Assert.Equal(me.UserId, data.UserId);
        Assert.Equal(new[] { "PrimaryRelink", "Loading", "Loaded", "SecondaryRelink", "Loading", "Loaded" }, Ui.Log);
        Assert.Equal("fb-1", ServerLinks(me.UserId)["FB"]);
        Assert.Empty(ServerLinks(other.UserId));

        Ui.Log.Clear();
        // These ids belong to no account but differ from this account's links, so the Selector
        // kinds are shown. Keeping the current account logs the primary platform out and keeps
        // fb-1, while the secondary id gc-9 is linked.
        LogIn(SocialPlatform.Facebook, "fb-9");
        LogIn(SocialPlatform.GameCenter, "gc-9");
        data = Auth(manager, false);
        Assert.Equal(new[] { "PrimarySelector", "Loading", "Loaded", "SecondarySelector", "Loading", "Loaded" }, Ui.Log);
        Assert.False(Social.IsLoggedIn(SocialPlatform.Facebook));
        Assert.Equal("fb-1", data.GetLink("FB"));
        Assert.Equal("gc-9", data.GetLink("GC"));
    }

    [Fact]
    public void SwitchingToTheOtherAccountStoresItAndReloads()
    {
        var other = Linked(Register("odin-other"), "FB", "fb-1");
        var manager = NewManager("odin-me");
        InitialAuth(manager);
        LogIn(SocialPlatform.Facebook, "fb-1");
        Ui.Choice = ConflictChoice.Other;

        // Choosing the other account ends in a reload rather than an AuthComplete, so the test
        // waits on the reload count.
        manager.Auth();
        WaitForReloads(1);
        var reloaded = NewManager("odin-me");
        Assert.Equal(other.UserId, reloaded.AuthData.UserId);
        Assert.Equal(other.AuthKey, reloaded.AuthData.AuthKey);
        Assert.Equal(new[] { "PrimaryRelink", "Loading", "Loaded" }, Ui.Log);

        // The reloaded manager meets a secondary conflict over gc-1. Its resolver is the fourth
        // log entry, after the three from the first round.
        var third = Linked(Register("odin-third"), "GC", "gc-1");
        LogIn(SocialPlatform.GameCenter, "gc-1");
        reloaded.Auth(false);
        WaitForReloads(2);
        Assert.Equal(third.UserId, NewManager("odin-me").AuthData.UserId);
        Assert.False(Social.IsLoggedIn(SocialPlatform.Facebook));
        Assert.Equal("SecondaryRelink", Ui.Log[3]);
    }

    [Fact]
    public void ChoosingANewAccountRegistersLinksStoresAndReloads()
    {
        var manager = NewManager("odin-me");
        var me = InitialAuth(manager);
        LogIn(SocialPlatform.Facebook, "fb-1");
        Auth(manager);
        // fb-2 differs from this account's fb-1, and choosing New registers a fresh account. On
        // the server that account holds only the FB link, with no ODIN link.
        LogIn(SocialPlatform.Facebook, "fb-2");
        Ui.Choice = ConflictChoice.New;

        manager.Auth(false);
        WaitForReloads(1);
        var created = NewManager("odin-me").AuthData;
        Assert.NotEqual(me.UserId, created.UserId);
        Assert.Equal("fb-2", created.GetLink("FB"));
        Assert.Equal(new Dictionary<string, string> { { "FB", "fb-2" } }, ServerLinks(created.UserId));
        Assert.Equal(new[] { "PrimarySelector", "Loading", "Loaded" }, Ui.Log);

        var reloaded = NewManager("odin-me");
        LogIn(SocialPlatform.GameCenter, "gc-1");
        Auth(reloaded, false);
        LogIn(SocialPlatform.GameCenter, "gc-2");
        reloaded.Auth(false);
        WaitForReloads(2);
        var second = NewManager("odin-me").AuthData;
        Assert.NotEqual(created.UserId, second.UserId);
        Assert.Equal("gc-2", second.GetLink("GC"));
        Assert.False(Social.IsLoggedIn(SocialPlatform.Facebook));
        Assert.Equal("SecondarySelector", Ui.Log[3]);
    }

    [Fact]
    public void ClearForgetsTheStoredAccount()
    {
        var manager = NewManager("odin-me");
        var me = InitialAuth(manager);

        manager.Clear();
        Assert.Null(manager.AuthData);
        var next = NewManager("odin-me");
        Assert.Null(next.AuthData);
        Assert.NotEqual(me.UserId, InitialAuth(next).UserId);
    }

    [Fact]
    public void FailuresAreReportedAsErrorOrNetworkError()
    {
        // An empty ODIN ends in Error, not in NetworkError.
        var rejected = NewManager("");
        var error = Once<bool>(h => rejected.Error += () => h(true));
        rejected.InitialAuth();
        Assert.True(Wait(error));

        var port = SilentPort();
        var closed = AddressOf(port);
        port.Stop();
        // No one listens at that address, and zero retries make the failure come at once, reported
        // as NoResponse.
        HttpRequest.SetHelper(new RequestSettings(closed, 0));
        var offline = NewManager("odin-me");
        var networkError = Once<LoaderErrorCode>(h => offline.NetworkError += h);
        offline.InitialAuth();
        Assert.Equal(LoaderErrorCode.NoResponse, Wait(networkError));
    }
}
