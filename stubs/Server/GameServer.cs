// Stand-in for the game server: keeps the players' state, seeded from files/seed.json, and answers each
// command that the client sends (NetCmd codes) at "game". A request carries cmd, user, pass, server and
// param (a JSON array); the reply is the JSON array [code, info, data], code -1 meaning ok. A command changes
// only the fields that it names; there are no game rules such as costs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace Stubs
{
    public partial class StubServer
    {
        public const int ErrorUnknownUser = 101, ErrorUnknownCommand = 102, ErrorBadParam = 103;

        /// <summary>One request as the handlers see it.</summary>
        public class Request
        {
            public int Cmd, Server;
            public string User, Pass;
            public JsonArray Param;
            public JsonObject Player;
        }

        /// <summary>Thrown by a handler for an error answer.</summary>
        public class Refused : Exception
        {
            public readonly int Code;
            public Refused(int code, string info) : base(info) { Code = code; }
        }

        JsonObject seed;
        readonly object gate = new object();
        readonly Dictionary<int, Func<Request, JsonNode>> commands = new Dictionary<int, Func<Request, JsonNode>>();

        /// <summary>The seed state, read on first use; tests may change it before the client asks.</summary>
        public JsonObject Seed => seed ??= JsonNode.Parse(File.ReadAllText(Path.Combine(Root, "seed.json"))).AsObject();

        /// <summary>The address of the game server, for the server list and load.url.</summary>
        public string GameUrl => Url + "game";

        /// <summary>The named player's state.</summary>
        public JsonObject Player(string name) => Seed["users"].AsArray().Select(u => u.AsObject()).FirstOrDefault(u => (string)u["name"] == name);

        partial void AnswerGame(string path, HttpListenerRequest request, ref string reply)
        {
            if (path == "servers") reply = ServerList();
            if (path != "game") return;
            if (commands.Count == 0) Register();
            var q = request.QueryString;
            var req = new Request
            {
                Cmd = int.TryParse(q["cmd"], out int c) ? c : 0,
                Server = int.TryParse(q["server"], out int s) ? s : 0,
                User = q["user"] ?? string.Empty,
                Pass = q["pass"] ?? string.Empty,
                Param = JsonNode.Parse(q["param"] ?? "[]") as JsonArray ?? new JsonArray(),
            };
            lock (gate)
            {
                JsonNode data;
                try
                {
                    req.Player = Player(req.User);
                    if (req.Player == null || !PassAccepted(req.Player, req.Pass)) throw new Refused(ErrorUnknownUser, "unknown user");
                    if (!commands.TryGetValue(req.Cmd, out var handler)) throw new Refused(ErrorUnknownCommand, "unknown command");
                    data = handler(req);
                }
                catch (Refused r) { reply = new JsonArray(r.Code, r.Message, new JsonArray()).ToJsonString(); return; }
                reply = new JsonArray(-1, "ok", data).ToJsonString();
            }
        }

        static string Md5(string text) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text))).ToLowerInvariant();

        bool PassAccepted(JsonObject player, string pass)
        {
            string password = (string)player["password"];
            return pass == Md5(password) || CredentialAccepted(player, pass);
        }

        /// <summary>Registers the handlers of every part of the game server.</summary>
        void Register()
        {
            commands[1] = Logon;
            RegisterLogin();
            RegisterScreens();
            RegisterCards();
            RegisterMap();
        }

        // Each part of the game server registers its commands in its own file.
        partial void RegisterLogin();
        partial void RegisterScreens();
        partial void RegisterCards();
        partial void RegisterMap();

        /// <summary>LOGON: the player record, laid out as PlayerDataEnum, the packs, the map save and star records (GameServer.Cards.cs).</summary>
        JsonNode Logon(Request req) => PackReply(req);

        /// <summary>The integer at index i of the request's params.</summary>
        public static int IntParam(Request req, int i) =>
            i < req.Param.Count && req.Param[i] is JsonValue v && v.TryGetValue(out int n) ? n : throw new Refused(ErrorBadParam, "bad param " + i);
    }
}
