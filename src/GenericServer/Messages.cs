/*
 * Holds the shared message plumbing: the abstract Message hierarchy, per-session state and the
 * text codec. MessageSerializer writes a message as its full type name, an '&', and XmlSerializer
 * output. MessageDeserializer splits at the first '&', resolves the type, checks that it is a
 * concrete Message, deserializes it, and throws MessageErrorException when the result reports an
 * error. Session tracks idle timestamps and keeps an outgoing queue numbered downward from
 * int.MaxValue, whose head is removed only when the client's acknowledged sequence matches it. It
 * also keeps the last reply for a repeated sequence. The timestamp, queue, reply and
 * user-information methods lock on the Session instance.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Collections.Generic;
using GarbeRio.Extraordinaries.Server;

namespace GenericServer
{
	public class Session
	{
		public int id;
		public int chosenDeck;

        /// <summary>
        /// Compared with whole seconds since lastFriendGamePollTime; being const, unlike the static
        /// MaxQuickmatchQueueIdleTime, it cannot be changed at run time.
        /// </summary>
        public const int MaxFriendGameQueueIdleTime = 10; // seconds
        
        /// <summary>
        /// A separate public lock object; the Session methods here lock on the instance itself, so
        /// holding processMessageLock does not block them.
        /// </summary>
        public object processMessageLock = new object();

        private UserInformation userInfo = new UserInformation();

		private bool loggedOut;

		private DateTime lastMessageTime;

        private bool inQuickmatchQueue;
        private DateTime lastQuickmatchPollTime;
        private bool isWaitingForFriendGame;
        private DateTime lastFriendGamePollTime;

        /// <summary>
        /// Pairs the last reply with the request sequence it answered; as a default struct it
        /// starts at sequence 0 with a null message, so GetCachedReply(0) returns null before any
        /// reply is stored.
        /// </summary>
        private struct NumberedMessage
        {
            public int sequence;
            public Message message;
        }
        private NumberedMessage previousReply;
        
        /// <summary>
        /// Counts down: the first queued message gets 2147483647, the next 2147483646, and so on.
        /// </summary>
        private int sequenceGenerator = int.MaxValue;
        private List<Message> queuedMessages = new List<Message>();
		
		public DateTime joinedQueue;
		
		/// <summary>
		/// lastFriendGamePollTime is left at its default here, so updateLastFriendGamePollTime has
		/// to run before isFriendGameQueueingTimedOut gives a meaningful answer.
		/// </summary>
		public Session(int newSessionIdP , int userIdP)
		{
			loggedOut = false;
			id = newSessionIdP;
            this.userInfo.userId = userIdP;
            inQuickmatchQueue = false;
			updateLastMessageTime();
            updateLastQuickmatchPollTime();
		}
		
		public void setLoggedOut(bool loggedOutP)
		{
			loggedOut = loggedOutP;
		}

        public void setInQuickmatchQueue(bool value)
        {
            inQuickmatchQueue = value;
        }

        public bool isInQuickmatchQueue()
        {
            return inQuickmatchQueue;
        }

        public bool IsWaitingForFriendGame
        {
            get { return isWaitingForFriendGame; }
            set { isWaitingForFriendGame = value; }
        }

        public bool isLoggedOut()
		{
			return loggedOut;
		}

        public void updateLastQuickmatchPollTime()
        {
            lock (this) lastQuickmatchPollTime = DateTime.Now;
        }

        public bool isQuicmatchQueueingTimedOut()
        {
            // Convert.ToInt32 rounds the elapsed seconds to the nearest integer, so with the limit
            // of 10 a gap of 10.4 s rounds to 10 and is not timed out, while 10.6 s rounds to 11
            // and is.
            lock (this) return MaxQuickmatchQueueIdleTime < Convert.ToInt32((DateTime.Now - lastQuickmatchPollTime).TotalSeconds);
        }

        public void updateLastFriendGamePollTime()
        {
            lock (this) lastFriendGamePollTime = DateTime.Now;
        }

        public bool isFriendGameQueueingTimedOut()
        {
            lock (this) return MaxFriendGameQueueIdleTime < Convert.ToInt32((DateTime.Now - lastFriendGamePollTime).TotalSeconds);
        }

        public void updateLastMessageTime()
        {
            lock (this) lastMessageTime = DateTime.Now;
        }

        /// <summary>
        /// Static and not readonly, so changing it changes the timeout check of every session at
        /// once.
        /// </summary>
        public static int MaxSessionIdleTime = 3600; // seconds
        public static int MaxQuickmatchQueueIdleTime = 10; // seconds
        
        public bool isTimedOut()
        {
            // With the 3600 second limit, 3600.4 s of idleness rounds to 3600 and the session
            // stays alive; 3600.6 s rounds to 3601 and it times out.
            lock (this) return MaxSessionIdleTime < Convert.ToInt32((DateTime.Now - lastMessageTime).TotalSeconds);
        }

        public void addMessage(Message origMsg)
        {
            lock (this)
            {
                ToOpponentMessage msg = origMsg as ToOpponentMessage;
                if (msg != null) msg.sessionId = 0; // don't waste bandwith sending sessionIds back to the client

                // Overwrites any sequence already on the message, and like the sessionId clearing
                // it changes the caller's own object.
                origMsg.sequence = sequenceGenerator;
                sequenceGenerator--;
                queuedMessages.Add(origMsg);
            }
        }
        
        /// <summary>
        /// Passing the sequence of the message the client last received drops that head, and the
        /// next head is returned but stays queued until it is acknowledged in turn. Example: after
        /// two adds, getMessage(0) returns 2147483647, and getMessage(2147483647) removes it and
        /// returns 2147483646. An empty queue yields null.
        /// </summary>
        public Message getMessage(int prevSequence)
        {
            lock (this)
            {
                while (queuedMessages.Count > 0)
                {
                    if (queuedMessages[0].sequence == prevSequence)
                        queuedMessages.RemoveAt(0);
                    else
                        return queuedMessages[0];
                }
                return null;
            }
        }
		
		/// <summary>
		/// Returns the stored reply only when sequence equals the one saved with it; otherwise, or
		/// if the stored message is not a ReplyMessage, it returns null.
		/// </summary>
		public ReplyMessage GetCachedReply(int sequence)
		{
			lock (this)
			{
				if (previousReply.sequence == sequence)
					return previousReply.message as ReplyMessage;
				return null;
			}
		}
		/// <summary>
		/// Keeps only the most recent reply; each call replaces the one before.
		/// </summary>
		public void SetPreviousReply(Message reply, int sequence)
		{
			lock (this)
			{
				previousReply.sequence = sequence;
				previousReply.message = reply;
			}
		}

        public void UpdateUserInformation(UserInformation newUserInfo)
        {
            lock (this) userInfo = newUserInfo;
        }

        public UserInformation GetUserInformation()
        {
            lock (this) return userInfo;
        }

        /// <summary>
        /// Both properties read from whatever UserInformation the constructor or the last
        /// UpdateUserInformation call left in userInfo.
        /// </summary>
        public int UserId
        {
            get
            {
                return this.userInfo.userId;
            }
        }
        

        public double Rating
        {
            get
            {
                return this.userInfo.rating;
            }
        }
        
	}
	
	/// <summary>
	/// Carries the deserialized message alongside the error text, so a catcher can still inspect
	/// the reply that reported the error.
	/// </summary>
	public class MessageErrorException: Exception
	{
		public Message msg;
		public MessageErrorException(string message, Message msg) : base(message) {
			this.msg = msg;
		}
	}

	public class MessageDeserializer
	{
		public MessageDeserializer()
		{
		}

		/// <summary>
		/// Returns null for null or empty input, for a missing '&amp;' or one at index 0, and for a
		/// name that does not resolve to a concrete Message subtype; malformed XML makes
		/// XmlSerializer throw instead.
		/// </summary>
		public static Message deserialize(string str)
		{
			if (str == null || str.Length == 0)
				return null;

            // The first '&' ends the type name. Type names contain none, so entity references such
            // as &amp; in the XML stay in the payload.
            int delimiterIndex = str.IndexOf('&');
            // IndexOf gives -1 when there is no '&' and 0 when the type name is empty; both are
            // rejected.
            if (delimiterIndex < 1)
                return null;

            string typeName = str.Substring(0, delimiterIndex);
            string xml = str.Substring(delimiterIndex + 1);

            // The name must be in the form serialize writes, the type's full name as returned by
            // Type.ToString.
            Type messageType = Type.GetType(typeName);
            if (messageType == null || messageType.IsAbstract || !typeof(Message).IsAssignableFrom(messageType))
                return null;

            XmlSerializer ser = new XmlSerializer(messageType);

            MemoryStream memStream = new MemoryStream(StringToUTF8ByteArray(xml));
			Message msg = (Message)ser.Deserialize(memStream);

			// Only ReplyMessage overrides getError, so only a reply with a non-null error field
			// throws here; request messages are always returned.
			if (msg.getError() != null)
				throw new MessageErrorException(msg.getError(), msg);
			
			return msg;
		}

		private static byte[] StringToUTF8ByteArray(string pXmlString)
		{
		    return new UTF8Encoding().GetBytes(pXmlString);
		}
	}

	public class MessageSerializer
	{
		public MessageSerializer ()
		{
		}
		
		/// <summary>
		/// Example: a PollMessage becomes "GenericServer.PollMessage&amp;" followed by its XML
		/// document.
		/// </summary>
		public static string serialize(Message msg)
		{
			XmlSerializer ser = new XmlSerializer(msg.GetType());
	        StringBuilder sb = new StringBuilder();	        
	        ser.Serialize(XmlWriter.Create(sb), msg);
			// An XmlWriter over a StringBuilder declares utf-16. The declaration becomes utf-8
			// because deserialize parses the text as UTF-8 bytes; only the declaration, which
			// holds the first utf-16, is changed, so field text stays as it is.
			int declared = sb.ToString().IndexOf("utf-16");
			return msg.GetType().ToString() + "&" + sb.Replace("utf-16", "utf-8", declared, 6).ToString();
		}
		
		private static string UTF8ByteArrayToString(byte[] characters)
		{
		    return new UTF8Encoding().GetString(characters, 0, characters.Length);
		}
	}

	[Serializable]
	public abstract class Message
	{
		/// <summary>
		/// Set by Session.addMessage for queued messages and compared by getMessage and
		/// GetCachedReply.
		/// </summary>
		public int sequence;
		
		public Message()
		{
		}
		
		/// <summary>
		/// The base version returns null; ReplyMessage overrides it with its error field, and a
		/// non-null result makes MessageDeserializer throw.
		/// </summary>
		public virtual string getError()
		{
			return null;
		}
	}
	
	[Serializable]
	public abstract class ToServerMessage: Message
	{
		/// <summary>
		/// Defaults to 0, the same value Session.addMessage writes into ToOpponentMessage instances
		/// before queuing them.
		/// </summary>
		public int sessionId = 0;
		
		public ToServerMessage() : base()
		{
		}
		
		public ToServerMessage(int sessionIdP)
		{
			sessionId = sessionIdP;
		}
	}
	
	[Serializable]
	public abstract class ReplyMessage: Message
	{
		public string error = null;
		
		public ReplyMessage() : base()
		{
		}
		
		public override string getError()
		{
			return error;
		}
	}

	/// <summary>
	/// Adds nothing to ToServerMessage; Session.addMessage checks for this type when it clears
	/// sessionId.
	/// </summary>
	[Serializable]
	public abstract class ToOpponentMessage: ToServerMessage
	{
		public ToOpponentMessage() : base()
		{
		}
		
		public ToOpponentMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}

	// register
	[Serializable]
	public class RegisterMessage: ToServerMessage
	{
		public string email;
		public string password;
				
		public RegisterMessage() : base()
		{
		}
		
		public RegisterMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}

	[Serializable]
	public class RegisterReply: ReplyMessage
	{		
		public RegisterReply() : base()
		{
		}
	}

	// logout
	[Serializable]
	public class LogoutMessage: ToServerMessage
	{		
		public LogoutMessage() : base()
		{
		}
		
		public LogoutMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	[Serializable]
	public class LogoutReply: ReplyMessage
	{
		public LogoutReply() : base()
		{
		}
	}
		
	// login
	[Serializable]
	public class InvalidSessionMessage: ReplyMessage
	{
		public InvalidSessionMessage() : base()
		{
		}
	}
	
	[Serializable]
	public class LoginMessage: ToServerMessage
	{
		/// <summary>
		/// Credentials and the client version are plain string fields, written by XmlSerializer as
		/// element text and set after construction.
		/// </summary>
		public string email;
		public string password;		
		public string clientVersion;
				
		public LoginMessage() : base()
		{
		}
		
		public LoginMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}

    [Serializable]
    public class LoginReply : ReplyMessage
    {
		public int newSessionId;
		/// <summary>
		/// banned is a non-nullable DateTime, so it stays at default(DateTime) when not assigned.
		/// </summary>
		public DateTime banned;
        public bool acceptEULA;

		public LoginReply() : base()
		{
		}	
    }
	
	[Serializable]
	public class ResendReply : ReplyMessage
	{		
		public ResendReply() : base()
		{
		}
	}

    [Serializable]
    public class OldVersionReply : ReplyMessage
    {
        public OldVersionReply()
            : base()
        {
        }
    }

    // poll
    [Serializable]
    public class PollMessage: ToServerMessage
    {		
        public PollMessage() : base()
		{
		}
		
		public PollMessage(int sessionIdP) : base(sessionIdP)
		{
		}
    }

	[Serializable]
    public class PollReply : ReplyMessage
    {		
        public PollReply() : base()
		{
		}	
    }

	// queue for match
	[Serializable]
	public class WaitForQuickMatchMessage: ToServerMessage
	{		
		/// <summary>
		/// deckId and clientVersion are set after construction; neither constructor takes them.
		/// </summary>
		public int deckId;
        public string clientVersion;

		public WaitForQuickMatchMessage() : base()
		{
		}
		
		public WaitForQuickMatchMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}

	[Serializable]
	public class WaitForQuickMatchReply: ReplyMessage
	{
		public int maxWaitTime;

		public WaitForQuickMatchReply() : base()
		{
		}
	}

	/// <summary>
	/// Has only a parameterless constructor, so its sessionId starts at 0 even before
	/// Session.addMessage clears it.
	/// </summary>
	[Serializable]
	public class RemovedFromQuickMatchQueue : ToOpponentMessage
	{
		public RemovedFromQuickMatchQueue() : base()
		{
		}
	}

	[Serializable]
	public class CancelWaitForQuickMatch: ToServerMessage
	{		
		public CancelWaitForQuickMatch() : base()
		{
		}
		
		public CancelWaitForQuickMatch(int sessionIdP) : base(sessionIdP)
		{
		}
	}

	[Serializable]
	public class CancelWaitForQuickMatchReply: ReplyMessage
	{
		public CancelWaitForQuickMatchReply() : base()
		{
		}
	}

	[Serializable]
	public class StartGameMessage: ToOpponentMessage
	{
		public StartGameMessage() : base()
		{
		}
		
		public StartGameMessage(int sessionIdP) : base(sessionIdP)
		{
		}
	}
	
	[Serializable]
	public class LogMessage: ToServerMessage
	{
		public string message;
		
		public LogMessage()
		{
		}
		
		/// <summary>
		/// Calls the parameterless base constructor implicitly, so sessionId stays 0.
		/// </summary>
		public LogMessage(string pMessage)
		{
			message = pMessage;
		}
	}

	[Serializable]
	public class LogReply: ReplyMessage
	{
		public LogReply() : base()
		{
		}
	}

    [Serializable]
    public class SetUserNameMessage : ToServerMessage
    {
        public string newUserName;

        public SetUserNameMessage()
            : base()
        {
        }

        /// <summary>
        /// Takes the new name along with the session id; the parameterless constructor leaves
        /// newUserName null.
        /// </summary>
        public SetUserNameMessage(int sessionIdP, string newUserNameP)
            : base(sessionIdP)
        {
            newUserName = newUserNameP;
        }
    }

    [Serializable]
    public class SetUserNameReply : ReplyMessage
    {
        public SetUserNameReply()
            : base()
        {
        }
    }

    [Serializable]
    public class GetUserIDMessage : ToServerMessage
    {
        public GetUserIDMessage()
            : base()
        {
        }

        public GetUserIDMessage(int sessionIdP)
            : base(sessionIdP)
        {
        }
    }

    [Serializable]
    public class GetUserIDReply : ReplyMessage
    {
        public int userId;
        public GetUserIDReply()
            : base()
        {
        }
    }
}
