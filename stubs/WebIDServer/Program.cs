// Stand-in for the WebID server, the maker's, which can't be had here: the SignalR 2 hub "WebIDHub" that WebIDWriter
// talks to (serverSentEvents on this machine), with its records and cards in memory. Each stdin line "<id> <name>" is a
// record sent to every connected writer; the end of stdin stops it.
using System.Collections.Concurrent;
using System.Text;
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.AspNetCore.WebUtilities;

WebApplication app = WebApplication.Create(args);
var streams = new ConcurrentDictionary<string, Channel<string>>();
var records = new Dictionary<uint, string>();
var cards = new List<Card>();
string lastName = string.Empty;

void Push(string token, string method, params object[] arguments)
{
    if (streams.TryGetValue(token, out Channel<string> stream))
    {
        stream.Writer.TryWrite(JsonSerializer.Serialize(new { H = "WebIDHub", M = method, A = arguments }));
    }
}

void Status(string token, string text) => Push(token, "status", text, 5000);

string NameOf(Card card) => card.Holder != 0 ? records[card.Holder] : lastName;

void Run(string token, string command)
{
    string[] words = command.Split(' ');
    uint Number(int index) => uint.Parse(words[index]);
    lock (cards)
    {
        if (words[0] == "find")
        {
            string code = Encoding.UTF8.GetString(Convert.FromBase64String(words[1]));
            byte type = (byte)Number(2);
            Card card = cards.Find(c => c.Code == code && c.CardType == type);
            if (card == null)
            {
                cards.Add(card = new Card { Id = (uint)cards.Count + 1, Code = code, CardType = type });
            }
            Push(token, "card", new { card.Id, card.Code, Name = NameOf(card), card.CardType });
        }
        else if (words[0] == "save")
        {
            uint recordId = Number(1);
            uint cardId = Number(3);
            byte type = (byte)Number(4);
            Card card = cards.Find(c => c.Id == cardId);
            if (!records.TryGetValue(recordId, out string name))
            {
                Status(token, "!Unknown record " + recordId);
                return;
            }
            foreach (Card other in cards.Where(c => c.Holder == recordId && (type > 10 || (words[5] == "0" && c != card))))
            {
                other.Holder = 0;
            }
            if (type > 10)
            {
                Status(token, "*Saved: the cards of " + name + " are closed");
            }
            else if (card == null)
            {
                Status(token, "!Unknown card " + cardId);
            }
            else
            {
                card.Holder = recordId;
                card.CardType = type;
                Status(token, "*Saved card " + card.Code + " for " + name);
            }
        }
        else if (words[0] == "close")
        {
            Card card = cards.Find(c => c.Id == Number(1));
            if (card == null || card.Holder == 0)
            {
                Status(token, "!Card " + (card?.Code ?? words[1]) + " is not assigned");
                return;
            }
            Status(token, "*Closed card " + card.Code + " of " + records[card.Holder]);
            card.Holder = 0;
        }
    }
}

IResult Json(string json) => Results.Content(json, "application/json");

app.MapGet("/signalr/negotiate", () =>
{
    string id = Guid.NewGuid().ToString();
    // The same GUID serves as connection token and connection id, and no keep-alive timeout is
    // offered. A SignalR 2 server instead hands out a protected token distinct from the id and, by
    // default, sends keep-alives.
    return Json(JsonSerializer.Serialize(new { ConnectionToken = id, ConnectionId = id, ProtocolVersion = "1.5", TransportConnectTimeout = 5.0, DisconnectTimeout = 30.0 }));
});
app.MapGet("/signalr/start", () => Json("{\"Response\":\"started\"}"));
app.MapGet("/signalr/connect", async (HttpContext http) =>
{
    string token = http.Request.Query["connectionToken"];
    Channel<string> stream = streams[token] = Channel.CreateUnbounded<string>();
    http.Response.ContentType = "text/event-stream";
    await http.Response.WriteAsync("data: initialized\n\ndata: {\"C\":\"d-0\",\"S\":1,\"M\":[]}\n\n");
    await http.Response.Body.FlushAsync();
    try
    {
        await foreach (string message in stream.Reader.ReadAllAsync(http.RequestAborted))
        {
            // Every message carries the same cursor "d-1". A SignalR 2 server advances the cursor
            // with each message so that a reconnecting client can resume after the last one it
            // got.
            await http.Response.WriteAsync("data: {\"C\":\"d-1\",\"M\":[" + message + "]}\n\n");
            await http.Response.Body.FlushAsync();
        }
    }
    catch (OperationCanceledException)
    {
    }
    streams.TryRemove(token, out _);
});
app.MapPost("/signalr/send", async (HttpContext http) =>
{
    string body = await new StreamReader(http.Request.Body).ReadToEndAsync();
    using JsonDocument invocation = JsonDocument.Parse(QueryHelpers.ParseQuery(body)["data"].ToString());
    Run(http.Request.Query["connectionToken"], invocation.RootElement.GetProperty("A")[0].GetString());
    return Json("{\"I\":\"" + invocation.RootElement.GetProperty("I") + "\",\"R\":null}");
});
app.MapPost("/signalr/abort", (HttpContext http) =>
{
    if (streams.TryRemove(http.Request.Query["connectionToken"], out Channel<string> stream))
    {
        stream.Writer.TryComplete();
    }
});

_ = Task.Run(() =>
{
    for (string line; (line = Console.ReadLine()) != null;)
    {
        string[] parts = line.Trim().Split(' ', 2);
        if (uint.TryParse(parts[0], out uint id))
        {
            lock (cards)
            {
                records[id] = lastName = parts.Length > 1 ? parts[1] : string.Empty;
            }
            foreach (string token in streams.Keys)
            {
                Push(token, "record", new { Id = id, Name = lastName });
            }
        }
    }
    Environment.Exit(0);
});
app.Run();

class Card
{
    public uint Id;
    public string Code;
    public byte CardType;
    public uint Holder;
}
