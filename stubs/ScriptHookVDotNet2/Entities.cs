// Stand-in for the game's entities, blips and models (ScriptHookVDotNet v2 API names), not the
// real library: each holds the little state that the script's calls read and write.
using System;
using System.Collections.Generic;
using GTA.Math;

namespace GTA
{
    public abstract class Entity
    {
        private static int lastHandle;
        private Blip blip;

        protected Entity(Model model, Vector3 position)
        {
            Handle = ++lastHandle;
            Model = model;
            Position = position;
            Health = 200;
            IsPersistent = true;
            GameState.Entities.Add(this);
        }

        public int Handle { get; private set; }
        public Model Model { get; private set; }
        public Vector3 Position { get; set; }
        public float Heading { get; set; }
        public Vector3 Velocity { get; set; }
        public int Health { get; set; }
        public bool IsInvincible { get; set; }
        public bool IsPersistent { get; set; }

        /// <summary>
        /// The entity's blip, or a blip that does not exist when it has none.
        /// </summary>
        public Blip CurrentBlip
        {
            get { return blip ?? new Blip(false); }
        }

        public Blip AddBlip()
        {
            blip = World.CreateBlip(Position);
            return blip;
        }

        public bool Exists()
        {
            return GameState.Entities.Contains(this);
        }

        public void Delete()
        {
            GameState.Entities.Remove(this);
        }

        public void MarkAsNoLongerNeeded()
        {
            IsPersistent = false;
        }
    }

    public sealed class Ped : Entity
    {
        // Clothing by slot: drawable, texture and palette.
        internal readonly Dictionary<int, int[]> Components = new Dictionary<int, int[]>();
        // The ped group index it belongs to; -1 is none.
        internal int Group = -1;

        public Ped(Model model, Vector3 position) : base(model, position)
        {
            Task = new Tasks();
            Weapons = new WeaponCollection();
        }

        public int RelationshipGroup { get; set; }
        public Tasks Task { get; private set; }
        public WeaponCollection Weapons { get; private set; }
        public float DrivingSpeed { get; set; }
        public float MaxDrivingSpeed { get; set; }
        public Vehicle CurrentVehicle { get; private set; }

        public bool IsInVehicle()
        {
            return CurrentVehicle != null;
        }

        /// <summary>
        /// Only the driver and occupant count change here and Position stays put, while the game
        /// moves the ped into the vehicle.
        /// </summary>
        public void SetIntoVehicle(Vehicle vehicle, VehicleSeat seat)
        {
            CurrentVehicle = vehicle;
            vehicle.Occupants++;
            if (seat == VehicleSeat.Driver) vehicle.Driver = this;
        }
    }

    public sealed class Vehicle : Entity
    {
        internal int Occupants;

        public Vehicle(Model model, Vector3 position) : base(model, position)
        {
        }

        public Ped Driver { get; internal set; }
        public float Speed { get; set; }

        public bool IsSeatFree(VehicleSeat seat)
        {
            int seats;
            GameState.SeatCounts.TryGetValue(Model.Hash, out seats);
            return seat == VehicleSeat.Driver ? Driver == null : Occupants < seats;
        }
    }

    public sealed class Prop : Entity
    {
        public Prop(Model model, Vector3 position) : base(model, position)
        {
        }
    }

    public sealed class Blip
    {
        public Blip(bool exists)
        {
            if (exists) GameState.Blips.Add(this);
        }

        public BlipSprite Sprite { get; set; }
        public BlipColor Color { get; set; }
        public string Name { get; set; }

        public bool Exists()
        {
            return GameState.Blips.Contains(this);
        }

        public void Remove()
        {
            GameState.Blips.Remove(this);
        }
    }

    public sealed class Tasks
    {
        // The task the ped is on, or null when it has none.
        public string Current { get; private set; }

        public void ClearAll()
        {
            Current = null;
        }

        public void Wait(int duration)
        {
            Current = "Wait " + duration;
        }
    }

    public sealed class WeaponCollection
    {
        public WeaponHash Current { get; private set; }

        public void Give(WeaponHash weapon, int ammo, bool equipNow, bool isAmmoLoaded)
        {
            // Ammo and isAmmoLoaded are ignored, and nothing is stored unless equipNow is set. In
            // the game, Give hands the ped the weapon and its ammo either way.
            if (equipNow) Current = weapon;
        }
    }

    public sealed class Camera
    {
        public Camera(int handle)
        {
        }
    }

    public sealed class Player
    {
        public Player(Ped character)
        {
            Character = character;
            CanControlCharacter = true;
        }

        public Ped Character { get; private set; }
        public bool CanControlCharacter { get; set; }
    }

    /// <summary>
    /// The game's models are the values of PedHash and VehicleHash: those are valid and in the
    /// game's files, and load on Request. Any other model never loads.
    /// </summary>
    public struct Model
    {
        public Model(int hash) : this()
        {
            Hash = hash;
        }

        public Model(PedHash hash) : this(unchecked((int)hash))
        {
        }

        public Model(VehicleHash hash) : this(unchecked((int)hash))
        {
        }

        public Model(string name) : this(Native.Function.HashKey(name))
        {
        }

        public int Hash { get; private set; }

        public bool IsValid
        {
            get { return Enum.IsDefined(typeof(PedHash), unchecked((uint)Hash)) || Enum.IsDefined(typeof(VehicleHash), unchecked((uint)Hash)); }
        }

        public bool IsInCdImage
        {
            get { return IsValid; }
        }

        public bool IsLoaded
        {
            get { return GameState.LoadedModels.Contains(Hash); }
        }

        /// <summary>
        /// The timeout is ignored and a listed model loads at once. In the game, loading is
        /// asynchronous and this waits up to the timeout.
        /// </summary>
        public bool Request(int timeout)
        {
            if (IsValid) GameState.LoadedModels.Add(Hash);
            return IsLoaded;
        }

        public void MarkAsNoLongerNeeded()
        {
            GameState.LoadedModels.Remove(Hash);
        }

        public static implicit operator Model(PedHash hash)
        {
            return new Model(hash);
        }

        public static implicit operator Model(VehicleHash hash)
        {
            return new Model(hash);
        }
    }
}
