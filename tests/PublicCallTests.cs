using System.Linq;
using GTA;
using GTA.Math;
using GTA.Native;
using Xunit;
using Heist = PacificStanderdHeist.PacificStanderdHeist;
using static PacificStanderdHeist.Tests.ScriptTests;

namespace PacificStanderdHeist.Tests
{
    /// <summary>
    /// The script's public calls, on a script that the stand-in's loader created.
    /// </summary>
    public class PublicCallTests
    {
        [Fact]
        public void BannerPlaysItsSoundThenDrawsFor300Frames()
        {
            Heist script = Start();

            script.Run_Setup_1();

            // The exact ordered list requires the MP data audio flag to be on only around the
            // banner's sound, and allows no other event.
            Assert.Equal(new[] { "audio flag: LoadMPData on", "sound: Mission_Pass_Notify/DLC_HEISTS_GENERAL_FRONTEND_SOUNDS", "audio flag: LoadMPData off" }, GameState.Events);
            Drawn[] sprites = GameState.Drawn.Where(d => d.Kind == "sprite").ToArray();
            // Counting distinct Frame values, not sprites, checks that the banner is drawn on 300
            // separate frames.
            Assert.Equal(300, sprites.Select(d => d.Frame).Distinct().Count());
            Assert.All(sprites, d => Assert.Equal("mpentry/mp_modenotselected_gradient", d.Name));
            Assert.Equal(new System.Drawing.Size(1920, 350), sprites[0].Size);
            Assert.Equal(200, sprites[0].Color.A);
            Drawn title = GameState.Drawn.First(d => d.Kind == "text");
            Assert.Equal("Setup Vans", title.Name);
            // 960 is half of 1920, so the title is centred on the screen width.
            Assert.Equal(960, title.Position.X);
            Assert.Equal("Centered", title.Alignment);
        }

        private static void Dress(Ped ped, int first)
        {
            // Slot n gets drawable first + n and texture n % 3. With first 10, slot 3 gets 13 and
            // 0, so a mix-up between slots shows.
            for (int slot = 0; slot < 12; slot++)
            {
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, ped, slot, first + slot, slot % 3, 0);
            }
        }

        private static void AssertDressed(Ped ped, int first)
        {
            for (int slot = 0; slot < 12; slot++)
            {
                Assert.Equal(first + slot, Function.Call<int>(Hash.GET_PED_DRAWABLE_VARIATION, ped, slot));
                Assert.Equal(slot % 3, Function.Call<int>(Hash.GET_PED_TEXTURE_VARIATION, ped, slot));
            }
        }

        [Fact]
        public void OutfitsAreSavedAndPutBackSlotBySlotEachInItsOwnArray()
        {
            Heist script = Start();
            Ped three = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            Ped four = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            Dress(three, 10);
            Dress(four, 40);

            script.SetPedOutfitCutscene_MP3("MP_3", three);
            script.SetPedOutfitCutscene_MP4("MP_4", four);
            // A saved entry reads slot_drawable_texture. Slot 3 of three is 3_13_0, and slot 11 of
            // four is 11_51_2 (40 + 11, 11 % 3).
            Assert.Equal("3_13_0", ((string[])Get(script, "CutscenePed3Comp"))[3]);
            Assert.Equal("11_51_2", ((string[])Get(script, "CutscenePed4Comp"))[11]);

            // Both peds are redressed with 70, and three's new outfit is saved under another name,
            // MP_5.
            Dress(three, 70);
            Dress(four, 70);
            script.SetPedOutfitCutscene_MP3("MP_5", three);
            script.GetPedOutfitCutscene_MP3("MP_5", three);
            AssertDressed(three, 70);

            // Restoring MP_3 and MP_4 must give back 10 and 40, so the MP_5 save and three's saves
            // must not overwrite four's or the earlier one.
            script.GetPedOutfitCutscene_MP3("MP_3", three);
            script.GetPedOutfitCutscene_MP4("MP_4", four);
            AssertDressed(three, 10);
            AssertDressed(four, 40);
        }

        private static float RoadSpeed(int flags, bool switchedOff)
        {
            // Clearing first leaves only these two nodes, so the node 10 units from the origin is
            // the nearest.
            GameState.RoadNodes.Clear();
            GameState.RoadNodes.Add(new RoadNode { Position = new Vector3(10f, 0f, 0f), Flags = flags, SwitchedOff = switchedOff });
            // A farther node, switched on, that neither lookup may pick.
            GameState.RoadNodes.Add(new RoadNode { Position = new Vector3(30f, 0f, 0f), Flags = 0 });
            return Heist.GetRoadSpeed(Vector3.Zero);
        }

        [Fact]
        public void RoadSpeedFollowsTheNearestNodesFlags()
        {
            Start();
            GameState.RoadNodes.Add(new RoadNode { Position = new Vector3(150f, 0f, 0f), Flags = (int)Heist.PathnodeFlags.Freeway });
            Assert.Equal(5f, Heist.GetRoadSpeed(Vector3.Zero));

            Assert.Equal(8f, RoadSpeed(1 << 4, false));
            Assert.Equal(35f, RoadSpeed((int)Heist.PathnodeFlags.Freeway, false));
            // 24.5 is 70% of the freeway's 35 when the node is switched off, compared to three
            // decimals.
            Assert.Equal(24.5f, RoadSpeed((int)Heist.PathnodeFlags.Freeway, true), 3);
            Assert.Equal(9f, RoadSpeed((int)Heist.PathnodeFlags.Slow, true));
            // With the intersection flag added, 11 is expected instead of the freeway's 35.
            Assert.Equal(11f, RoadSpeed((int)(Heist.PathnodeFlags.Freeway | Heist.PathnodeFlags.FourWayIntersection), false));
        }

