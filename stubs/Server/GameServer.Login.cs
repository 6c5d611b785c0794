// Stand-in for the game server's login side: the server list (at "servers"), CHANGENICK, and the three-value
// credentials of the test and platform logins.
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Stubs
{
    public partial class StubServer
    {
        /// <summary>CHANGENICK's answer (reply entry 1) for a nickname that another player holds.</summary>
        public const int NickUsed = 1;

        /// <summary>The address of the server list, for ServerUI.ListURL.</summary>
        public string ListUrl => Url + "servers";

        partial void RegisterLogin()
        {
            commands[32] = ChangeNick;
        }

        /// <summary>The server list: [time, [[id, name, url, debug], ...]], every server at this game server.</summary>
        string ServerList() => new JsonArray(DateTimeOffset.UtcNow.ToUnixTimeSeconds(),
            new JsonArray(Seed["servers"].AsArray().Select(s => (JsonNode)new JsonArray(s["id"].DeepClone(), s["name"].DeepClone(), GameUrl, s["debug"].DeepClone())).ToArray())).ToJsonString();

        /// <summary>CHANGENICK [nick, 1]: [nick, 0 and the nickname set, or NickUsed, the player record].</summary>
        JsonNode ChangeNick(Request req)
        {
            string nick = req.Param.Count > 0 ? req.Param[0]?.ToString() : null;
            if (string.IsNullOrEmpty(nick)) throw new Refused(ErrorBadParam, "bad param 0");
            bool used = Seed["users"].AsArray().Any(u => u != req.Player && u["record"][24]?.ToString() == nick);
            if (!used) req.Player["record"][24] = nick;
            return new JsonArray(nick, used ? NickUsed : 0, req.Player["record"].DeepClone());
        }

        /// <summary>
        /// A three-value credential: the test login's [name, "", MD5 of the password], or the platform's
        /// [time, adult, sign], sign being the MD5 of name + time + adult + the key that the platform shares with
        /// this server (seed "signKey").
        /// </summary>
        bool CredentialAccepted(JsonObject player, string pass)
        {
            JsonArray c;
            try { c = JsonNode.Parse(pass) as JsonArray; } catch (JsonException) { return false; }
            if (c == null || c.Count != 3 || c.Any(v => v == null)) return false;
            string name = (string)player["name"], a = c[0].ToString(), b = c[1].ToString(), sign = c[2].ToString();
            return (a == name && b == string.Empty && sign == Md5((string)player["password"]))
                || sign == Md5(name + a + b + (string)Seed["signKey"]);
        }
    }
}
