using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
	/// <summary>
	/// Message listing ending of a turn
	/// </summary>
	[Serializable]
	public class EndTurnMessage : ToOpponentMessage
	{
		/// <summary>
		/// The message carries no fields, because ending a turn needs only the session id.
		/// </summary>
		public EndTurnMessage()
		{
		}
		
		public EndTurnMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	/// <summary>
	/// Reply to the client that the message has been received.
	/// </summary>
	[Serializable]
	public class EndTurnReply : ReplyMessage
	{
		/// <summary>
		/// The reply only confirms receipt.
		/// </summary>
		public EndTurnReply()
		{
		}
	}
}
