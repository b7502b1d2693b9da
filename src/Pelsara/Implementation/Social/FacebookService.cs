// Stand-in for the Facebook sign-in service: the player is never logged in, so every request fails.
using System.Collections.Generic;

namespace Pelsara.Implementation.Social
{
    /// <summary>
    /// Reports the player as never logged in and without publish permissions. Each login, load or
    /// submit request answers within the same call by raising its fail event with one fixed error
    /// message. No success event is ever raised.
    /// </summary>
    public class FacebookService : IFacebookService
    {
        public delegate void VoidDelegate();
        public delegate void ErrorDelegate(string error);
        public delegate void FacebookUserDelegate(FacebookUser user);
        public delegate void FacebookUsersDelegate(List<FacebookUser> users);

        /// <summary>
        /// The error text that every fail event carries.
        /// </summary>
        private const string NOT_LOGGED_IN_ERROR = "Not logged in";

        public event VoidDelegate OnLoginSuccessEvent;
        public event ErrorDelegate OnLoginFailEvent;
        public event VoidDelegate OnLogoutEvent;
        public event VoidDelegate OnLoginWithPublishPermissionsSuccessEvent;
        public event ErrorDelegate OnLoginWithPublishPermissionsFailEvent;
        public event FacebookUserDelegate OnLocalUserLoadedSuccessEvent;
        public event ErrorDelegate OnLocalUserLoadFailEvent;
        public event FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
        public event ErrorDelegate OnFriendsLoadFailEvent;
        public event FacebookUsersDelegate OnScoresLoadedSuccessEvent;
        public event ErrorDelegate OnScoresLoadFailEvent;
        public event VoidDelegate OnScoreSubmitSuccessEvent;
        public event ErrorDelegate OnScoreSubmitFailEvent;

        /// <summary>
        /// Never filled, so CachedFriends stays empty. Both lists are handed out by reference
        /// through the properties below, and ClearScoreData empties the leaderboard one.
        /// </summary>
        private List<FacebookUser> cachedFriends = new List<FacebookUser>();
        private List<FacebookUser> cachedLeaderboard = new List<FacebookUser>();

        /// <summary>
        /// No local user is ever loaded, so this is always null.
        /// </summary>
        public FacebookUser CachedLocalUser { get { return null; } }
        public List<FacebookUser> CachedFriends { get { return cachedFriends; } }
        public List<FacebookUser> CachedLeaderboard { get { return cachedLeaderboard; } }

        public void Login()
        {
            DispatchError(OnLoginFailEvent);
        }

        public void LoginWithPublishPermissions()
        {
            DispatchError(OnLoginWithPublishPermissionsFailEvent);
        }

        public void LoadFriends()
        {
            DispatchError(OnFriendsLoadFailEvent);
        }

        public void ClearScoreData()
        {
            cachedLeaderboard.Clear();
        }

        public void SubmitHighscore(long score)
        {
            DispatchError(OnScoreSubmitFailEvent);
        }

        /// <summary>
        /// Does nothing, and OnLogoutEvent is never raised.
        /// </summary>
        public void Logout()
        {
        }

        public bool IsLoggedIn()
        {
            return false;
        }

        public bool HasPublishPermissions()
        {
            return false;
        }

        public void LoadMyInfo()
        {
            DispatchError(OnLocalUserLoadFailEvent);
        }

        public void LoadScores()
        {
            DispatchError(OnScoresLoadFailEvent);
        }

        /// <summary>
        /// With no subscribers the event is null and nothing happens, so a request made before
        /// anyone subscribes fails silently. Any handlers run synchronously, before the request
        /// method returns.
        /// </summary>
        private static void DispatchError(ErrorDelegate errorEvent)
        {
            if (errorEvent != null)
                errorEvent(NOT_LOGGED_IN_ERROR);
        }
    }
}
