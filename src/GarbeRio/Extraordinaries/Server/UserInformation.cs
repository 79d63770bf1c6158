/*
 * Declares gift and winner kinds, plus plain structs that carry a user's profile and rating
 * statistics and a news entry.
 */
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    public enum GiftType { None, SingleplayerReward, Gift };
    /// <summary>
    /// Unknown is the first member, so it is the zero default that NoGameMessage's winnerInfo field
    /// starts with.
    /// </summary>
    public enum WinnerInfo {Unknown, Self, Opponent};

    public struct UserInformation
    {
        public string username;
        public double rating;
        public double ratingsDeviation;
        public int wins;
        public int losses;
        public int influence;
		public int SPexperience;
        public int userId;
    }

    public struct NewsItem
    {
        public int id;
        public string headline;
        public string text;
    }
}
