/*
 * Defines a request to create a friend game with a chosen deck, and the reply that returns a game
 * code.
 */
using System;

using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    [Serializable]
    public class CreateFriendGameMessage : ToServerMessage
    {
        public int deckId;

        public CreateFriendGameMessage() : base()
        {
        }

        /// <summary>
        /// Passes the sender's session id to the base message.
        /// </summary>
        public CreateFriendGameMessage(int sessionIdP)
            : base(sessionIdP)
        {
        }
    }

    [Serializable]
    public class CreateFriendGameReply : ReplyMessage
    {
        public int gameCode;

        public CreateFriendGameReply() : base()
        {
        }
    }
}
