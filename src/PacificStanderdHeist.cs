using System;
using System.Drawing;
using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;

namespace PacificStanderdHeist {
    public partial class PacificStanderdHeist : Script {
        // Saved outfits, one "slot_drawable_texture" entry per slot from 0 to 11.
        private string[] CutscenePed3Comp = new string[12];
        private string[] CutscenePed4Comp = new string[12];

        // The crew and the point where it is placed.
        private Ped Michael;
        private Ped Franklin;
        private Ped Trevor;
        private Vector3 location = new Vector3(235.0f, 216.0f, 106.3f);

        // Enemies of the setups and the finale.
        private Ped Cop1, Cop2, Cop3, Cop4, Cop5, Cop6, Cop7, Cop8, Cop9, Cop10;
        private Ped Gang1, Gang2, Gang3, Gang4, Gang5, Gang6, Gang7, Gang8, Gang9, Gang10;
        private Ped Gang11, Gang12, Gang13, Gang14, Gang15, Gang16, Gang17, Gang18, Gang19, Gang20;
        private Ped Enemy1, Enemy2;
        private Ped Guard1, Guard2, Guard3;

        // Mission entities and state.
        private Ped Avi;
        private Vehicle ConvoyTruck;
        private Prop _thermiteProp;
        private Prop Trolly;
        private Blip missionBlip;
        private missionState missionProgress;

#if DEBUG
        private bool DEBUG = true;
#else
        private bool DEBUG = false;
#endif

        // Hacking minigame.
        private bool PlayBoth;
        private bool TRYDL;
        private bool IpTry;
        private bool DrawHackScaleform;
        private int IpTryFailedTimer;
        private int Hacking_Lives;
        private int hackingScaleform;
        private int IPSound = -1;
        private int MoveSound = -1;
        private int Hacking_Index = -1;

        /// <summary>
        /// The script hook creates the script with this constructor and then raises its events.
        /// </summary>
        public PacificStanderdHeist()
        {
            KeyDown += onKeyDown;
            Aborted += OnShutdown;
            // OnShutdown removes this blip, so it is made here at the crew's meeting point.
            missionBlip = World.CreateBlip(location);
        }

        /// <summary>
        /// Stores the clothing of the ped on the non-cutscene side so that GetPedOutfitCutscene_MP3
        /// can restore it after the cutscene. It does nothing unless MP is exactly "MP_3". A null
        /// MP throws. Each slot from 0 to 11 is saved as "slot_drawable_texture"; for example, slot
        /// 3 with drawable 15 and texture 2 is saved as "3_15_2".
        /// </summary>
        public void SetPedOutfitCutscene_MP3(string MP, Ped NonCutscene)
        {
            if (MP.Equals("MP_3"))
            {
                CutscenePed3Comp[0] = "0_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0);
                CutscenePed3Comp[1] = "1_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1);
                CutscenePed3Comp[2] = "2_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2);
                CutscenePed3Comp[3] = "3_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3);
                CutscenePed3Comp[4] = "4_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4);
                CutscenePed3Comp[5] = "5_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5);
                CutscenePed3Comp[6] = "6_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6);
                CutscenePed3Comp[7] = "7_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7);
                CutscenePed3Comp[8] = "8_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8);
                CutscenePed3Comp[9] = "9_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9);
                CutscenePed3Comp[10] = "10_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10);
                CutscenePed3Comp[11] = "11_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11);

            }
        }

        /// <summary>
        /// Reapplies the strings saved by SetPedOutfitCutscene_MP3, so it must run after that
        /// method. Otherwise it reads whatever CutscenePed3Comp already holds. It does nothing
        /// unless MP is exactly "MP_3".
        /// </summary>
        public void GetPedOutfitCutscene_MP3(string MP, Ped NonCutscene)
        
        {
            if (MP.Equals("MP_3"))
            {
                // Index 0 of the split is the slot prefix and is never read. The slot passed to
                // the native is the literal on the next line, so the array position and that
                // literal must stay in step.
                string[] components = CutscenePed3Comp[0].Split('_');
                // The arguments are ped, component slot, drawable, texture and palette. Every slot
                // is restored with palette 1. A negative drawable such as "3_-1_0" still splits
                // into three parts, because '-' is not the separator.
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[1].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[2].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[3].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[4].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[5].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[6].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[7].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[8].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[9].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[10].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed3Comp[11].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, int.Parse(components[1]), int.Parse(components[2]), 1);
            }
        }

        /// <summary>
        /// Same save as the MP_3 version, but it writes into CutscenePed4Comp and only acts when MP
        /// is exactly "MP_4". That keeps the two crew members' outfits in separate arrays.
        /// </summary>
        public void SetPedOutfitCutscene_MP4(string MP, Ped NonCutscene)
        {   

            if (MP.Equals("MP_4"))
            {
                CutscenePed4Comp[0] = "0_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 0) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 0);
                CutscenePed4Comp[1] = "1_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 1) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 1);
                CutscenePed4Comp[2] = "2_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 2) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 2);
                CutscenePed4Comp[3] = "3_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 3) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 3);
                CutscenePed4Comp[4] = "4_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 4) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 4);
                CutscenePed4Comp[5] = "5_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 5) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 5);
                CutscenePed4Comp[6] = "6_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 6) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 6);
                CutscenePed4Comp[7] = "7_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 7) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 7);
                CutscenePed4Comp[8] = "8_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 8) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 8);
                CutscenePed4Comp[9] = "9_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 9) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 9);
                CutscenePed4Comp[10] = "10_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 10) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 10);
                CutscenePed4Comp[11] = "11_" + Function.Call<int>(GTA.Native.Hash.GET_PED_DRAWABLE_VARIATION, NonCutscene, 11) + "_" + Function.Call<int>(GTA.Native.Hash.GET_PED_TEXTURE_VARIATION, NonCutscene, 11);

            }
        }

