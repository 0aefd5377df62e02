/*
 * On start, inserts one fixed document with a nested subdocument into the WAWA collection of the
 * ArmsDealerStimulator database on a local MongoDB server.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using UnityEngine;

public class MongodbService : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InsertData();
    }

    IMongoCollection<BsonDocument> DatabaseConn()
    {
        // A new client is created on every call.
        var client = new MongoClient("mongodb://localhost");
        var database=client.GetDatabase("ArmsDealerStimulator");
        var collection = database.GetCollection<BsonDocument>("WAWA");
        return collection;
    }

    public void InsertData()
    {
        var document=new BsonDocument{{"aa",11},{"bb",22},{"cc",new BsonDocument{{"x",33},{"y",44}}}};
        DatabaseConn().InsertOne(document);
    }

}
