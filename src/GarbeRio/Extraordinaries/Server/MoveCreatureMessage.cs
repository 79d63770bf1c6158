using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
	/// <summary>
	/// Message listing moving of a creature
	/// </summary>
	[Serializable]
	public class MoveCreatureMessage : ToOpponentMessage
	{
        /// <summary>
        /// Which card was moved
        /// </summary>
		public int cardId;

        /// <summary>
        /// Where the card was moved
        /// </summary>
        public CoordinateData coordinate;

        /// <summary>
        /// Make sure never to copy references to messages!
        /// </summary>
		public MoveCreatureMessage()
		{
		}
		
        /// <summary>
        /// Make sure never to copy references to messages!
        /// </summary>
		public MoveCreatureMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	/// <summary>
	/// Reply to the client that the message has been received.
	/// </summary>
	[Serializable]
	public class MoveCreatureReply : ReplyMessage
	{
		/// <summary>
		/// The reply only confirms receipt and carries no move result.
		/// </summary>
		public MoveCreatureReply()
		{
		}
	}
}
