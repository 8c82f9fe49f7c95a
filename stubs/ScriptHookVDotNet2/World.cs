// Stand-in for the game's world, screen and sound (ScriptHookVDotNet v2 API names), not the real
// library: it changes the stand-in's state and records what the game would show and play.
using System.Drawing;
using System.Linq;
using GTA.Math;
using GTA.Native;

namespace GTA
{
    public static class World
    {
        public static Camera RenderingCamera
        {
            get { return GameState.RenderingCamera; }
            set { GameState.RenderingCamera = value; }
        }

        public static Ped CreatePed(Model model, Vector3 position)
        {
            return new Ped(model, position);
        }

        public static Vehicle CreateVehicle(Model model, Vector3 position)
        {
            return new Vehicle(model, position);
        }

        public static Prop CreateProp(Model model, Vector3 position)
        {
            return new Prop(model, position);
        }

        public static Blip CreateBlip(Vector3 position)
        {
            // The position is ignored and the blip is only listed, while the game puts the blip at
            // that position.
            return new Blip(true);
        }

        /// <summary>
        /// The group is known by its name's hash.
        /// </summary>
        public static int AddRelationshipGroup(string name)
        {
            return Function.HashKey(name);
        }

        public static Ped[] GetAllPeds()
        {
            return GameState.Entities.OfType<Ped>().ToArray();
        }

        public static Blip[] GetActiveBlips()
        {
            return GameState.Blips.ToArray();
        }
    }

    public static class Game
    {
        public static Player Player
        {
            get { return GameState.Player; }
        }

        public static float LastFrameTime
        {
            // Fixed at 1/60 s here, while the game reports how long the last frame took.
            get { return 1f / 60f; }
        }

        public static int GameTime
        {
            // Derived from the frame count: 60 frames give 1000 ms here, while the game keeps its
            // own clock.
            get { return GameState.Frame * 1000 / 60; }
        }

        public static Size ScreenResolution
        {
            get { return GameState.ScreenResolution; }
        }

        public static bool IsControlPressed(int index, Control control)
        {
            // The control index is ignored here: a control counts as pressed while it is in
            // GameState.HeldControls.
            return GameState.HeldControls.Contains(control);
        }
    }

    public static class UI
    {
        public static void Notify(string message)
        {
            GameState.Events.Add("notify: " + message);
        }

        public static void ShowSubtitle(string message)
        {
            GameState.Events.Add("subtitle: " + message);
        }
    }

    public static class Audio
    {
        public static void SetAudioFlag(string flag, bool toggle)
        {
            Function.Call((Hash)0xB9EFD5C25018725A, flag, toggle);
        }

        public static void PlaySoundFrontend(string soundFile, string soundSet)
        {
            GameState.Events.Add("sound: " + soundFile + "/" + soundSet);
        }
    }

    public class UIText
    {
        private readonly string caption;
        private readonly Point position;
        private readonly float scale;
        private readonly Color color;
        private readonly Font font;
        // "Left" or "Centered"; NativeUI's UIResText sets its own alignment's name.
        protected string AlignmentName;

        public UIText(string caption, Point position, float scale, Color color, Font font, bool centered)
        {
            this.caption = caption;
            this.position = position;
            this.scale = scale;
            this.color = color;
            this.font = font;
            AlignmentName = centered ? "Centered" : "Left";
        }

        /// <summary>
        /// Puts the text on the record of the current frame.
        /// </summary>
        public void Draw()
        {
            GameState.Drawn.Add(new Drawn { Frame = GameState.Frame, Kind = "text", Name = caption, Position = position, Scale = scale, Color = color, Font = font, Alignment = AlignmentName });
        }
    }

    /// <summary>
    /// A scaleform movie draws only once it is loaded.
    /// </summary>
    public sealed class Scaleform
    {
        private string name;

        public Scaleform(int handle)
        {
        }

        public bool Load(string scaleformID)
        {
            name = scaleformID;
            return true;
        }

        public void Render2D()
        {
            if (name != null) GameState.Drawn.Add(new Drawn { Frame = GameState.Frame, Kind = "scaleform", Name = name });
        }
    }
}