        /// <summary>
        /// Restores from CutscenePed4Comp, so it must follow SetPedOutfitCutscene_MP4 for the same
        /// crew member. It does nothing unless MP is exactly "MP_4".
        /// </summary>
        public void GetPedOutfitCutscene_MP4(string MP, Ped NonCutscene)

        {
            if (MP.Equals("MP_4"))
            {
                // Only indices 1 and 2 are parsed. The slot comes from the literal argument, the
                // same as in the MP_3 restore.
                string[] components = CutscenePed4Comp[0].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 0, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[1].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 1, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[2].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 2, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[3].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 3, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[4].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 4, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[5].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 5, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[6].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 6, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[7].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 7, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[8].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 8, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[9].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 9, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[10].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 10, int.Parse(components[1]), int.Parse(components[2]), 1);
                components = CutscenePed4Comp[11].Split('_');
                Function.Call(GTA.Native.Hash.SET_PED_COMPONENT_VARIATION, NonCutscene, 11, int.Parse(components[1]), int.Parse(components[2]), 1);
            }
        }

        /// <summary>
        /// Blocks the calling script until the animation dictionary is resident, then returns the
        /// same name so it can be used inline. If the name never loads, this loop never ends.
        /// </summary>
        public static String LoadDict(string dict)
        {
            while (!Function.Call<bool>(GTA.Native.Hash.HAS_ANIM_DICT_LOADED, dict))
            {
                // The request is reissued on every pass and control is yielded so the game can
                // stream the dictionary in between checks.
                Function.Call(GTA.Native.Hash.REQUEST_ANIM_DICT, dict);
                Script.Yield();
            }

            return dict;
        }

        public void Run_missionPass()
        {
            // The flag is switched on only around the sound call and cleared straight after, so it
            // is not left set for later audio.
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            // The banner only lasts one frame, so it is redrawn each frame. With Wait(1) this is
            // at least 300 frames, or about 5 seconds at 60 fps, and the calling script is blocked
            // for the whole time.
            for (int i = 0; i < 300; i++)
            {
                MissionPassed();
                Wait(1);
            }
        }

        /// <summary>
        /// Draws one frame of the "Setup passed" banner. It must be called every frame to stay
        /// visible.
        /// </summary>
        public void MissionPassed()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            // Half of the returned width gives the horizontal centre for the title. For example, a
            // width of 1920 gives 960.
            int center = Convert.ToInt32(res.Width / 2f);
            // The gradient strip spans the full returned width and is 350 units tall, starting 10
            // units from the top, at alpha 200. The title at y 100 sits inside it.
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Setup passed", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }
        
        /// <summary>
        /// Same sound and 300-frame banner loop as Run_missionPass, but with the finale title.
        /// </summary>
        public void Run_Finale_Start()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                Finale_Start();
                Wait(1);
            }
        }

        /// <summary>
        /// One frame of the finale banner. Its layout matches MissionPassed and only the text
        /// differs.
        /// </summary>
        public void Finale_Start()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(res.Width / 2f);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Pacific Standard", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }


        /// <summary>
        /// Same sound and 300-frame loop, showing the Setup_5 banner.
        /// </summary>
        public void Run_Setup_5()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                Setup_5();
                Wait(1);
            }
        }

        /// <summary>
        /// One frame of the "Setup Bikes" banner, using the shared banner layout.
        /// </summary>
        public void Setup_5()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(res.Width / 2f);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Setup Bikes", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }
        /// <summary>
        /// Same sound and 300-frame loop, showing the Setup_4 banner.
        /// </summary>
        public void Run_Setup_4()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                Setup_4();
                Wait(1);
            }
        }

        /// <summary>
        /// One frame of the "Setup Thermal Charges" banner, using the shared banner layout.
        /// </summary>
        public void Setup_4()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(res.Width / 2f);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Setup Thermal Charges", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }
        /// <summary>
        /// Same sound and 300-frame loop, showing the Setup_3 banner.
        /// </summary>
        public void Run_Setup_3()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                Setup_3();
                Wait(1);
            }
        }

        /// <summary>
        /// One frame of the "Setup Van Drives" banner, using the shared banner layout.
        /// </summary>
        public void Setup_3()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(res.Width / 2f);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Setup Van Drives", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }

        /// <summary>
        /// Same sound and 300-frame loop, showing the Setup_2 banner.
        /// </summary>
        public void Run_Setup_2()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                Setup_2();
                Wait(1);
            }
        }

        /// <summary>
        /// One frame of the "Setup Signal" banner, using the shared banner layout.
        /// </summary>
        public void Setup_2()
        {
            SizeF res = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(res.Width / 2f);
            new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(res.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255)).Draw();
            new UIResText("Setup Signal", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered).Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }
    }
}
