/*
 * Sets up the three crew peds that follow the player and controls how fast an AI driver goes based
 * on the road ahead. Michael_Ped, Franklin_Ped and Trevor_Ped each create their ped at the shared
 * location field when that field is null, then dress it, arm it and tie it to the player's group.
 * The _Cutscene variants apply only the same outfit. DriverSpeed asks GetRoadSpeed for a target at
 * the point the vehicle will reach in one second, and writes it to the driving ped only when that
 * target differs from the shared static Speed. The RequestModel overloads load a model, blocking
 * the script until it is in memory.
 */
using System;
using System.Drawing;
using GTA;
using GTA.Native;
using System.Windows.Forms;
using GTA.Math;



namespace PacificStanderdHeist
{
    public partial class PacificStanderdHeist : Script
    {

        /// <summary>
        /// Meant to be called repeatedly while p drives v. Nothing is written unless p is v's
        /// driver and the road speed ahead has changed since the last stored value, so a call on an
        /// unchanged road costs only the node query.
        /// </summary>
        private static void DriverSpeed(Ped p, Vehicle v)
        {
            if (v != null && p != null)
            {
                // The comparison uses handles, so it holds even when two different wrapper objects
                // refer to the same game ped.
                if (v.Driver.Handle == p.Handle)
                {
                    // Position plus velocity is where the vehicle will be after one second at its
                    // current speed and heading. The limit is therefore read for the road just
                    // ahead rather than the road under the wheels.
                    float speed = GetRoadSpeed(v.Position + v.Velocity);
                    // Speed is a static field shared by every caller, so it holds the last target
                    // handed to any driver. An unchanged target skips all writes.
                    if (speed != Speed)
                    {
                        float spd = 0.01f;
                        Speed = speed;
                        // When the vehicle is already faster than the new limit, the ped is told
                        // to keep almost its current speed instead of dropping to the limit at
                        // once. Example: v.Speed 20, new limit 11, LastFrameTime 0.0167 at 60 fps
                        // gives 20 - 0.000167, about 19.9998.
                        if (v.Speed > Speed)
                        {
                            p.MaxDrivingSpeed = v.Speed - (spd * Game.LastFrameTime);
                            p.DrivingSpeed = v.Speed - (spd * Game.LastFrameTime);
                        }
                        else
                        {
                            // At or below the limit, the ped is set straight to it, for example 35
                            // when the node ahead carries the Freeway flag alone.
                            p.MaxDrivingSpeed = Speed;
                            p.DrivingSpeed = Speed;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a speed value for the vehicle path node found at pos. The result is 5 when the
        /// native reports no node; otherwise it is picked from the node's flag bits (8 when none
        /// are set) and then scaled down if the nearby node is switched off.
        /// </summary>
        public static float GetRoadSpeed(Vector3 pos)
        {
            OutputArgument density = new OutputArgument();
            OutputArgument flags = new OutputArgument();

            // density and flags hold results only when this call returns true. The density result
            // is never read.
            if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_PROPERTIES, pos.X, pos.Y, pos.Z, density, flags))
            {
                int nodeFlags = flags.GetResult<int>();

                // This starting value is what remains when the node has no flag bits set at all.
                float roadSpeed = 8;
                foreach (PathnodeFlags flag in Enum.GetValues(typeof(PathnodeFlags)))
                {
                    // Every set bit that matches a case overwrites roadSpeed, so when several
                    // flags are set the last one in the enum's declared order wins. A set flag
                    // with no case of its own resets the value to 8.
                    if (((int)flag & nodeFlags) == 0) continue; // bitwise comparison
                    switch (flag)
                    {
                        case PathnodeFlags.Two: roadSpeed = 16; break;
                        case PathnodeFlags.Freeway: roadSpeed = 35; break;
                        case PathnodeFlags.Slow: roadSpeed = 9; break;
                        case PathnodeFlags.Eight: roadSpeed = 16; break;
                        case PathnodeFlags.SlowTraffic: roadSpeed = 14; break;
                        case PathnodeFlags.FourWayIntersection: roadSpeed = 11; break;
                        case PathnodeFlags.Intersection: roadSpeed = 11; break;
                        default: roadSpeed = 8; break;
                    }
                }


                // A second query by node id is needed because the switched-off test takes an id,
                // not the properties read above.
                int nodeId = Function.Call<int>(Hash.GET_NTH_CLOSEST_VEHICLE_NODE_ID, pos.X, pos.Y, pos.Z, 1, 1, 200f, 200f);
                if (Function.Call<bool>(Hash.GET_VEHICLE_NODE_IS_SWITCHED_OFF, nodeId))
                {
                    // Only speeds above 9 are cut by 30%: 35 becomes 24.5, 16 becomes 11.2, 14
                    // becomes 9.8 and 11 becomes 7.7, while 9 and 8 stay as they are.
                    if(roadSpeed > 9)
                    {
                        roadSpeed *= 0.7f;
                    }
                }
                return roadSpeed;
            }
            return 5;
        }


        /// <summary>
        /// Creates the ped at location when the field is null; otherwise it reuses the existing ped
        /// and moves it there. Either way the ped gets the full setup below, so calling this again
        /// redoes the outfit, blip, weapons and group membership on the same ped.
        /// </summary>
        private void Michael_Ped()
        {
            //  Create Michael Ped if null
            if (Michael == null)
            {
                // The separate null test below covers the case where creation gives back nothing,
                // so the setup never runs on a missing ped.
                Michael = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Michael != null)
            {
                //  Michael Ped
                Michael.Position = location;
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0xB /* componentId */, 0x142 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                // These outfit values are repeated in Michael_Ped_Cutscene. A change here must be
                // mirrored there to keep both looks the same.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x3 /* componentId */, 0x1 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x7 /* componentId */, 0x26 /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x8 /* componentId */, 0x9A /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x4 /* componentId */, 0x18 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x1 /* componentId */, 0x0 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x1 /* componentId */, 0x34 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x6 /* componentId */, 0xA /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                // Props form a separate list from the components above and are set by slot, prop
                // index and texture.
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0x0, 27, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0x1, 19, 0x7, true);
                // Blip
                Michael.AddBlip();
                // The blip is reached through CurrentBlip, so AddBlip has to run before these
                // property writes.
                Michael.CurrentBlip.Sprite = BlipSprite.Standard;
                Michael.CurrentBlip.Color = BlipColor.Blue;
                Michael.CurrentBlip.Name = "RiverFox";
                // Relationship
                Michael.RelationshipGroup = playersTeam;
                // The ped is made invincible and given 10000 rounds for each of two weapons. The
                // last two Give arguments ask for the weapon to be equipped and loaded, so the one
                // given second is the last one equipped.
                Michael.IsInvincible = true;
                Michael.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Michael.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                // The group index is read from the player's current character at call time, so the
                // ped joins whatever group that character leads. The never-leaves setting keeps it
                // there.
                int playerGroup = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Michael, playerGroup);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Michael, true);
            }
        }

