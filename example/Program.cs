// The host's part only: loads the built script as the script hook would, under the game's
// stand-in, plays a few key presses and prints what the stand-in recorded.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;

namespace PacificStanderdHeist.Example
{
    public static class Program
    {
        public static void Main()
        {
            // The built script is looked for next to the example's own binary.
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PacificStanderdHeist.dll");
            // Prints the type names of the scripts that ScriptHost.Load returns for the assembly.
            Console.WriteLine("loaded: " + string.Join(", ", ScriptHost.Load(Assembly.LoadFrom(script)).Select(s => s.GetType().FullName)));

            Ped player = Game.Player.Character;
            player.Position = new Vector3(-1037.5f, -2737.25f, 20.1f);
            player.Heading = 327.5f;
            ScriptHost.Tick();

            ScriptHost.KeyDown(Keys.J);
            Report("J on foot");

            Vehicle van = World.CreateVehicle(VehicleHash.Burrito3, new Vector3(250.5f, 200.25f, 105f));
            van.Heading = 70f;
            GameState.SeatCounts[van.Model.Hash] = 4;
            // Taking the driver seat sets van.Driver and counts one occupant.
            player.SetIntoVehicle(van, VehicleSeat.Driver);
            ScriptHost.KeyDown(Keys.J);
            Report("J in the van");

            // The third press runs with a cutscene playing and the handbrake held, both read from
            // GameState.
            GameState.CutscenePlaying = true;
            GameState.HeldControls.Add(GTA.Control.VehicleHandbrake);
            ScriptHost.KeyDown(Keys.J);
            Report("J in the van, handbrake held, cutscene playing");
            Console.WriteLine("  cutscene stopped: " + !GameState.CutscenePlaying);

            ScriptHost.Abort();
            Report("aborted");
            Console.WriteLine("blips left: " + World.GetActiveBlips().Length);
            Console.WriteLine("peds left: " + World.GetAllPeds().Length + " (the player)");
        }

        /// <summary>
        /// How many events were already printed, so each Report prints only the new ones.
        /// </summary>
        private static int shown;

        // Prints the clipboard and what the game showed and played since the last report.
        private static void Report(string step)
        {
            Console.WriteLine(step + ", clipboard: " + Clipboard());
            foreach (string e in GameState.Events.Skip(shown)) Console.WriteLine("  " + e);
            shown = GameState.Events.Count;
        }

        private static string Clipboard()
        {
            string text = null;
            // WinForms clipboard access needs a single-threaded apartment, so the read runs on its
            // own STA thread, joined before the text is returned.
            Thread thread = new Thread(() => text = System.Windows.Forms.Clipboard.GetText());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            return text;
        }
    }
}
