/*
 * Checks the text wire format of messages: a serialize and deserialize round trip keeps each
 * message's concrete type and fields, text that does not name a concrete message type comes back
 * as null, and a reply carrying error text makes deserialization throw with the decoded reply
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarbeRio.Extraordinaries.Server;
using GenericServer;
using Xunit;

namespace Server.Tests
{
    public class MessageWireTests
    {
        [Fact]
        public void MessagesSurviveSerializeAndDeserialize()
        {
            DateTime edited = new DateTime(2026, 3, 4, 5, 6, 7);
            List<CardCountData> cards = new List<CardCountData> { new CardCountData(11, 2), new CardCountData(12, 3) };
            SaveDeckMessage sent = new SaveDeckMessage(77) { sequence = 5, deck = new DeckData(8, 1, 4, cards, edited) };

            string text = MessageSerializer.serialize(sent);

            // The wire text begins with the message's full type name and an ampersand, and its
            // body carries an XML declaration naming utf-8.
            Assert.StartsWith("GarbeRio.Extraordinaries.Server.SaveDeckMessage&", text);
            Assert.Contains("encoding=\"utf-8\"", text);
            SaveDeckMessage got = Assert.IsType<SaveDeckMessage>(MessageDeserializer.deserialize(text));
            Assert.Equal(77, got.sessionId);
            Assert.Equal(5, got.sequence);
            Assert.Equal(8, got.deck.deckId);
            Assert.Equal(1, got.deck.saveSlot);
            Assert.Equal(4, got.deck.heroId);
            Assert.Equal(edited, got.deck.lastEdited);
            // Equal compares these element by element, so card entries must come back in the order
            // they were sent.
            Assert.Equal(new[] { 11, 12 }, got.deck.cards.Select(c => c.cardClass));
            Assert.Equal(new[] { 2, 3 }, got.deck.cards.Select(c => c.count));

            LogMessage log = Assert.IsType<LogMessage>(MessageDeserializer.deserialize(MessageSerializer.serialize(new LogMessage("sent as utf-16"))));
            Assert.Equal("sent as utf-16", log.message);

            // Every non-abstract Message subtype in the assembly is round-tripped, and
            // Activator.CreateInstance(Type) needs a public parameterless constructor, so a
            // message type without one fails here.
            IEnumerable<Type> concrete = typeof(Message).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(Message).IsAssignableFrom(t));
            Assert.NotEmpty(concrete);
            foreach (Type type in concrete)
            {
                Message msg = (Message)Activator.CreateInstance(type);
                msg.sequence = 42;
                Message back = MessageDeserializer.deserialize(MessageSerializer.serialize(msg));
                Assert.IsType(type, back);
                Assert.Equal(42, back.sequence);
            }
        }

        /// <summary>
        /// Each case must yield null: no text, no ampersand, an empty type name, an unknown type,
        /// the base Message type and a type that is not a Message.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData("")]
        [InlineData("GenericServer.PollMessage")]
        [InlineData("&<PollMessage />")]
        [InlineData("GenericServer.NoSuchMessage&<NoSuchMessage />")]
        [InlineData("GenericServer.Message&<Message />")]
        [InlineData("System.String&<string>x</string>")]
        public void DeserializeRejectsWhatIsNoConcreteMessage(string text)
        {
            Assert.Null(MessageDeserializer.deserialize(text));
        }

        [Fact]
        public void ReplyWithErrorThrowsWithTheDecodedReply()
        {
            GetRankReply reply = new GetRankReply { error = "no rank yet", rank = 3, sequence = 9 };

            // A set error makes deserialization throw instead of return; the exception text is the
            // error and msg holds the fully decoded reply.
            MessageErrorException e = Assert.Throws<MessageErrorException>(
                () => MessageDeserializer.deserialize(MessageSerializer.serialize(reply)));

            Assert.Equal("no rank yet", e.Message);
            GetRankReply got = Assert.IsType<GetRankReply>(e.msg);
            Assert.Equal(3, got.rank);
            Assert.Equal(9, got.sequence);
        }
    }
}
