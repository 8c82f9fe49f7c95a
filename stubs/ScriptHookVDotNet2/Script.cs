// Stand-in for the game's script hook (ScriptHookVDotNet, v2 API), not the real library. The
// script hook creates every public Script subclass of a script assembly and raises its events;
// ScriptHost does the same here, and runs the game's clock in frames of 1/60 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GTA
{
    public abstract class Script
    {
        public event EventHandler Tick;
        public event KeyEventHandler KeyDown;
        public event EventHandler Aborted;

        /// <summary>
        /// Ends the current frame and moves on by the frames that ms lasts, and at least one.
        /// </summary>
        public static void Wait(int ms)
        {
            GameState.Frame += System.Math.Max(1, (int)System.Math.Ceiling(ms * 60 / 1000.0));
        }

        public static void Yield()
        {
            GameState.Frame++;
        }

        internal void RaiseTick()
        {
            if (Tick != null) Tick(this, EventArgs.Empty);
        }

        internal void RaiseKeyDown(Keys key)
        {
            if (KeyDown != null) KeyDown(this, new KeyEventArgs(key));
        }

        internal void RaiseAborted()
        {
            if (Aborted != null) Aborted(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// The host's part: loads scripts as the script hook does and raises their events.
    /// </summary>
    public static class ScriptHost
    {
        public static readonly List<Script> Scripts = new List<Script>();

        /// <summary>
        /// Creates each public, non-abstract Script subclass of the assembly with its public
        /// parameterless constructor.
        /// </summary>
        public static List<Script> Load(Assembly assembly)
        {
            List<Script> loaded = assembly.GetTypes()
                .Where(t => t.IsPublic && !t.IsAbstract && t.IsSubclassOf(typeof(Script)) && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (Script)Activator.CreateInstance(t))
                .ToList();
            Scripts.AddRange(loaded);
            return loaded;
        }

        /// <summary>
        /// Raises Tick on every script, then ends the frame.
        /// </summary>
        public static void Tick()
        {
            foreach (Script script in Scripts) script.RaiseTick();
            GameState.Frame++;
        }

        public static void KeyDown(Keys key)
        {
            foreach (Script script in Scripts) script.RaiseKeyDown(key);
        }

        /// <summary>
        /// Raises Aborted on every script and unloads them, as when the scripts are reloaded.
        /// </summary>
        public static void Abort()
        {
            foreach (Script script in Scripts) script.RaiseAborted();
            Scripts.Clear();
        }
    }
}
