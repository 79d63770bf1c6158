using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
	/// <summary>
	/// Message listing usage of card
	/// </summary>
	[Serializable]
	public class DeployCreatureMessage : ToOpponentMessage
	{
		/// <summary>
		/// Sent to the opponent together with the board position where the card was deployed.
		/// </summary>
		public CardData card;
        public CoordinateData coordinate;

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to deserialize the message.
		/// </summary>
		public DeployCreatureMessage()
		{
		}
		
		public DeployCreatureMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	/// <summary>
	/// Reply to the client that the message has been received.
	/// </summary>
	[Serializable]
	public class DeployCreatureReply : ReplyMessage
	{
		public DeployCreatureReply()
		{
		}
	}
}
