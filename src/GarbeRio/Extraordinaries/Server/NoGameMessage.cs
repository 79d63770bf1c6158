/*
 * Reply reporting that no game is available: whether it never existed or has expired, and the
 * winner if known.
 */
using System;
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    [Serializable]
    public class NoGameMessage : ReplyMessage
    {
        public bool notExists;
        public bool expired;
        public WinnerInfo winnerInfo;

        public NoGameMessage()
        {
        }

        /// <summary>
        /// new NoGameMessage() binds to the empty constructor and gives notExists false, so these
        /// defaults apply only when at least one argument is passed.
        /// </summary>
        public NoGameMessage(bool notExistsP = true, bool expiredP = false, WinnerInfo winnerInfoP = WinnerInfo.Unknown)
        {
            notExists = notExistsP;
            expired = expiredP;
            winnerInfo = winnerInfoP;
        }
    }
}