        /// <summary>
        /// Follows the same steps as Michael_Ped for the Franklin field, differing only in outfit
        /// ids, prop ids and blip name.
        /// </summary>
        private void Franklin_Ped()
        {
            //  Create Franklin Ped if null
            if (Franklin == null)
            {
                Franklin = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Franklin != null)
            {
                //  Franklin Ped
                Franklin.Position = location;
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0xB /* componentId */, 0xB7 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                // Keep these values in step with Franklin_Ped_Cutscene, which repeats this outfit.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x3 /* componentId */, 0x23 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x7 /* componentId */, 0x1C /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x8 /* componentId */, 0x5B /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x4 /* componentId */, 0x18 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x1 /* componentId */, 0x0 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x1 /* componentId */, 0x34 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x6 /* componentId */, 0x19 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0x0, 124, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0x1, 51, 0x7, true);
                // Blip
                Franklin.AddBlip();
                Franklin.CurrentBlip.Sprite = BlipSprite.Standard;
                Franklin.CurrentBlip.Color = BlipColor.Blue;
                Franklin.CurrentBlip.Name = "Jim";
                // Relationship
                Franklin.RelationshipGroup = playersTeam;
                Franklin.IsInvincible = true;
                Franklin.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Franklin.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                int playerGroup = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Franklin, playerGroup);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Franklin, true);
            }
        }

        /// <summary>
        /// Follows the same steps as Michael_Ped for the Trevor field, with its own outfit ids,
        /// prop ids and blip name.
        /// </summary>
        private void Trevor_Ped()
        {
            //  Create Trevor Ped if null
            if (Trevor == null)
            {
                Trevor = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Trevor != null)
            {
                //  Trevor Ped
                Trevor.Position = location;
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0xB /* componentId */, 0x88 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                // Keep these values in step with Trevor_Ped_Cutscene, which repeats this outfit.
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x3 /* componentId */, 0x23 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x7 /* componentId */, 0x26 /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x8 /* componentId */, 0x45 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x4 /* componentId */, 0x22 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x1 /* componentId */, 0x68 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x6 /* componentId */, 0x32 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0x0, 19, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0x1, 8, 0x1, true);
                // Blip
                Trevor.AddBlip();
                Trevor.CurrentBlip.Sprite = BlipSprite.Standard;
                Trevor.CurrentBlip.Color = BlipColor.Blue;
                Trevor.CurrentBlip.Name = "John";
                // Relationship
                Trevor.RelationshipGroup = playersTeam;
                Trevor.IsInvincible = true;
                Trevor.Weapons.Give(WeaponHash.SpecialCarbine, 10000, true, true);
                Trevor.Weapons.Give(WeaponHash.MicroSMG, 10000, true, true);
                int playerGroup = Function.Call<int>(Hash.GET_PED_GROUP_INDEX, Game.Player.Character);
                Function.Call(Hash.SET_PED_AS_GROUP_MEMBER, Trevor, playerGroup);
                Function.Call(Hash.SET_PED_NEVER_LEAVES_GROUP, Trevor, true);
            }
        }

        /// <summary>
        /// Only dresses the ped: there is no move to location and no blip, relationship group,
        /// invincibility, weapons or group join. A ped that already exists keeps its place and
        /// state, while a newly created one is left at location.
        /// </summary>
        private void Michael_Ped_Cutscene()
        {
            //  Create Michael Ped if null
            if (Michael == null)
            {
                Michael = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Michael != null)
            {
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0xB /* componentId */, 0x142 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x3 /* componentId */, 0x1 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x7 /* componentId */, 0x26 /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x8 /* componentId */, 0x9A /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x4 /* componentId */, 0x18 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x1 /* componentId */, 0x0 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x1 /* componentId */, 0x34 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Michael /* ped */, 0x6 /* componentId */, 0xA /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0x0, 27, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Michael, 0x1, 19, 0x7, true);
            }
        }

        /// <summary>
        /// Outfit-only counterpart of Franklin_Ped, using the same component and prop ids.
        /// </summary>
        private void Franklin_Ped_Cutscene()
        {
            //  Create Franklin Ped if null
            if (Franklin == null)
            {
                Franklin = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Franklin != null)
            {
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0xB /* componentId */, 0xB7 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x3 /* componentId */, 0x23 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x7 /* componentId */, 0x1C /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x8 /* componentId */, 0x5B /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x4 /* componentId */, 0x18 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x1 /* componentId */, 0x0 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x1 /* componentId */, 0x34 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Franklin /* ped */, 0x6 /* componentId */, 0x19 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0x0, 124, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Franklin, 0x1, 51, 0x7, true);
            }
        }

        /// <summary>
        /// Outfit-only counterpart of Trevor_Ped, using the same component and prop ids.
        /// </summary>
        private void Trevor_Ped_Cutscene()
        {
            //  Create Trevor Ped if null
            if (Trevor == null)
            {
                Trevor = GTA.World.CreatePed(PedHash.FreemodeMale01, location);
            }
            if (Trevor != null)
            {
                //  Component
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0xB /* componentId */, 0x88 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x3 /* componentId */, 0x23 /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x7 /* componentId */, 0x26 /* drawableId */, 0xE /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x8 /* componentId */, 0x45 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x4 /* componentId */, 0x22 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x0 /* componentId */, 0x2C /* drawableId */, 0x0 /* textureId */, 0x0 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x1 /* componentId */, 0x68 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_COMPONENT_VARIATION, Trevor /* ped */, 0x6 /* componentId */, 0x32 /* drawableId */, 0x0 /* textureId */, 0x1 /* paletteId */);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0x0, 19, 0x0, true);
                Function.Call(Hash.SET_PED_PROP_INDEX, Trevor, 0x1, 8, 0x1, true);
            }
        }

        /// <summary>
        /// Asks the game to stream the model, giving the request up to 10000 ms. If the model is in
        /// the game files and valid, the calling script then blocks in 50 ms waits until the model
        /// reports loaded. Otherwise the model is released but still returned, so callers must
        /// check IsValid or IsLoaded before using it.
        /// </summary>
        public Model RequestModel(int Name)
        {
            var model = new Model(Name);
            model.Request(10000);
            // Both checks must pass before entering the loop, since a model absent from the game
            // files would never report loaded and the loop's only exit is IsLoaded.
            if (model.IsInCdImage && model.IsValid)
            {
                while (!model.IsLoaded) Script.Wait(50); return model;
            }
            else
            {
                // Marking the model as no longer needed lets the game drop whatever the request
                // started streaming. The caller still receives the model object.
                model.MarkAsNoLongerNeeded(); return model;
            }
        }
        /// <summary>
        /// Works like the int overload, but the initial request is given only 250 ms. The loop
        /// below then keeps waiting until the model is loaded.
        /// </summary>
        public Model RequestModel(PedHash Name)
        {
            var model = new Model(Name);
            model.Request(250);
            if (model.IsInCdImage && model.IsValid)
            {
                while (!model.IsLoaded) Script.Wait(50); return model;
            }
            else
            {
                model.MarkAsNoLongerNeeded(); return model;
            }
        }
        /// <summary>
        /// Vehicle overload, using the same 10000 ms request limit as the int version.
        /// </summary>
        public Model RequestModel(VehicleHash Name)
        {
            var model = new Model(Name);
            model.Request(10000);
            if (model.IsInCdImage && model.IsValid)
            {
                while (!model.IsLoaded) Script.Wait(50); return model;
            }
            else
            {
                model.MarkAsNoLongerNeeded(); return model;
            }
        }

        /// <summary>
        /// Model(string) turns the name into its hash. The 250 ms request limit matches the PedHash
        /// overload, and the same blocking loop follows.
        /// </summary>
        public Model RequestModel(string Name)
        {
            var model = new Model(Name);
            model.Request(250);
            if (model.IsInCdImage && model.IsValid)
            {
                while (!model.IsLoaded) Script.Wait(50);
                return model;
            }
            else
            {
                model.MarkAsNoLongerNeeded(); return model;
            }
        }



    }
}
