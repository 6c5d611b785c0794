// Stand-in for the game server's map part: STORY (a fight, a sweep, or with node -1 a map's reset) and STORYSET (a
// story action on the run), answered from the player's map save (seed "save"; an inactive one for a player with none),
// laid out as the client's SaveArr: [stat, cond, -, -, -, take], stat = [-, map, node, active 1, active 2] (node: the
// last one cleared), take = [sigil queue, node conditions, -, -, -, replay start queue, replay steps, spell slots].
// Each reply is [[result], save]; a result of -1 is a refusal. A command changes only what it names; there are no game
// rules.
using System;
using System.Text.Json.Nodes;

namespace Stubs
{
    public partial class StubServer
    {
        partial void RegisterMap()
        {
            commands[6] = Story;
            commands[35] = StorySet;
        }

        /// <summary>
        /// The player's map save; a player with none is given one, kept on the player, with no run on any map: map, node
        /// and both active values -1, the run's 19 values and 10 node conditions 0, the queues and spell slots empty.
        /// </summary>
        static JsonArray Save(Request req) => (req.Player["save"] ??= JsonNode.Parse("[[0,-1,-1,-1,-1],[" + string.Join(",", new int[19])
            + "],[],[],[],[[],[" + string.Join(",", new int[10]) + "],[],[],[],[],[],[]]]")).AsArray();

        /// <summary>A run is saved when its map and node are 0 or more and one of its active values is.</summary>
        static bool Active(JsonArray stat) => ((int)stat[3] >= 0 || (int)stat[4] >= 0) && (int)stat[1] >= 0 && (int)stat[2] >= 0;

        static JsonNode SaveReply(int result, JsonArray save) => new JsonArray(new JsonArray(result), save.DeepClone());

        /// <summary>
        /// STORY [node, map, sweep, film]: node -1 empties the save of a run on that map; a fight moves the run on the
        /// map one node on, up to node (a run elsewhere, or none, starts there at node 0); a sweep changes nothing.
        /// </summary>
        JsonNode Story(Request req)
        {
            int node = IntParam(req, 0), map = IntParam(req, 1), sweep = IntParam(req, 2);
            JsonArray save = Save(req), stat = save[0].AsArray();
            bool run = Active(stat) && (int)stat[1] == map;
            if (node == -1)
            {
                if (!run) return SaveReply(-1, save);
                for (int i = 1; i <= 4; i++) stat[i] = -1;
            }
            else if (sweep == 0)
            {
                stat[2] = run ? Math.Min((int)stat[2] + 1, node) : 0;
                stat[1] = map;
                stat[3] = 0;
            }
            return SaveReply(0, save);
        }

        /// <summary>
        /// STORYSET [mid, sid, param] on a saved run: mid 0 passes the node with outcome sid (the run's node moves one
        /// on and node condition sid, where there is one, counts it); mid 4 deletes the sigil in queue slot sid, to be
        /// replayed as a fade (step type 1). The replay starts from the queue before the action. Else -1.
        /// </summary>
        JsonNode StorySet(Request req)
        {
            int mid = IntParam(req, 0), sid = IntParam(req, 1);
            JsonArray save = Save(req), stat = save[0].AsArray(), take = save[5].AsArray();
            JsonArray queue = take[0].AsArray(), cond = take[1].AsArray(), steps = new JsonArray();
            if (!Active(stat) || !(mid == 0 || (mid == 4 && sid >= 0 && sid < queue.Count))) return SaveReply(-1, save);
            take[5] = queue.DeepClone();
            take[6] = steps;
            if (mid == 0)
            {
                stat[2] = (int)stat[2] + 1;
                if (sid >= 0 && sid < cond.Count) cond[sid] = (int)cond[sid] + 1;
            }
            else
            {
                steps.Add(new JsonArray(1, new JsonArray(new JsonArray(sid, queue[sid].DeepClone()))));
                queue.RemoveAt(sid);
            }
            return SaveReply(0, save);
        }
    }
}
