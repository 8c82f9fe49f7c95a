/*
 * Clears away dead enemies, plays music cues, handles a debug hotkey, tears the mission down when
 * the script ends, and loads and unloads the hacking minigame. The Check* methods scan fixed
 * groups of ped fields. Each ped found at zero health loses its blip and is released to the game.
 * The biker check also moves missionProgress on once its whole group is dead. LoadHacker resets
 * the hacking counters and then blocks, polling through Script.Wait, until the scaleform movie,
 * texture dictionaries and animation dictionaries are loaded. UnloadHacker reverses that setup,
 * and OnShutdown deletes the mission's entities and resets camera, blip and music state.
 */
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace PacificStanderdHeist
{
    public partial class PacificStanderdHeist : Script
    {
        /// <summary>
        /// Goes through the ten cop fields in turn. A null field is skipped, so cops that were
        /// never spawned cause no error. Only a health of exactly zero counts as dead. The field
        /// keeps its reference afterwards, so the same dead ped meets the test again on every later
        /// call.
        /// </summary>
        public void CheckIslandPeds() {
            if (Cop1 != null && Cop1.Health == 0)
            {
                // The blip is removed before the ped is marked as no longer needed, while the ped
                // handle is still held by the script.
                Cop1.CurrentBlip.Remove();
                Cop1.MarkAsNoLongerNeeded();
            }
            if (Cop2 != null && Cop2.Health == 0)
            {
                Cop2.CurrentBlip.Remove();
                Cop2.MarkAsNoLongerNeeded();
            }
            if (Cop3 != null && Cop3.Health == 0)
            {
                Cop3.CurrentBlip.Remove();
                Cop3.MarkAsNoLongerNeeded();
            }
            if (Cop4 != null && Cop4.Health == 0)
            {
                Cop4.CurrentBlip.Remove();
                Cop4.MarkAsNoLongerNeeded();
            }
            if (Cop5 != null && Cop5.Health == 0)
            {
                Cop5.CurrentBlip.Remove();
                Cop5.MarkAsNoLongerNeeded();
            }
            if (Cop6 != null && Cop6.Health == 0)
            {
                Cop6.CurrentBlip.Remove();
                Cop6.MarkAsNoLongerNeeded();
            }
            if (Cop7 != null && Cop7.Health == 0)
            {
                Cop7.CurrentBlip.Remove();
                Cop7.MarkAsNoLongerNeeded();
            }
            if (Cop8 != null && Cop8.Health == 0)
            {
                Cop8.CurrentBlip.Remove();
                Cop8.MarkAsNoLongerNeeded();
            }
            if (Cop9 != null && Cop9.Health == 0)
            {
                Cop9.CurrentBlip.Remove();
                Cop9.MarkAsNoLongerNeeded();
            }
            if (Cop10 != null && Cop10.Health == 0)
            {
                Cop10.CurrentBlip.Remove();
                Cop10.MarkAsNoLongerNeeded();
            }
        }
        /// <summary>
        /// Follows the same pattern as CheckIslandPeds, but over Gang1 to Gang10. Each ped that is
        /// non-null and at zero health has its blip removed and is released.
        /// </summary>
        public void CheckVanPeds() {
            if (Gang1 != null && Gang1.Health == 0)
            {
                Gang1.CurrentBlip.Remove();
                Gang1.MarkAsNoLongerNeeded();
            }
            if (Gang2 != null && Gang2.Health == 0)
            {
                Gang2.CurrentBlip.Remove();
                Gang2.MarkAsNoLongerNeeded();
            }
            if (Gang3 != null && Gang3.Health == 0)
            {
                Gang3.CurrentBlip.Remove();
                Gang3.MarkAsNoLongerNeeded();
            }
            if (Gang4 != null && Gang4.Health == 0)
            {
                Gang4.CurrentBlip.Remove();
                Gang4.MarkAsNoLongerNeeded();
            }
            if (Gang5 != null && Gang5.Health == 0)
            {
                Gang5.CurrentBlip.Remove();
                Gang5.MarkAsNoLongerNeeded();
            }
            if (Gang6 != null && Gang6.Health == 0)
            {
                Gang6.CurrentBlip.Remove();
                Gang6.MarkAsNoLongerNeeded();
            }
            if (Gang7 != null && Gang7.Health == 0)
            {
                Gang7.CurrentBlip.Remove();
                Gang7.MarkAsNoLongerNeeded();
            }
            if (Gang8 != null && Gang8.Health == 0)
            {
                Gang8.CurrentBlip.Remove();
                Gang8.MarkAsNoLongerNeeded();
            }
            if (Gang9 != null && Gang9.Health == 0)
            {
                Gang9.CurrentBlip.Remove();
                Gang9.MarkAsNoLongerNeeded();
            }
            if (Gang10 != null && Gang10.Health == 0)
            {
                Gang10.CurrentBlip.Remove();
                Gang10.MarkAsNoLongerNeeded();
            }
        }
        /// <summary>
        /// Covers only Enemy1 and Enemy2. OnShutdown removes the blips of these same two fields and
        /// deletes them if they are still set.
        /// </summary>
        public void CheckConvoyPeds() {
            if (Enemy1 != null && Enemy1.Health == 0)
            {
                Enemy1.CurrentBlip.Remove();
                Enemy1.MarkAsNoLongerNeeded();
            }
            if (Enemy2 != null && Enemy2.Health == 0)
            {
                Enemy2.CurrentBlip.Remove();
                Enemy2.MarkAsNoLongerNeeded();
            }
        }
        /// <summary>
        /// Releases dead peds from Gang11 to Gang20 in the same way as the other checks. It then
        /// tests the whole group to decide whether the bike stage can begin.
        /// </summary>
        public void CheckBikerPeds() {
            if (Gang11 != null && Gang11.Health == 0)
            {
                Gang11.CurrentBlip.Remove();
                Gang11.MarkAsNoLongerNeeded();
            }
            if (Gang12 != null && Gang12.Health == 0)
            {
                Gang12.CurrentBlip.Remove();
                Gang12.MarkAsNoLongerNeeded();
            }
            if (Gang13 != null && Gang13.Health == 0)
            {
                Gang13.CurrentBlip.Remove();
                Gang13.MarkAsNoLongerNeeded();
            }
            if (Gang14 != null && Gang14.Health == 0)
            {
                Gang14.CurrentBlip.Remove();
                Gang14.MarkAsNoLongerNeeded();
            }
            if (Gang15 != null && Gang15.Health == 0)
            {
                Gang15.CurrentBlip.Remove();
                Gang15.MarkAsNoLongerNeeded();
            }
            if (Gang16 != null && Gang16.Health == 0)
            {
                Gang16.CurrentBlip.Remove();
                Gang16.MarkAsNoLongerNeeded();
            }
            if (Gang17 != null && Gang17.Health == 0)
            {
                Gang17.CurrentBlip.Remove();
                Gang17.MarkAsNoLongerNeeded();
            }
            if (Gang18 != null && Gang18.Health == 0)
            {
                Gang18.CurrentBlip.Remove();
                Gang18.MarkAsNoLongerNeeded();
            }
            if (Gang19 != null && Gang19.Health == 0)
            {
                Gang19.CurrentBlip.Remove();
                Gang19.MarkAsNoLongerNeeded();
            }
            if (Gang20 != null && Gang20.Health == 0)
            {
                Gang20.CurrentBlip.Remove();
                Gang20.MarkAsNoLongerNeeded();
            }
            // The stage changes only when all ten fields are non-null and every one is at zero
            // health. For example, with nine bikers dead and Gang20 null, the condition is false
            // and missionProgress stays as it is. While the condition holds, each call shows the
            // subtitle again and sets missionState.Bikedelivery2 again.
            if (Gang11 != null && Gang11.Health == 0 &&
                Gang12 != null && Gang12.Health == 0 &&
                Gang13 != null && Gang13.Health == 0 &&
                Gang14 != null && Gang14.Health == 0 &&
                Gang15 != null && Gang15.Health == 0 &&
                Gang16 != null && Gang16.Health == 0 &&
                Gang17 != null && Gang17.Health == 0 &&
                Gang18 != null && Gang18.Health == 0 &&
                Gang19 != null && Gang19.Health == 0 &&
                Gang20 != null && Gang20.Health == 0)
            {
                UI.ShowSubtitle("Get that ~b~bike~w~ and GET OUTTA THERE, QUICK, QUICK before anymore of them show up!");
                missionProgress = missionState.Bikedelivery2;
            }
        }
        /// <summary>
        /// Applies the same dead-ped release to the three guard fields only.
        /// </summary>
        public void CheckGuardPeds() {
            if (Guard1 != null && Guard1.Health == 0)
            {
                Guard1.CurrentBlip.Remove();
                Guard1.MarkAsNoLongerNeeded();
            }
            if (Guard2 != null && Guard2.Health == 0)
            {
                Guard2.CurrentBlip.Remove();
                Guard2.MarkAsNoLongerNeeded();
            }
            if (Guard3 != null && Guard3.Health == 0)
            {
                Guard3.CurrentBlip.Remove();
                Guard3.MarkAsNoLongerNeeded();
            }
        }
        /// <summary>
        /// PacTrack, Doomsday3_Finale, PacTrack_2, PacTrack2 and PacTrack3 each pass one or more
        /// event name strings to the same native, in the order written. A caller picks a cue set by
        /// choosing which method to call.
        /// </summary>
        private void PacTrack() {
            Function.Call((Hash)0x706D57B0F50DA710, "MP_MC_START_HEIST_8");
            Function.Call((Hash)0x706D57B0F50DA710, "BKR_GUNRUN_DEAL");
        }
        private void Doomsday3_Finale() {
            Function.Call((Hash)0x706D57B0F50DA710, "MP_MC_CMH_SILO_FINALE_START");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_ACTION_HIGH");
        }
        private void PacTrack_2() {
            Function.Call((Hash)0x706D57B0F50DA710, "MP_MC_START_HEIST_FIN_NEW");
            Function.Call((Hash)0x706D57B0F50DA710, "BKR_GUNRUN_DEAL");
        }
        private void PacTrack2() {
            Function.Call((Hash)0x706D57B0F50DA710, "BG_SIGHTSEER_MID");
        }
        /// <summary>
        /// Sends eight event names in a row within a single call, so all of them are issued in the
        /// same frame.
        /// </summary>
        private void PacTrack3() {
            Function.Call((Hash)0x706D57B0F50DA710, "BG_SIGHTSEER_MID");
            Function.Call((Hash)0x706D57B0F50DA710, "BKR_GUNRUN_DEAL");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_LAND");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_HELI");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_JUMP");
            Function.Call((Hash)0x706D57B0F50DA710, "BKR_GUNRUN_VAN");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_ACTION");
            Function.Call((Hash)0x706D57B0F50DA710, "DROPZONE_ACTION_HIGH");
        }
        /// <summary>
        /// Only the J key is handled; every other key falls through with no effect.
        /// </summary>
        private void onKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == System.Windows.Forms.Keys.J)
            {
                // The native with no argument is queried first. Its hash-0xC7272775B4DC786E
                // partner is called with true only when that query returns false and the handbrake
                // control in group 2 is held at the same moment.
                if (!Function.Call<bool>((Hash)0x7C0A893088881D57))
                {
                    if (Game.IsControlPressed(2, GTA.Control.VehicleHandbrake))
                    {
                        Function.Call((Hash)0xC7272775B4DC786E, true);
                    }
                }
                // The debug branch runs only when DEBUG is set and the player character exists. In
                // a vehicle it posts three notifications: whether any seat is free, an integer the
                // native returns for the vehicle's model hash, and the raw model hash.
                if (DEBUG)
                {
                    if (Game.Player.Character != null)
                    {
                        Thread thread;
                        if (Game.Player.Character.IsInVehicle())
                        {
                            UI.Notify(Game.Player.Character.CurrentVehicle.IsSeatFree(VehicleSeat.Any).ToString());
                            UI.Notify(Function.Call<int>((Hash)0x2AD93716F184EDA4, Game.Player.Character.CurrentVehicle.Model.Hash).ToString());
                            if (Game.Player.Character.CurrentVehicle != null) UI.Notify(Game.Player.Character.CurrentVehicle.Model.Hash.ToString());

                            // Windows Forms clipboard calls need a single-threaded apartment
                            // thread. The copy therefore runs on a new thread set to STA below.
                            // The text has the form "X f, Y f, Z f, heading". For example,
                            // position (10.5, -3, 40) with heading 90 produces "10.5f, -3f, 40f,
                            // 90".
                            thread = new Thread(() =>
                            {
                                System.Windows.Forms.Clipboard.SetText(Game.Player.Character.CurrentVehicle.Position.X + "f, " + Game.Player.Character.CurrentVehicle.Position.Y + "f, " + Game.Player.Character.CurrentVehicle.Position.Z + "f, " + Game.Player.Character.CurrentVehicle.Heading);
                            });
                        }
                        else
                        {
                            // When on foot, the same native used in the handbrake case is called
                            // with no argument. The clipboard text then uses the character's
                            // position and heading instead of the vehicle's.
                            Function.Call((Hash)0xC7272775B4DC786E);
                            thread = new Thread(() =>
                            {
                                System.Windows.Forms.Clipboard.SetText(Game.Player.Character.Position.X + "f, " + Game.Player.Character.Position.Y + "f, " + Game.Player.Character.Position.Z + "f, " + Game.Player.Character.Heading);
                            });
                        }
                        // The apartment state has to be set before Start; it cannot be changed
                        // once the thread is running.
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                        // Join blocks the script thread until the clipboard write has finished, so
                        // the key handler returns only after the copy is done.
                        thread.Join();
                    }
                }
            }
        }
        /// <summary>
        /// Runs when the script shuts down. Each entity is handled only when its field is non-null.
        /// Peds and vehicles that carry a blip have it removed before they are deleted.
        /// </summary>
        private void OnShutdown(object sender, EventArgs e)
        {
            if (Michael != null)
            {
                Michael.Delete();
            }
            if (Franklin != null)
            {
                Franklin.Delete();
            }
            if (Trevor != null)
            {
                Trevor.Delete();
            }
            if (Avi != null)
            {
                Avi.CurrentBlip.Remove();
                Avi.Delete();
            }
            if (ConvoyTruck != null)
            {
                ConvoyTruck.CurrentBlip.Remove();
                ConvoyTruck.Delete();
            }
            if (Enemy1 != null)
            {
                Enemy1.CurrentBlip.Remove();
                Enemy1.Delete();
            }
            if (Enemy2 != null)
            {
                Enemy2.CurrentBlip.Remove();
                Enemy2.Delete();
            }
            if (_thermiteProp != null)
            {
                _thermiteProp.Delete();
            }
            if (Michael != null)
            {
                Michael.CurrentBlip.Remove();
                Michael.Delete();
            }
            if (Franklin != null)
            {
                Franklin.CurrentBlip.Remove();
                Franklin.Delete();
            }
            if (Trevor != null)
            {
                Trevor.CurrentBlip.Remove();
                Trevor.Delete();
            }
            if (Trolly != null)
            {
                Trolly.CurrentBlip.Remove();
                Trolly.Delete();
            }
            // Once the entities are gone, the player's tasks are cleared and the scripted camera
            // is dropped by setting the rendering camera to null. The mission blip is removed
            // after that.
            Game.Player.Character.Task.ClearAll();
            World.RenderingCamera = null;
            missionBlip.Remove();
            // Both calls pass literal strings. The first sends "WantedMusicDisabled" with false,
            // and the second sends the "GTA_ONLINE_STOP_SCORE" event.
            Function.Call((Hash)0xB9EFD5C25018725A, "WantedMusicDisabled", false);
            Function.Call((Hash)0x706D57B0F50DA710, "GTA_ONLINE_STOP_SCORE");
        }
        /// <summary>
        /// Blocks the calling script until every hacking asset is loaded. Each wait loop polls
        /// every 10 ms through Script.Wait and has no timeout, so an asset that never finishes
        /// loading keeps this method from returning.
        /// </summary>
        private void LoadHacker(bool playBoth)
        {
            // These counters are reset before any loading starts, so a new attempt begins with
            // three lives and cleared flags even if an earlier attempt was left part-way through.
            PlayBoth = playBoth;
            // The failure timer starts from the current game time, in milliseconds, so later
            // elapsed-time checks measure from the moment the hacker was loaded.
            IpTryFailedTimer = Game.GameTime;
            TRYDL = false;
            Hacking_Lives = 3;
            IpTry = false;
            DrawHackScaleform = false;

            Function.Call((Hash)0x61BB1D9B3A95D802, 1);
            Function.Call((Hash)0x71A78003C8E71424, "HACK", 3);
            // The handle stored here is what UnloadHacker later passes back by address to release
            // the movie.
            hackingScaleform = Function.Call<int>((Hash)0xBD06C611BB9048C2, "Hacking_PC");

            while (!Function.Call<bool>((Hash)0x85F01B8D5B90570E, hackingScaleform))
            {
                Script.Wait(10);
            }

            // The movie is sent SET_CURSOR_VISIBILITY only after its loaded check passes. Two
            // further native calls follow before any textures are requested.
            Function.Call((Hash)0xF6E48914C7A8694E, hackingScaleform, "SET_CURSOR_VISIBILITY");
            Function.Call((Hash)0xC58424BA936EB458, false);
            Function.Call((Hash)0xC6796A8FFA375E53);

            // The six desktop texture dictionaries are requested and awaited one at a time,
            // numbered 0 to 5, so each one is loaded before the next request is made.
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_0", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_0"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_1", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_1"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_2", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_2"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_3", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_3"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_4", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_4"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xDFA2EF8E04127DD5, "HACKING_PC_desktop_5", 0);
            while (!Function.Call<bool>((Hash)0x0145F696AAAAD2E4, "HACKING_PC_desktop_5"))
            {
                Script.Wait(10);
            }
            // The animation dictionaries are then requested and awaited in the same one-at-a-time
            // way. The keypad and jewel hacking dictionaries appear twice in this sequence.
            Function.Call((Hash)0xD3BD40951412FEF6, "anim@heists@keypad@");
            while (!Function.Call<bool>((Hash)0xD031A9162D01088C, "anim@heists@keypad@"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xD3BD40951412FEF6, "missheist_jewel@hacking");
            while (!Function.Call<bool>((Hash)0xD031A9162D01088C, "missheist_jewel@hacking"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xD3BD40951412FEF6, "anim@heists@ornate_bank@hack");
            while (!Function.Call<bool>((Hash)0xD031A9162D01088C, "anim@heists@ornate_bank@hack"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xD3BD40951412FEF6, "anim@heists@keypad@");
            while (!Function.Call<bool>((Hash)0xD031A9162D01088C, "anim@heists@keypad@"))
            {
                Script.Wait(10);
            }
            Function.Call((Hash)0xD3BD40951412FEF6, "missheist_jewel@hacking");
            while (!Function.Call<bool>((Hash)0xD031A9162D01088C, "missheist_jewel@hacking"))
            {
                Script.Wait(10);
            }
            // This is set last, so a Hacking_Index of 0 means every asset above has finished
            // loading. UnloadHacker sets it back to -1.
            Hacking_Index = 0;

        }
        /// <summary>
        /// Marked unsafe because the scaleform release native takes a pointer to the handle.
        /// </summary>
        private unsafe void UnloadHacker()
        {
            // A sound that is still playing is stopped first; each id, finished or not, is then
            // released and set to -1.
            if (!Function.Call<bool>((Hash)0xFCBDCE714A7C88E5, IPSound))
            {
                Function.Call((Hash)0xA3B0C41BA5CC0BB5, IPSound);
            }
            Function.Call((Hash)0x353FC880830B88FA, IPSound);
            IPSound = -1;
            if (!Function.Call<bool>((Hash)0xFCBDCE714A7C88E5, MoveSound))
            {
                Function.Call((Hash)0xA3B0C41BA5CC0BB5, MoveSound);
            }
            Function.Call((Hash)0x353FC880830B88FA, MoveSound);
            MoveSound = -1;
            // C# does not allow taking the address of an instance field here, so the handle is
            // copied into a local and that local's address is passed instead. The field is then
            // zeroed separately.
            int scaleform = hackingScaleform;
            Function.Call((Hash)0x1D132D614DD86811, &scaleform);
            hackingScaleform = 0;
            Hacking_Index = -1;
            // Player control is given back before the one-second pause. The Task.Wait(0) call that
            // follows runs only after that pause has ended.
            Game.Player.CanControlCharacter = true;
            Script.Wait(1000);
            Game.Player.Character.Task.Wait(0);
        }
        /// <summary>
        /// Starts a text command with "STRING", adds the given text as a component, and ends it
        /// with the arguments 0, 0, 1 and -1. The body matches DisplayHelpTextThisFrame, but this
        /// version is static, so it can be called without an instance.
        /// </summary>
        public static void DisplayHelpText(string text)
        {
            Function.Call((Hash)0x8509B634FBE7DA11, "STRING");
            Function.Call((Hash)0x6C188BE134E074AA, text);
            Function.Call((Hash)0x238FFE5C7B0498A6, 0, 0, 1, -1);
        }
        /// <summary>
        /// Makes the same three native calls as DisplayHelpText, with the same fixed end arguments.
        /// This version is an instance method.
        /// </summary>
        private void DisplayHelpTextThisFrame(string text)
        {
            Function.Call((Hash)0x8509B634FBE7DA11, "STRING");
            Function.Call((Hash)0x6C188BE134E074AA, text);
            Function.Call((Hash)0x238FFE5C7B0498A6, 0, 0, 1, -1);
        }
    }
}
