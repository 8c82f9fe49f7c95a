// Stand-in for the game's native calls (ScriptHookVDotNet v2 API names), not the real library.
// Every call is logged in GameState.Calls; the natives below act on the stand-in's state, and
// every other one gives back the default value of its result.
using System;
using System.Linq;

namespace GTA.Native
{
    public enum Hash : ulong
    {
        GET_HASH_KEY = 0xD24D37CC275948CC,
        SET_PED_COMPONENT_VARIATION = 0x262B14F48D29DE80,
        GET_PED_DRAWABLE_VARIATION = 0x67F3780DD425D4FC,
        GET_PED_TEXTURE_VARIATION = 0x04A355E041E004E6,
        SET_PED_PROP_INDEX = 0x93376B65A266EB5F,
        SET_PED_AS_GROUP_MEMBER = 0x9F3480FE65DB31B5,
        SET_PED_NEVER_LEAVES_GROUP = 0x3DBFC55D5C9BB447,
        GET_PED_GROUP_INDEX = 0xF162E133B4E7A675,
        REQUEST_ANIM_DICT = 0xD3BD40951412FEF6,
        HAS_ANIM_DICT_LOADED = 0xD031A9162D01088C,
        GET_VEHICLE_NODE_PROPERTIES = 0x0568566ACBB5DEDC,
        GET_NTH_CLOSEST_VEHICLE_NODE_ID = 0x22D7275A79FE8215,
        GET_VEHICLE_NODE_IS_SWITCHED_OFF = 0x4F5070AA58F69279,
        _SET_TEXT_COMPONENT_FORMAT = 0x8509B634FBE7DA11,
        _ADD_TEXT_COMPONENT_STRING = 0x6C188BE134E074AA,
        _DISPLAY_HELP_TEXT_FROM_STRING_LABEL = 0x238FFE5C7B0498A6
    }

    public class InputArgument
    {
        internal readonly object Value;

        public InputArgument(object value)
        {
            Value = value;
        }

        public static implicit operator InputArgument(int value) { return new InputArgument(value); }
        public static implicit operator InputArgument(uint value) { return new InputArgument(value); }
        public static implicit operator InputArgument(float value) { return new InputArgument(value); }
        public static implicit operator InputArgument(bool value) { return new InputArgument(value); }
        public static implicit operator InputArgument(string value) { return new InputArgument(value); }
        public static implicit operator InputArgument(Entity value) { return new InputArgument(value); }
        public static unsafe implicit operator InputArgument(void* value) { return new InputArgument(new IntPtr(value)); }
    }

    public sealed class OutputArgument : InputArgument
    {
        internal object Result;

        public OutputArgument() : base(null)
        {
        }

        public T GetResult<T>()
        {
            return (T)Convert.ChangeType(Result, typeof(T));
        }
    }

    public static class Function
    {
        public static void Call(Hash hash, params InputArgument[] arguments)
        {
            Invoke(hash, arguments);
        }

        public static T Call<T>(Hash hash, params InputArgument[] arguments)
        {
            object result = Invoke(hash, arguments);
            return result == null ? default(T) : (T)Convert.ChangeType(result, typeof(T));
        }

        /// <summary>
        /// The game's name hash: Jenkins one-at-a-time of the lower-cased name.
        /// </summary>
        internal static int HashKey(string name)
        {
            uint hash = 0;
            foreach (char c in name.ToLowerInvariant())
            {
                hash += c;
                hash += hash << 10;
                hash ^= hash >> 6;
            }
            hash += hash << 3;
            hash ^= hash >> 11;
            hash += hash << 15;
            return unchecked((int)hash);
        }

