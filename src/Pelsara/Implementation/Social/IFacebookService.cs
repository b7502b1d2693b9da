/*
 * Declares a Facebook service contract covering login, publish permissions, the local user,
 * friends and a score leaderboard. The action methods return void and report outcomes through
 * paired success and failure events, whose delegate types are declared on FacebookService. The
 * Cached properties expose user, friend and leaderboard data held by the service.
 */
using System.Collections.Generic;

namespace Pelsara.Implementation.Social {
    public interface IFacebookService {
        // Events
        event FacebookService.VoidDelegate OnLoginSuccessEvent;
        event FacebookService.ErrorDelegate OnLoginFailEvent;
        event FacebookService.VoidDelegate OnLogoutEvent;
        event FacebookService.VoidDelegate OnLoginWithPublishPermissionsSuccessEvent;
        event FacebookService.ErrorDelegate OnLoginWithPublishPermissionsFailEvent;
        event FacebookService.FacebookUserDelegate OnLocalUserLoadedSuccessEvent;
        event FacebookService.ErrorDelegate OnLocalUserLoadFailEvent;
        event FacebookService.FacebookUsersDelegate OnFriendsLoadedSuccessEvent;
        event FacebookService.ErrorDelegate OnFriendsLoadFailEvent;
        event FacebookService.FacebookUsersDelegate OnScoresLoadedSuccessEvent;
        event FacebookService.ErrorDelegate OnScoresLoadFailEvent;
        event FacebookService.VoidDelegate OnScoreSubmitSuccessEvent;
        event FacebookService.ErrorDelegate OnScoreSubmitFailEvent;
        // Local user data
        FacebookUser CachedLocalUser { get; }
        // Local user friends data
        List<FacebookUser> CachedFriends { get; }
        // Local user friends leaderboard.
        List<FacebookUser> CachedLeaderboard { get; }

        void Login();
        void LoginWithPublishPermissions();
        void LoadFriends();
        void ClearScoreData();
        /// <summary>
        /// The score is a long, so the signature accepts values beyond the int range.
        /// </summary>
        void SubmitHighscore(long score);
        void Logout();

        bool IsLoggedIn();
        /// <summary>
        /// Checked apart from IsLoggedIn, because publish permissions have their own login call and
        /// their own pair of events.
        /// </summary>
        bool HasPublishPermissions();

        void LoadMyInfo();
        void LoadScores();
    }
}
