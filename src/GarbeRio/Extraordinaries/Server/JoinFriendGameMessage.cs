/*
 * Defines a request to join an existing friend game by its code with a chosen deck, and an empty
 * reply acknowledging it.
 */
using System;

using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    [Serializable]
    public class JoinFriendGameMessage : ToServerMessage
    {
        /// <summary>
        /// Code of the game to join.
        /// </summary>
        public int gameCode;
        public int deckID;

        public JoinFriendGameMessage() : base()
        {
        }

        public JoinFriendGameMessage(int sessionIdP)
            : base(sessionIdP)
        {
        }
    }

    [Serializable]
    public class JoinFriendGameReply : ReplyMessage
    {
        public JoinFriendGameReply() : base()
        {
        }
    }
}
