using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
	/// <summary>
	/// Message listing activation of a card
	/// </summary>
	[Serializable]
	public class ActivateAbilityTargetCreatureMessage : ToOpponentMessage
	{
		public CardData card;
        public int targetCardId;
        /// <summary>
        /// A negative value means no sacrifice target was chosen.
        /// </summary>
        public int sacrificeTargetId;   // negative if not defined

        /// <summary>
        /// A parameterless constructor is needed so XmlSerializer can rebuild the message on the
        /// receiving side.
        /// </summary>
        public ActivateAbilityTargetCreatureMessage()
		{
		}
		
		public ActivateAbilityTargetCreatureMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	/// <summary>
	/// Reply to the client that the message has been received.
	/// </summary>
	[Serializable]
	public class ActivateAbilityTargetCreatureReply : ReplyMessage
	{
		public ActivateAbilityTargetCreatureReply()
		{
		}
	}
}
