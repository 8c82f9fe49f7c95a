// Stand-in for the game (not the real library): the little state that the script's calls need,
// what a test or the example sets up, and the record of what the game would show, play and draw.
using System.Collections.Generic;
using System.Drawing;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    /// <summary>
    /// A road node of the game's map data, as the vehicle-node natives report it.
    /// </summary>
    public class RoadNode
    {
        public Vector3 Position;
        public int Density;
        public int Flags;
        public bool SwitchedOff;
    }

    /// <summary>
    /// One thing drawn on one frame: a sprite (Name is "dictionary/texture"), a text (Name is the
    /// caption) or a scaleform.
    /// </summary>
    public class Drawn
    {
        public int Frame;
        public string Kind;
        public string Name;
        public Point Position;
        public Size Size;
        public float Scale;
        public Color Color;
        public Font Font;
        public string Alignment;
    }

    public static class GameState
    {
        // The clock: frames of 1/60 s.
        public static int Frame;

        // Set by a test or the example.
        public static readonly HashSet<Control> HeldControls = new HashSet<Control>();
        public static readonly List<RoadNode> RoadNodes = new List<RoadNode>();
        public static readonly Dictionary<int, int> SeatCounts = new Dictionary<int, int>();
        public static bool CutscenePlaying;
        public static Size ScreenResolution;

        // What the game showed, played and was asked, in order: "notify: ...", "subtitle: ...",
        // "sound: name/set", "audio flag: name on|off", "music: event".
        public static readonly List<string> Events = new List<string>();
        public static readonly Dictionary<string, bool> AudioFlags = new Dictionary<string, bool>();
        public static readonly List<Drawn> Drawn = new List<Drawn>();
        public static readonly List<KeyValuePair<Hash, object[]>> Calls = new List<KeyValuePair<Hash, object[]>>();
        public static string HelpText;
        public static bool HelpBeep;
        public static int HelpFrame = -1;

        internal static readonly List<Entity> Entities = new List<Entity>();
        internal static readonly List<Blip> Blips = new List<Blip>();
        internal static readonly HashSet<int> LoadedModels = new HashSet<int>();
        internal static readonly Dictionary<string, int> AnimDictsRequested = new Dictionary<string, int>();
        internal static string PendingText;
        internal static Player Player;
        internal static Camera RenderingCamera;

        /// <summary>
        /// A new game: no scripts, an empty world but for the player, and nothing recorded.
        /// </summary>
        public static void Reset()
        {
            ScriptHost.Scripts.Clear();
            Frame = 0;
            HeldControls.Clear();
            RoadNodes.Clear();
            SeatCounts.Clear();
            CutscenePlaying = false;
            Events.Clear();
            AudioFlags.Clear();
            Drawn.Clear();
            Calls.Clear();
            HelpText = null;
            HelpBeep = false;
            HelpFrame = -1;
            Entities.Clear();
            Blips.Clear();
            LoadedModels.Clear();
            AnimDictsRequested.Clear();
            RenderingCamera = null;
            ScreenResolution = new Size(1920, 1080);
            Player = new Player(new Ped(PedHash.FreemodeMale01, Vector3.Zero) { Group = 1 });
        }

        static GameState()
        {
            Reset();
        }
    }
}
