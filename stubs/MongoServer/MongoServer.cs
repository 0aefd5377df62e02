// Stand-in for a MongoDB server, for MongodbService's insert: it listens on localhost port 27017 and
// serves what the driver sends for it: the handshake (legacy hello over OP_QUERY, answered with
// OP_REPLY), then OP_MSG commands hello, ping and insert. Inserted documents are kept in memory per
// database and collection and printed. Not MongoDB's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

public static class MongoServer
{
    const int OpReply = 1, OpQuery = 2004, OpMsg = 2013;

    /// <summary>The inserted documents, by "database.collection".</summary>
    public static readonly Dictionary<string, List<BsonDocument>> Store = new Dictionary<string, List<BsonDocument>>();

    public static void Main()
    {
        Start();
        Console.WriteLine("MongoDB stand-in listening on localhost:27017");
        Thread.Sleep(Timeout.Infinite);
    }

    public static void Start(int port = 27017)
    {
        foreach (var address in new[] { IPAddress.Loopback, IPAddress.IPv6Loopback })
        {
            var listener = new TcpListener(address, port);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    var client = await listener.AcceptTcpClientAsync();
                    _ = Task.Run(() => Serve(client));
                }
            });
        }
    }

    static void Serve(TcpClient client)
    {
        using (client)
        using (var reader = new BinaryReader(client.GetStream()))
        {
            try
            {
                while (true)
                {
                    int length = reader.ReadInt32(), requestId = reader.ReadInt32();
                    reader.ReadInt32();
                    int opCode = reader.ReadInt32();
                    var body = new BinaryReader(new MemoryStream(reader.ReadBytes(length - 16)));
                    if (opCode == OpQuery)
                    {
                        // The flags, collection name and skip and return counts are read past
                        // without checks, so every OP_QUERY is answered as a command, whatever
                        // collection it names.
                        body.ReadInt32();
                        ReadCString(body);
                        body.ReadBytes(8);
                        // responseFlags, cursorID and startingFrom are 0; numberReturned is 1.
                        var replyHeader = new byte[16].Concat(BitConverter.GetBytes(1));
                        Send(client, requestId, OpReply, replyHeader.Concat(Answer(ReadDocument(body)).ToBson()).ToArray());
                    }
                    else if (opCode == OpMsg)
                    {
                        // The OP_MSG flag bits are read and ignored: a reply is sent even when the
                        // client sets moreToCome, where MongoDB sends none, and a trailing
                        // checksum is not expected.
                        body.ReadInt32();
                        var command = new BsonDocument();
                        while (body.BaseStream.Position < body.BaseStream.Length)
                        {
                            if (body.ReadByte() == 0)
                            {
                                command.Merge(ReadDocument(body));
                                continue;
                            }
                            var end = body.BaseStream.Position + body.ReadInt32();
                            var documents = new BsonArray();
                            var identifier = ReadCString(body);
                            while (body.BaseStream.Position < end)
                                documents.Add(ReadDocument(body));
                            command[identifier] = documents;
                        }
                        Send(client, requestId, OpMsg, new byte[5].Concat(Answer(command).ToBson()).ToArray());
                    }
                }
            }
            catch (EndOfStreamException) { }
            catch (IOException) { }
        }
    }

    static BsonDocument Answer(BsonDocument command)
    {
        var name = command.GetElement(0).Name;
        switch (name)
        {
            case "hello":
            case "isMaster":
            case "ismaster":
                return new BsonDocument
                {
                    { "helloOk", true }, { "isWritablePrimary", true }, { "ismaster", true },
                    { "maxBsonObjectSize", 16 * 1024 * 1024 }, { "maxMessageSizeBytes", 48000000 },
                    { "maxWriteBatchSize", 100000 }, { "localTime", DateTime.UtcNow },
                    { "minWireVersion", 0 }, { "maxWireVersion", 21 }, { "ok", 1 },
                };
            case "ping":
                return new BsonDocument("ok", 1);
            case "insert":
                var key = command["$db"].AsString + "." + command["insert"].AsString;
                var documents = command["documents"].AsBsonArray.Select(d => d.AsBsonDocument).ToList();
                lock (Store)
                {
                    // Documents are appended as sent, with no check for a duplicate _id, which
                    // MongoDB rejects with a duplicate key error.
                    if (!Store.ContainsKey(key)) Store[key] = new List<BsonDocument>();
                    Store[key].AddRange(documents);
                }
                documents.ForEach(d => Console.WriteLine(key + ": " + d.ToJson()));
                return new BsonDocument { { "n", documents.Count }, { "ok", 1 } };
            default:
                return new BsonDocument { { "ok", 0 }, { "errmsg", "no such command: '" + name + "'" }, { "code", 59 } };
        }
    }

    static void Send(TcpClient client, int responseTo, int opCode, byte[] payload)
    {
        var message = new MemoryStream();
        var writer = new BinaryWriter(message);
        writer.Write(16 + payload.Length);
        writer.Write(responseTo + 1);
        writer.Write(responseTo);
        writer.Write(opCode);
        writer.Write(payload);
        client.GetStream().Write(message.ToArray());
    }

    static BsonDocument ReadDocument(BinaryReader reader)
    {
        var length = reader.ReadInt32();
        reader.BaseStream.Position -= 4;
        return BsonSerializer.Deserialize<BsonDocument>(reader.ReadBytes(length));
    }

    static string ReadCString(BinaryReader reader)
    {
        var bytes = new List<byte>();
        for (byte b; (b = reader.ReadByte()) != 0;) bytes.Add(b);
        return Encoding.UTF8.GetString(bytes.ToArray());
    }
}
