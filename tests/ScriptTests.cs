/*
 * Tests the heist script by loading it into a freshly reset GameState through ScriptHost, then
 * driving it with simulated key presses or an abort. Each test checks the clipboard, the recorded
 * GameState events and the world afterwards. Set and Get read and write the script's private
 * instance fields by reflection, so a test can place mission entities before an event fires. Every
 * test calls Start first because GameState is one shared static state, which is also why parallel
 * test runs are disabled.
 */
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;
using Heist = PacificStanderdHeist.PacificStanderdHeist;

// The game's stand-in is one shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PacificStanderdHeist.Tests
{
    /// <summary>
    /// The script as the script hook runs it: created by the loader, driven by its events.
    /// </summary>
    public class ScriptTests
    {
        // A new game with the script loaded into it.
        internal static Heist Start()
        {
            // Reset runs before Load so the script is constructed against an empty world. Single
            // throws if the assembly yields zero scripts or more than one.
            GameState.Reset();
            return (Heist)ScriptHost.Load(typeof(Heist).Assembly).Single();
        }

        // Places what the stage flow, which is not in the first commit, would have placed.
        internal static void Set(Heist script, string field, object value)
        {
            // GetField returns null for a misspelled field name, so a bad name fails here with a
            // NullReferenceException instead of silently doing nothing.
            typeof(Heist).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(script, value);
        }

        internal static object Get(Heist script, string field)
        {
            return typeof(Heist).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
        }

        private static string Clipboard()
        {
            string text = null;
            // Windows Forms clipboard calls need a single-threaded apartment, so the read happens
            // on a dedicated STA thread.
            Thread thread = new Thread(() => text = System.Windows.Forms.Clipboard.GetText());
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // Join waits for the thread to finish, so text is assigned before it is returned.
            thread.Join();
            return text;
        }

        [Fact]
        public void JOnFootCopiesThePlayersPositionAndHeading()
        {
            Start();
            Game.Player.Character.Position = new Vector3(12.5f, -3f, 40f);
            Game.Player.Character.Heading = 90f;

            ScriptHost.KeyDown(Keys.J);

            // Each coordinate is written with an f suffix, while the heading has none: 12.5, -3
            // and 40 become "12.5f, -3f, 40f", followed by "90".
            Assert.Equal("12.5f, -3f, 40f, 90", Clipboard());
            // On foot, J raises no notifications.
            Assert.Empty(GameState.Events);
        }

        [Fact]
        public void JInAVehicleNotifiesAndCopiesTheVehiclesPositionAndHeading()
        {
            Start();
            Vehicle van = World.CreateVehicle(VehicleHash.Burrito3, new Vector3(250.5f, 200.25f, 105f));
            van.Heading = 70f;
            // Seat counts are keyed by model hash, and the value placed here is the 4 expected in
            // the second notification.
            GameState.SeatCounts[van.Model.Hash] = 4;
            Game.Player.Character.SetIntoVehicle(van, VehicleSeat.Driver);

            ScriptHost.KeyDown(Keys.J);

            Assert.Equal(new[] { "notify: True", "notify: 4", "notify: -1743316013" }, GameState.Events);
            Assert.Equal("250.5f, 200.25f, 105f, 70", Clipboard());
        }

        [Fact]
        public void JStopsAPlayingCutsceneOnlyWithTheHandbrakeHeld()
        {
            Start();
            Game.Player.Character.SetIntoVehicle(World.CreateVehicle(VehicleHash.Burrito3, Vector3.Zero), VehicleSeat.Driver);
            GameState.CutscenePlaying = true;

            ScriptHost.KeyDown(Keys.J);
            // Without the handbrake held, J leaves the cutscene running.
            Assert.True(GameState.CutscenePlaying);
            // Events are cleared so the next assertion sees only what K raises.
            GameState.Events.Clear();

            GameState.HeldControls.Add(GTA.Control.VehicleHandbrake);
            // K with the handbrake held neither stops the cutscene nor raises events. Only J with
            // the handbrake held, two steps below, stops it.
            ScriptHost.KeyDown(Keys.K);
            Assert.True(GameState.CutscenePlaying);
            Assert.Empty(GameState.Events);

            ScriptHost.KeyDown(Keys.J);
            Assert.False(GameState.CutscenePlaying);
        }

        [Fact]
        public void AbortCleansUpTheMission()
        {
            Heist script = Start();
            Ped michael = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            michael.AddBlip();
            Ped avi = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            avi.AddBlip();
            Vehicle truck = World.CreateVehicle(VehicleHash.Burrito3, Vector3.Zero);
            Ped enemy = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            Prop thermite = World.CreateProp(new Model("prop_thermite"), Vector3.Zero);
            Prop trolly = World.CreateProp(new Model("prop_trolly"), Vector3.Zero);
            Set(script, "Michael", michael);
            Set(script, "Avi", avi);
            Set(script, "ConvoyTruck", truck);
            Set(script, "Enemy2", enemy);
            Set(script, "_thermiteProp", thermite);
            Set(script, "Trolly", trolly);
            // The task, rendering camera and audio flag set here are the state that Abort is
            // expected to undo.
            Game.Player.Character.Task.Wait(5000);
            World.RenderingCamera = new Camera(7);
            Audio.SetAudioFlag("WantedMusicDisabled", true);
            // Counting before Abort shows that blips existed, so the empty check afterwards proves
            // Abort removed them.
            Assert.Equal(3, World.GetActiveBlips().Length);

            ScriptHost.Abort();

            Assert.All(new Entity[] { michael, avi, truck, enemy, thermite, trolly }, e => Assert.False(e.Exists()));
            Assert.Empty(World.GetActiveBlips());
            Assert.Null(Game.Player.Character.Task.Current);
            Assert.Null(World.RenderingCamera);
            Assert.False(GameState.AudioFlags["WantedMusicDisabled"]);
            // The stop-score music cue must be the last event Abort raises.
            Assert.Equal("music: GTA_ONLINE_STOP_SCORE", GameState.Events.Last());
        }

        [Fact]
        public void CrewPedsJoinThePlayersGroup()
        {
            Heist script = Start();
            foreach (string crew in new[] { "Michael", "Franklin", "Trevor" })
            {
                // Called as the stage flow, which is not in the first commit, would call it.
                typeof(Heist).GetMethod(crew + "_Ped", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(script, null);

                // Group membership is checked by comparing the group index native returns for the
                // player and for the ped that the crew method stored in its field.
                Assert.Equal(Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character), Function.Call<int>(Hash.GET_PED_GROUP_INDEX, (Ped)Get(script, crew)));
            }
        }
    }
}
