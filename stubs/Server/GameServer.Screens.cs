// Stand-in for the game server's part that the common screens ask: CHECKCDKEY redeems a CD key listed in the
// seed's "cdkeys", once (the key is then gone); any other key is refused. The reply's first value is 0 for a
// gift given, -1 for a refusal. The top bar's refresh is a LOGON in the session, answered by GameServer.cs.
using System.Linq;
using System.Text.Json.Nodes;

namespace Stubs
{
    public partial class StubServer
    {
        partial void RegisterScreens()
        {
            commands[992] = CheckCDKey;
        }

        JsonNode CheckCDKey(Request req)
        {
            string key = req.Param.Count > 0 && req.Param[0] is JsonValue v && v.TryGetValue(out string s) ? s : null;
            var keys = Seed["cdkeys"]?.AsArray();
            var listed = keys?.FirstOrDefault(k => (string)k == key);
            if (listed == null) return new JsonArray(-1);
            keys.Remove(listed);
            return new JsonArray(0);
        }
    }
}
