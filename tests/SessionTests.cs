/*
 * Checks how a session numbers and releases queued messages, which sequence its cached reply
 * answers, when the static idle limits mark it timed out, and where its user id and rating come
 * from.
 */
using GarbeRio.Extraordinaries.Server;
using GenericServer;
using Xunit;

namespace Server.Tests
{
    /// <summary>
    /// One class, so these tests do not run in parallel with each other while the static limits
    /// are changed.
    /// </summary>
    public class SessionTests
    {
        [Fact]
        public void QueueNumbersMessagesAndDropsTheHeadOnlyWhenAcknowledged()
        {
            Session session = new Session(1, 10);
            MoveCreatureMessage move = new MoveCreatureMessage(5) { cardId = 3 };
            SaveDeckMessage save = new SaveDeckMessage(5);

            session.addMessage(move);
            session.addMessage(save);

            // Queued messages are numbered downward from int.MaxValue in arrival order, so the
            // first gets MaxValue and the second MaxValue - 1.
            Assert.Equal(int.MaxValue, move.sequence);
            Assert.Equal(int.MaxValue - 1, save.sequence);
            // After queuing, the move carries session id 0 while the save keeps 5.
            Assert.Equal(0, move.sessionId);
            Assert.Equal(5, save.sessionId);
            // Passing 0 acknowledges nothing, so the head comes back twice; passing the head's
            // sequence drops it and returns the next, and an empty queue gives null.
            Assert.Same(move, session.getMessage(0));
            Assert.Same(move, session.getMessage(0));
            Assert.Same(save, session.getMessage(move.sequence));
            Assert.Null(session.getMessage(save.sequence));
        }

        [Fact]
        public void CachedReplyIsGivenOnlyForItsSequence()
        {
            Session session = new Session(1, 10);
            Assert.Null(session.GetCachedReply(0));

            MoveCreatureReply reply = new MoveCreatureReply();
            session.SetPreviousReply(reply, 5);
            Assert.Same(reply, session.GetCachedReply(5));
            Assert.Null(session.GetCachedReply(6));

            // A stored message that is not a reply is not handed back, even for its own sequence.
            session.SetPreviousReply(new MoveCreatureMessage(), 7);
            Assert.Null(session.GetCachedReply(7));
        }

        [Fact]
        public void TimeoutsFollowTheLimits()
        {
            Session session = new Session(1, 10);
            session.updateLastFriendGamePollTime();
            Assert.False(session.isTimedOut());
            Assert.False(session.isQuicmatchQueueingTimedOut());
            Assert.False(session.isFriendGameQueueingTimedOut());

            int idle = Session.MaxSessionIdleTime;
            int queue = Session.MaxQuickmatchQueueIdleTime;
            try
            {
                // A limit of -1 puts even a just-updated session over it, and the quickmatch check
                // stays false until its own limit changes.
                Session.MaxSessionIdleTime = -1;
                Assert.True(session.isTimedOut());
                Assert.False(session.isQuicmatchQueueingTimedOut());
                Session.MaxQuickmatchQueueIdleTime = -1;
                Assert.True(session.isQuicmatchQueueingTimedOut());
            }
            finally
            {
                // The limits are static, so they are restored even after a failed assertion.
                Session.MaxSessionIdleTime = idle;
                Session.MaxQuickmatchQueueIdleTime = queue;
            }
        }

        [Fact]
        public void UserInformationComesFromTheLatestUpdate()
        {
            Session session = new Session(1, 10);
            Assert.Equal(10, session.UserId);

            // UserId starts as the constructor's second argument and then follows the latest
            // update, as does Rating.
            session.UpdateUserInformation(new UserInformation { userId = 20, rating = 1510.5 });

            Assert.Equal(20, session.UserId);
            Assert.Equal(1510.5, session.Rating);
        }
    }
}
