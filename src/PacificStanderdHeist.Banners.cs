/*
 * Shows full-width mission banners. Each Run_ method plays a heist notification sound, then blocks
 * the script for 300 ticks, calling its draw method once per tick, because sprites and text drawn
 * this way last only one frame. The two draw methods differ only in their title text and scaleform
 * steps.
 */
using System;
using System.Drawing;
using GTA;
using NativeUI;

namespace PacificStanderdHeist
{
    public partial class PacificStanderdHeist : Script
    {
        public void Run_Setup_1()
        {
            // The flag is switched on only around the sound call and switched off again straight
            // after.
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            // The duration is counted in ticks, not time, so at 60 frames per second the banner
            // shows for about five seconds.
            for (int i = 0; i < 300; i++)
            {
                Setup_1();
                Script.Wait(1);
            }
        }
        public void Setup_1()
        {
            SizeF resolution = UIMenu.GetScreenResolutionMantainRatio();
            // The horizontal midpoint of the ratio-adjusted width centers the title. For example,
            // a width of 1280 gives 640.
            int center = Convert.ToInt32(resolution.Width / 2f);
            // This strip is drawn first so the title at y 100 lands inside the 350-high strip that
            // starts at y 10.
            Sprite background = new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(resolution.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255));
            background.Draw();
            UIResText title = new UIResText("Setup Vans", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered);
            title.Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Render2D();
        }
        public void Run_missionPass_2()
        {
            Audio.SetAudioFlag("LoadMPData", true);
            Audio.PlaySoundFrontend("Mission_Pass_Notify", "DLC_HEISTS_GENERAL_FRONTEND_SOUNDS");
            Audio.SetAudioFlag("LoadMPData", false);

            for (int i = 0; i < 300; i++)
            {
                MissionPassed_2();
                Script.Wait(1);
            }
        }
        public void MissionPassed_2()
        {
            SizeF resolution = UIMenu.GetScreenResolutionMantainRatio();
            int center = Convert.ToInt32(resolution.Width / 2f);
            Sprite background = new Sprite("mpentry", "mp_modenotselected_gradient", new Point(0, 10), new Size(Convert.ToInt32(resolution.Width), 350), 0f, Color.FromArgb(200, 255, 255, 255));
            background.Draw();
            UIResText title = new UIResText("Finale Passed", new Point(center, 100), 2.5f, Color.FromArgb(255, 199, 168, 87), GTA.Font.Pricedown, UIResText.Alignment.Centered);
            title.Draw();
            Scaleform scaleform = new Scaleform(0);
            scaleform.Load("instructional_buttons");
            scaleform.Render2D();
        }
    }
}
