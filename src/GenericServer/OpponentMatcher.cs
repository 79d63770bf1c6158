using System.Collections.Generic;

namespace GenericServer
{
    /// <summary>
    /// Each implementation pairs sessions into games; there are friend and random matchers.
    /// </summary>
    public interface OpponentMatcher
    {
        /// <summary>
        /// Select an opponent from a list of opponents for a player.
        /// Should return the selected opponent, or NULL if no match is found.
        /// </summary>
        Session findMatch(Session playerSession, List<Session> opponentSessions);

        /// <summary>
        /// Handle closing of the session of the player
        /// </summary>
        ReplyMessage sessionClosed(Session session);

        /// <summary>
        /// Check whether the player of the session has a game
        /// </summary>
        bool sessionPlayerHasGame(Session session);

        /// <summary>
        /// Handles game expire when the opponent has stopped communicating and we're polling for new messages
        /// </summary>
        ReplyMessage isGameExpiredDuringPolling(Session session);

        /// <summary>
        /// Some time prior to getting a game ready, it is necessary to create and lock the game destroying monitor. This is done internally at the friend game matcher, or externally by the random game matcher via this method.
        /// </summary>
        void WaitForGameHandlerLock(Session session);

        /// <summary>
        /// Checks whether a client version string may be matched.
        /// </summary>
        bool IsVersionOk(string version);
    }
}
