/*
 * Defines a request to cancel a friend game, built with a session id, and the empty reply type
 * that acknowledges it.
 */
using System;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    [Serializable]
    public class CancelFriendGameMessage : ToServerMessage
    {
        public CancelFriendGameMessage() : base()
        {
        }

        /// <summary>
        /// Passes the sender's session id to the base message.
        /// </summary>
        public CancelFriendGameMessage(int sessionIdP)
            : base(sessionIdP)
        {
        }            
    }

    [Serializable]
    public class CancelFriendGameReply : ReplyMessage
    {
        public CancelFriendGameReply(): base()
        {
        }
    }
}
