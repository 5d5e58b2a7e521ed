/*
 * Reconciles a newly connected primary social account with the current AuthData. With no stored
 * link for its code, or one pointing to another id, Auther reports which account owns the link and
 * the handler links it, resaves it, or shows a conflict dialog whose choice leads to linking,
 * switching to the other account or creating a new one. A matching stored link completes at once.
 */
using Elravan.Network;
using Elravan.Server;
using Elravan.Social;
using UnityEngine;

namespace Elravan.Auth
{
  internal class PrimaryAuthHandler : AuthHandlerBase
  {
    public PrimaryAuthHandler(
        IAuthManager authManager, 
        ISocialManager socialManager, 
        IOdinProvider odinProvider, 
        ILinkConflictResolverFactory uiFactory, 
        IAppReloader appReloader,
        AuthDataStorage storage,
        string linkCode,
        string linkId,
        object linkKey,
        bool isTester = false)
      : base(authManager, socialManager, odinProvider, uiFactory, appReloader, storage, linkCode, linkId, linkKey, isTester)
    {
    }

    public override void Start()
    {
      Debug.Log($"AuthHandler: {_linkCode} (primary) id = {_linkId} connected");
      _authData = _authManager.AuthData;
      
      var currentLink = _authData.GetLink(_linkCode);
      if (currentLink == null)
      {
        var auther = new Auther(_linkCode, _linkId, _linkKey);
        _request = auther;
        auther.Start(
          linkedData =>
          {
            // No account owns this link yet, so it is attached to the current user.
            if (linkedData == null)
            {
              LinkThis(_authData, CallComplete);
            }
            else if (linkedData.UserId == _authData.UserId)
            {
              ResaveLink();
            }
            else
            {
              // Another account owns the link; the relink dialog lets the player keep the current
              // user, which links it here, or switch to the other account.
              ShowSelectUi(_authData, linkedData, _uiFactory.CreatePrimaryRelink,
                selected =>
                {
                  if (selected.UserId == _authData.UserId)
                    LinkThis(_authData, CallComplete);
                  else
                    SelectOtherId(selected);
                });
            }
          }, CallError);
      }
      else if (currentLink != _linkId)
      {
        var auther = new Auther(_linkCode, _linkId, _linkKey);
        _request = auther;
        auther.Start(
          linkedData =>
          {
            // A null linkedData goes to the selector as well, because this code is already bound
            // locally to another id.
            if (linkedData != null && _authData.UserId == linkedData.UserId)
            {
              ResaveLink();
            }
            else
            {
              ShowSelectUi(_authData, linkedData, _uiFactory.CreatePrimarySelector,
                selected =>
                {
                  // A null choice creates a new account; choosing the current user keeps the
                  // stored link and logs out of the primary platform instead of relinking.
                  if (selected == null)
                    CreateNewId();
                  else if (selected.UserId == _authData.UserId)
                  {
                    _socialManager.Logout(_authManager.PrimaryPlatform);
                    CallComplete();
                  }
                  else
                    SelectOtherId(selected);
                });
            }
          }, CallError);
      }
      else
      {
        Debug.Log("Link is already in storage");
        CallComplete();
      }
    }
  }
}