        private static object Invoke(Hash hash, InputArgument[] arguments)
        {
            object[] a = arguments.Select(x => x.Value).ToArray();
            GameState.Calls.Add(new System.Collections.Generic.KeyValuePair<Hash, object[]>(hash, a));
            int[] clothes;
            switch ((ulong)hash)
            {
                case (ulong)Hash.GET_HASH_KEY:
                    return HashKey((string)a[0]);
                case (ulong)Hash.SET_PED_COMPONENT_VARIATION:
                    ((Ped)a[0]).Components[Convert.ToInt32(a[1])] = new[] { Convert.ToInt32(a[2]), Convert.ToInt32(a[3]), Convert.ToInt32(a[4]) };
                    return null;
                case (ulong)Hash.GET_PED_DRAWABLE_VARIATION:
                    return ((Ped)a[0]).Components.TryGetValue(Convert.ToInt32(a[1]), out clothes) ? clothes[0] : 0;
                case (ulong)Hash.GET_PED_TEXTURE_VARIATION:
                    return ((Ped)a[0]).Components.TryGetValue(Convert.ToInt32(a[1]), out clothes) ? clothes[1] : 0;
                case (ulong)Hash.GET_PED_GROUP_INDEX:
                    return ((Ped)a[0]).Group;
                case (ulong)Hash.SET_PED_AS_GROUP_MEMBER:
                    // The only group there is is the player's; any other index names no group.
                    if (Convert.ToInt32(a[1]) == GameState.Player.Character.Group) ((Ped)a[0]).Group = Convert.ToInt32(a[1]);
                    return null;
                case (ulong)Hash.REQUEST_ANIM_DICT:
                    if (!GameState.AnimDictsRequested.ContainsKey((string)a[0])) GameState.AnimDictsRequested[(string)a[0]] = GameState.Frame;
                    return null;
                case (ulong)Hash.HAS_ANIM_DICT_LOADED:
                    int requested;
                    // A dictionary counts as loaded on any frame after the one it was first
                    // requested on. In the game, it is loaded whenever streaming finishes.
                    return GameState.AnimDictsRequested.TryGetValue((string)a[0], out requested) && GameState.Frame > requested;
                case (ulong)Hash.GET_VEHICLE_NODE_PROPERTIES:
                    RoadNode node = NodesByDistance(a).FirstOrDefault(n => n.Position.DistanceTo(At(a)) <= 100f);
                    if (node == null) return false;
                    ((OutputArgument)arguments[3]).Result = node.Density;
                    ((OutputArgument)arguments[4]).Result = node.Flags;
                    return true;
                case (ulong)Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID:
                    // Ids count from 1 in the order of GameState.RoadNodes; 0 is no node.
                    RoadNode nth = NodesByDistance(a).Skip(Convert.ToInt32(a[3]) - 1).FirstOrDefault();
                    return nth == null ? 0 : GameState.RoadNodes.IndexOf(nth) + 1;
                case (ulong)Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF:
                    int id = Convert.ToInt32(a[0]);
                    return id > 0 && id <= GameState.RoadNodes.Count && GameState.RoadNodes[id - 1].SwitchedOff;
                case (ulong)Hash._SET_TEXT_COMPONENT_FORMAT:
                    GameState.PendingText = "";
                    return null;
                case (ulong)Hash._ADD_TEXT_COMPONENT_STRING:
                    GameState.PendingText += (string)a[0];
                    return null;
                case (ulong)Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL:
                    GameState.HelpText = GameState.PendingText;
                    GameState.HelpBeep = Convert.ToBoolean(a[2]);
                    GameState.HelpFrame = GameState.Frame;
                    return null;
                case 0x706D57B0F50DA710: // TRIGGER_MUSIC_EVENT
                    GameState.Events.Add("music: " + a[0]);
                    return true;
                case 0xB9EFD5C25018725A: // SET_AUDIO_FLAG
                    GameState.AudioFlags[(string)a[0]] = (bool)a[1];
                    GameState.Events.Add("audio flag: " + a[0] + ((bool)a[1] ? " on" : " off"));
                    return null;
                case 0x7C0A893088881D57: // HAS_CUTSCENE_FINISHED
                    return !GameState.CutscenePlaying;
                case 0xC7272775B4DC786E: // STOP_CUTSCENE
                    GameState.CutscenePlaying = false;
                    return null;
                case 0x2AD93716F184EDA4: // GET_VEHICLE_MODEL_NUMBER_OF_SEATS
                    int seats;
                    // A model missing from GameState.SeatCounts has 0 seats here, while the game
                    // reports the model's own seat count.
                    GameState.SeatCounts.TryGetValue(Convert.ToInt32(a[0]), out seats);
                    return seats;
                default:
                    return null;
            }
        }

        private static GTA.Math.Vector3 At(object[] a)
        {
            return new GTA.Math.Vector3(Convert.ToSingle(a[0]), Convert.ToSingle(a[1]), Convert.ToSingle(a[2]));
        }

        private static System.Collections.Generic.IEnumerable<RoadNode> NodesByDistance(object[] a)
        {
            return GameState.RoadNodes.OrderBy(n => n.Position.DistanceTo(At(a)));
        }
    }
}
