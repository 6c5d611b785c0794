// Stand-in for the game server's card side: CHANGEPOSCARD, QUALITYUPCARD, CHANGEPOSSKILL and CARDPROTECT on the
// player's "cards" (laid out as CardDataEnum, the quality tracks in the extra array's last entry) and "skills" (as
// SkillDataEnum) in the seed, a card or skill named by its number (index) and id. Each reply, and LOGON's, is
// [record, cards, skills, leadership, save, records], leadership being the seed's [team, common, max, stat], save
// the map save (GameServer.Map.cs) and records the star records, [map id, stars] a map.
using System;
using System.Text.Json.Nodes;

namespace Stubs
{
    public partial class StubServer
    {
        public const int ErrorUnknownCard = 104, ErrorUnknownSkill = 105;

        partial void RegisterCards()
        {
            commands[4] = ChangePosCard;
            commands[9] = ChangePosSkill;
            commands[21] = QualityUpCard;
            commands[31] = CardProtect;
        }

        /// <summary>The player record, packs, map save and star records.</summary>
        static JsonNode PackReply(Request req) => new JsonArray(req.Player["record"].DeepClone(), req.Player["cards"].DeepClone(),
            req.Player["skills"].DeepClone(), req.Player["leadership"].DeepClone(), Save(req).DeepClone(), req.Player["records"]?.DeepClone());

        /// <summary>Entry num of a pack, when idOf gives id for it.</summary>
        static JsonArray Find(Request req, string pack, int num, int id, Func<JsonArray, JsonNode> idOf, int error)
        {
            var arr = req.Player[pack].AsArray();
            if (num < 0 || num >= arr.Count || (int)idOf(arr[num].AsArray()) != id) throw new Refused(error, "unknown " + pack);
            return arr[num].AsArray();
        }

        static JsonArray Card(Request req, int num, int id) => Find(req, "cards", num, id, c => c[9][9], ErrorUnknownCard);
        static JsonArray Skill(Request req, int num, int id) => Find(req, "skills", num, id, s => s[4], ErrorUnknownSkill);

        /// <summary>CHANGEPOSCARD [pos, cardnum, cardid]: the card goes into battle slot pos (1..6); a card that held it leaves (slot 0).</summary>
        JsonNode ChangePosCard(Request req)
        {
            int pos = IntParam(req, 0);
            if (pos < 1 || pos > 6) throw new Refused(ErrorBadParam, "bad param 0");
            var card = Card(req, IntParam(req, 1), IntParam(req, 2));
            foreach (var other in req.Player["cards"].AsArray())
                if ((int)other[6] == pos) other[6] = 0;
            card[6] = pos;
            return PackReply(req);
        }

        /// <summary>
        /// QUALITYUPCARD [type, cardnum, cardid, subid]: the card's quality (subid -1) or its extra track subid (0..5)
        /// up by one step, or by up to ten for type 10, never past the card's maximum (its level times the seed's
        /// "qualityLevelNum"). A card with no quality data yet (null) gets its six tracks at 0 first.
        /// </summary>
        JsonNode QualityUpCard(Request req)
        {
            var card = Card(req, IntParam(req, 1), IntParam(req, 2));
            int subid = IntParam(req, 3);
            if (subid < -1 || subid > 5) throw new Refused(ErrorBadParam, "bad param 3");
            var track = subid < 0 ? card[9].AsArray() : (card[9][10] ??= new JsonArray(new JsonArray(0, 0, 0, 0, 0, 0)))[0].AsArray();
            int at = subid < 0 ? 1 : subid, now = (int)track[at];
            int max = (int)Math.Floor((int)card[1] * (double)Seed["qualityLevelNum"]);
            track[at] = Math.Max(now, Math.Min(now + (IntParam(req, 0) == 10 ? 10 : 1), max));
            return PackReply(req);
        }

        /// <summary>
        /// CHANGEPOSSKILL [skillnum, cardnum, oldcardnum, pos, newskillnum, skillid, cardid, newskillid]: the skill
        /// goes onto card cardnum (id cardid) at slot pos, or off (card, slot and card id -1) for card -1.
        /// </summary>
        JsonNode ChangePosSkill(Request req)
        {
            var add = Skill(req, IntParam(req, 0), IntParam(req, 5))[2].AsArray();
            int cardnum = IntParam(req, 1);
            if (cardnum >= 0) Card(req, cardnum, IntParam(req, 6));
            add[1] = cardnum;
            add[2] = cardnum < 0 ? -1 : IntParam(req, 3);
            add[5] = cardnum < 0 ? -1 : IntParam(req, 6);
            return PackReply(req);
        }

        /// <summary>CARDPROTECT [skillnum, type, skillid]: type 11 sets the skill's protect flag, 10 clears it.</summary>
        JsonNode CardProtect(Request req)
        {
            var add = Skill(req, IntParam(req, 0), IntParam(req, 2))[2].AsArray();
            int type = IntParam(req, 1);
            if (type != 10 && type != 11) throw new Refused(ErrorBadParam, "bad param 1");
            add[4] = type - 10;
            return PackReply(req);
        }
    }
}