        [Fact]
        public void ModelsAndDictionariesLoad()
        {
            Heist script = Start();

            Model freemode = script.RequestModel("mp_m_freemode_01");
            Assert.True(freemode.IsValid);
            Assert.True(freemode.IsLoaded);

            Model unknown = script.RequestModel("no_such_model");
            Assert.False(unknown.IsValid);
            Assert.False(unknown.IsLoaded);

            Assert.Equal("anim@heists@keypad@", Heist.LoadDict("anim@heists@keypad@"));
            Assert.True(Function.Call<bool>(Hash.HAS_ANIM_DICT_LOADED, "anim@heists@keypad@"));
        }

        [Fact]
        public void HelpTextShowsThisFrameWithTheBeep()
        {
            Start();
            Script.Wait(100);

            Heist.DisplayHelpText("Press ~INPUT_CONTEXT~ to hack");

            Assert.Equal("Press ~INPUT_CONTEXT~ to hack", GameState.HelpText);
            // HelpBeep comes from the display native's third argument.
            Assert.True(GameState.HelpBeep);
            Assert.Equal(GameState.Frame, GameState.HelpFrame);
        }

        [Fact]
        public void TimerCountsDownByFrameTimeAndExpiresOnceThenStops()
        {
            Start();
            var timer = new Heist.VariableTimer(100);
            int expired = 0;
            timer.OnTimerExpired += sender => expired++;

            // A timer that was not started ignores Update.
            timer.Update(1f);
            Assert.Equal(100, timer.Counter);

            timer.Start();
            timer.Update(2f);
            Assert.Equal(66, timer.Counter);
            // Four more 16.67 ms steps take the remaining 66 below zero, firing the event once.
            for (int i = 0; i < 4; i++) timer.Update(1f);
            Assert.Equal(1, expired);
            int stoppedAt = timer.Counter;
            // After expiring, the timer stops: a further Update neither moves the counter nor
            // fires again.
            timer.Update(1f);
            Assert.Equal(stoppedAt, timer.Counter);
            Assert.Equal(1, expired);
        }

        [Fact]
        public void TimerWithAutoResetRefillsAndRemoveTimeStopsAtZero()
        {
            Start();
            var timer = new Heist.VariableTimer(20) { AutoReset = true };
            int expired = 0;
            timer.OnTimerExpired += sender => expired++;
            timer.Start();

            // 20 − 16.67 leaves 3, then 3 − 16.67 passes zero. The refill keeps the overshoot: 20
            // − 13.67 ≈ 6.
            timer.Update(1f);
            timer.Update(1f);
            Assert.Equal(1, expired);
            Assert.Equal(6, timer.Counter);
            timer.Update(1f);
            Assert.Equal(2, expired);

            // Removing more time than is left stops at 0 rather than going negative.
            timer.RemoveTime(1000);
            Assert.Equal(0, timer.Counter);
        }

        private static Ped Enemy(Heist script, string field, int health)
        {
            Ped ped = World.CreatePed(PedHash.FreemodeMale01, Vector3.Zero);
            ped.AddBlip();
            ped.Health = health;
            Set(script, field, ped);
            return ped;
        }

        [Fact]
        public void DeadIslandCopsLoseTheirBlipAndAreReleased()
        {
            Heist script = Start();
            Ped dead = Enemy(script, "Cop1", 0);
            Ped alive = Enemy(script, "Cop10", 150);

            script.CheckIslandPeds();

            // The dead cop loses its blip and persistence; the living one keeps both.
            Assert.False(dead.CurrentBlip.Exists());
            Assert.False(dead.IsPersistent);
            Assert.True(alive.CurrentBlip.Exists());
            Assert.True(alive.IsPersistent);
        }

        [Fact]
        public void BikeDeliveryGoesOnOnlyWhenAllTenBikersAreDead()
        {
            Heist script = Start();
            // Gang11 to Gang19 are dead but Gang20 is not yet set, and the delivery must not
            // start.
            for (int i = 11; i <= 19; i++) Enemy(script, "Gang" + i, 0);

            script.CheckBikerPeds();
            Assert.Equal("NotStarted", Get(script, "missionProgress").ToString());

            // A living tenth biker also holds it back, with no event recorded.
            Ped last = Enemy(script, "Gang20", 100);
            script.CheckBikerPeds();
            Assert.Equal("NotStarted", Get(script, "missionProgress").ToString());
            Assert.Empty(GameState.Events);

            // Once all ten are dead, progress moves to Bikedelivery2 and exactly one subtitle is
            // recorded.
            last.Health = 0;
            script.CheckBikerPeds();
            Assert.Equal("Bikedelivery2", Get(script, "missionProgress").ToString());
            Assert.StartsWith("subtitle: Get that ~b~bike~w~", GameState.Events.Single());
        }
    }
}
