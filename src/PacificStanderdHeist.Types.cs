using GTA;
using GTA.Math;
using GTA.Native;
using NativeUI;
using System.Windows.Forms; 
using System.Linq;
using System.Runtime.CompilerServices;
using Control = GTA.Control;

namespace PacificStanderdHeist
{
    public partial class PacificStanderdHeist : Script
    {
        // Display help text without sound
        private void DisplayHelpTextThisFrameNoSound(string text)
        {
            Function.Call(Hash._SET_TEXT_COMPONENT_FORMAT, "STRING");
            Function.Call(Hash._ADD_TEXT_COMPONENT_STRING, text);
            Function.Call(Hash._DISPLAY_HELP_TEXT_FROM_STRING_LABEL, 0, 0, 0, -1);
        }

        /// <summary>
        /// Static fields are set once, when the class is first used, so every instance of the
        /// script shares one "enemies" group and one player group hash.
        /// </summary>
        public static int enemiesTeam = World.AddRelationshipGroup("enemies");
        /// <summary>
        /// This is the hash of the "PLAYER" name, the same kind of value used to compare against a
        /// ped's relationship group.
        /// </summary>
        public static int playersTeam = Function.Call<int>(Hash.GET_HASH_KEY, "PLAYER");
        private static float Speed = 0;

        /// <summary>
        /// Counts down in milliseconds at the game's frame rate times a timescale, and raises
        /// OnTimerExpired once the count reaches zero or below.
        /// </summary>
        public class VariableTimer
        {
            //The interval this timer should be at
            private int TimerMax;

            //The remaining time on this timer
            private decimal TimerCounter;

            //IS the timer running?
            private bool IsRunning;

            //Does the timer restart on expiry
            public bool AutoReset;

            //The event to raise once time has expired
            public event TimerExpired OnTimerExpired;

            //The delegate that must be met for this to be raised
            public delegate void TimerExpired(object sender);

            //constructor sets the counter and max
            public VariableTimer(int interval)
            {
                // The counter starts full, so a new timer runs the whole interval before it first
                // fires.
                TimerCounter = interval;
                TimerMax = interval;
            }

            //adds to the timer
            public void AddTime(decimal amount)
            {
                // Nothing caps this at TimerMax, so adding time can push the counter above the
                // starting interval.
                TimerCounter += amount;
            }

            //removes from the timer
            public void RemoveTime(decimal amount)
            {
                // Clamped at zero so a large removal cannot leave a negative count that Counter
                // would report.
                TimerCounter -= amount;

                if (TimerCounter < 0)
                {
                    TimerCounter = 0;
                }

            }

            //updates on every tick
            public void Update(float timescale)
            {
                //if its not running
                if (!IsRunning) return;

                //get the ms
                var interval = Game.LastFrameTime * 1000;

                //remove the time from the timer
                TimerCounter -= (decimal)(interval * timescale);

                //if expired
                if (TimerCounter <= 0)
                {
                    //raise the event
                    if (OnTimerExpired != null)
                        OnTimerExpired(this);

                    //if autoreset
                    if (AutoReset)
                    {
                        //reset the timer
                        TimerCounter += TimerMax;
                    }
                    else
                    {
                        //otherwise stop it
                        Stop();
                    }

                }
            }

            // Stop timer
            public void Stop()
            {
                IsRunning = false;
            }

            // Start timer
            public void Start()
            {
                IsRunning = true;
            }

            // Reset Timer
            public void Reset()
            {
                // Reset does not change IsRunning, so a stopped timer stays stopped until Start is
                // called.
                TimerCounter = TimerMax;
            }

            //Timer Value
            public int Counter
            {
                // Returns the timer value
                get { return (int)TimerCounter; }
            }

        }

        /// <summary>
        /// Each flag is one bit so they can be combined, and SlowTraffic is exactly Intersection |
        /// Eight, which is 4 | 8 = 12. Bits 4 and 8 have no name here.
        /// </summary>
        public enum PathnodeFlags : int
        {
            // Slows cars
            Slow = (1 << 0),

            // Not explored by gameplayers. if really darn just uses distance between two nodes.
            Two = (1 << 1),

            // Traffic lights, usually located at major intersections.
            Intersection = (1 << 2),

            // Cars/bikes/peds not possible
            Eight = (1 << 3),

            // Probably for ground slopes, like a steeping hill.
            SlowTraffic = (1 << 2) | (1 << 3),

            // DEADEND model related
            ThirtyTwo = (1 << 5),

            // Not spawn anywhere afaik. But it may be for ped roads too, as this is present as well with them.
            Freeway = (1 << 6),

            // Usually spawns randomly. If your not aiming at the road, you mostly get this one.
            FourWayIntersection = (1 << 7),

            // BADLANDS model related, bridges maybe.
            BigIntersectionLeft = (1 << 9)
        }

        /// <summary>
        /// The members are in story order and take their number from their position, so inserting a
        /// member shifts the number of every stage after it.
        /// </summary>
        private enum missionState
        {
            /// <summary>
            /// The NotStarted entries split the stages into separate heist setups: NotStarted
            /// through NotStarted6 each come before their own group of stages.
            /// </summary>
            NotStarted, 
            Start1,
            VanSpawn,
            VanPeds,
            VanStealing,
            vandeliver,
            NotStarted2,
            islandpeds,
            islandcutscene,
            avideliver,
            midcutscene,
            NotStarted3,
            vanpickup,
            burritopeds,
            burritocutscene,
            drivedelivery,
            NotStarted4,
            convoyspawn,
            Convoytruck,
            ConvoyTruckdeliver,
            NotStarted5,
            bikerspawn,
            Bikedelivery,
            Bikedelivery2,
            FinaleCutscene,
            NotStarted6,
            paccutscene1,
            paccutscene2,
            FirstGate,
            SecondGate,
            Hacking,
            VaultDoor,
            ThirdGate,
            TrollySpawn,
            MoneyGrab,
            CopCutscene,
            Escape,
            BikeSpawn,
            CoolBikeStunt,
            BoatSpawn,
            BoatCutscene,
            FinaleCutsceneCel,
        }
    }
}
