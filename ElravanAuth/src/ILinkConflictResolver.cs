/*
 * Defines the conflict UI: a resolver shows the current and another account and returns the chosen
 * one by callback, while the factory builds four resolver variants and a loading indicator.
 */
using System;

namespace Elravan.Auth
{
  public interface ILinkConflictResolver
  {
    void Show(AuthData current, AuthData other, Action<AuthData> onResolved);
  }

  public interface ILinkConflictResolverFactory
  {
    ILinkConflictResolver CreatePrimarySelector();
    ILinkConflictResolver CreatePrimaryRelink();
    ILinkConflictResolver CreateSecondarySelector();
    ILinkConflictResolver CreateSecondaryRelink();

    ILoadingUiPresenter CreateLoadingUi();
  }

  public interface ILoadingUiPresenter
  {
    void Show();
    void Close();
  }
}
