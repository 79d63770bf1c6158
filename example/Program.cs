using System;
using GarbeRio.Extraordinaries.Server;
using GenericServer;

// One move, handled as the server handles it: the request is read off the wire, its reply is
// cached for retries, and the move is queued for the opponent until the opponent acknowledges it.
Session first = new Session(1, 100);
Session opponent = new Session(2, 200);

MoveCreatureMessage move = new MoveCreatureMessage(first.id) { sequence = 1, cardId = 7, coordinate = new CoordinateData(2, 3) };
string request = MessageSerializer.serialize(move);
Console.WriteLine("client sends: " + request);

for (int attempt = 1; attempt <= 2; attempt++)
{
    Message received = MessageDeserializer.deserialize(request);
    // addMessage renumbers the message it queues, so the request's sequence is read first.
    int requestSequence = received.sequence;
    ReplyMessage reply = first.GetCachedReply(requestSequence);
    if (reply != null)
    {
        Console.WriteLine("retry: cached reply sent again, nothing queued");
        continue;
    }
    opponent.addMessage(received);
    reply = new MoveCreatureReply();
    first.SetPreviousReply(reply, requestSequence);
    Console.WriteLine("server replies: " + MessageSerializer.serialize(reply));
}

MoveCreatureMessage got = (MoveCreatureMessage)opponent.getMessage(0);
Console.WriteLine("opponent gets: " + got.GetType().Name + " cardId " + got.cardId + " to (" + got.coordinate.x + ", " + got.coordinate.y
    + ") sessionId " + got.sessionId + " sequence " + got.sequence);
Message next = opponent.getMessage(got.sequence);
Console.WriteLine("after acknowledging: " + (next == null ? "nothing left" : next.GetType().Name));
