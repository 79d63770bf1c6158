/*
 * Defines a forfeit message and its empty acknowledgement; unlike the friend-game requests, it
 * derives from the opponent-bound message type.
 */
using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    /// <summary>
    /// Message listing forfeiting of a game
    /// </summary>
	[Serializable]
	public class ForfeitMessage : ToOpponentMessage
	{
        public ForfeitMessage() : base()
		{
		}
		
        public ForfeitMessage(int sessionIdP)
            : base(sessionIdP)
		{
		}
	}
	
	[Serializable]
	public class ForfeitReply : ReplyMessage
	{
		public ForfeitReply()
		{
		}
	}
}
