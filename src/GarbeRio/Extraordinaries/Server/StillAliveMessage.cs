using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    /// <summary>
    /// Message listing that a player is still alive.
    /// </summary>
	[Serializable]
	public class StillAliveMessage : ToOpponentMessage
	{
		/// <summary>
		/// This message is a keep-alive relayed to the opponent and has no data fields.
		/// </summary>
		public StillAliveMessage()
		{
		}
		
		public StillAliveMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	/// <summary>
	/// Reply to the client that the message has been received.
	/// </summary>
	[Serializable]
	public class StillAliveReply : ReplyMessage
	{
		/// <summary>
		/// The reply only confirms receipt.
		/// </summary>
		public StillAliveReply()
		{
		}
	}

}
