// A small working replacement of the NativeUI library, not the real library: only what the script
// calls. Sprites and texts are put on the game stand-in's record of the current frame.
using System.Drawing;
using GTA;

namespace NativeUI
{
    public static class UIMenu
    {
        /// <summary>
        /// The canvas that NativeUI draws on: 1080 high, as wide as the screen's aspect ratio
        /// makes it (1920x1080 gives 1920x1080, 2560x1080 gives 2560x1080).
        /// </summary>
        public static SizeF GetScreenResolutionMantainRatio()
        {
            Size screen = Game.ScreenResolution;
            return new SizeF(1080f * screen.Width / screen.Height, 1080f);
        }
    }

    public class Sprite
    {
        private readonly string texture;
        private readonly Point position;
        private readonly Size size;
        private readonly Color color;

        public Sprite(string textureDict, string textureName, Point position, Size size, float heading, Color color)
        {
            texture = textureDict + "/" + textureName;
            this.position = position;
            this.size = size;
            this.color = color;
        }

        public void Draw()
        {
            GameState.Drawn.Add(new Drawn { Frame = GameState.Frame, Kind = "sprite", Name = texture, Position = position, Size = size, Color = color });
        }
    }

    public class UIResText : UIText
    {
        public enum Alignment
        {
            Left,
            Centered,
            Right,
        }

        public UIResText(string caption, Point position, float scale, Color color, GTA.Font font, Alignment justify)
            : base(caption, position, scale, color, font, justify == Alignment.Centered)
        {
            AlignmentName = justify.ToString();
        }
    }
}
