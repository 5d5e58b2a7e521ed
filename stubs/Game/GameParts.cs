// Stand-ins for what the game hands to AuthManager: the device's ODIN, the app reloader (it counts
// its reloads) and the conflict UI, which answers with the choice set up beforehand and shows a
// loading presenter.
using System;
using System.Collections.Generic;
using Elravan.Auth;

namespace Game
{
  public class OdinProvider : IOdinProvider
  {
    private readonly string _odin;

    public OdinProvider(string odin)
    {
      _odin = odin;
    }

    public string GetOdin()
    {
      return _odin;
    }
  }

  public class AppReloader : IAppReloader
  {
    public int Reloads { get; private set; }

    public void ReloadApp()
    {
      Reloads++;
    }
  }

  public enum ConflictChoice
  {
    Current,
    Other,
    New,
  }

  public class ConflictUi : ILinkConflictResolverFactory, ILoadingUiPresenter
  {
    /// <summary>
    /// What was shown, in order: the kind of each conflict (PrimarySelector, PrimaryRelink, ...),
    /// "Loading" and "Loaded" for the loading presenter.
    /// </summary>
    public readonly List<string> Log = new List<string>();

    public ConflictChoice Choice { get; set; }

    public ILinkConflictResolver CreatePrimarySelector() { return new Resolver(this, "PrimarySelector"); }
    public ILinkConflictResolver CreatePrimaryRelink() { return new Resolver(this, "PrimaryRelink"); }
    public ILinkConflictResolver CreateSecondarySelector() { return new Resolver(this, "SecondarySelector"); }
    public ILinkConflictResolver CreateSecondaryRelink() { return new Resolver(this, "SecondaryRelink"); }

    public ILoadingUiPresenter CreateLoadingUi()
    {
      return this;
    }

    public void Show()
    {
      Log.Add("Loading");
    }

    public void Close()
    {
      Log.Add("Loaded");
    }

    private class Resolver : ILinkConflictResolver
    {
      private readonly ConflictUi _ui;
      private readonly string _kind;

      public Resolver(ConflictUi ui, string kind)
      {
        _ui = ui;
        _kind = kind;
      }

      public void Show(AuthData current, AuthData other, Action<AuthData> onResolved)
      {
        _ui.Log.Add(_kind);
        onResolved(_ui.Choice == ConflictChoice.Current ? current : _ui.Choice == ConflictChoice.Other ? other : null);
      }
    }
  }
}
