// Stand-in for the script hook's vector type (ScriptHookVDotNet v2 API), not the real library.
namespace GTA.Math
{
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3 Zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public float DistanceTo(Vector3 position)
        {
            float x = position.X - X, y = position.Y - Y, z = position.Z - Z;
            return (float)System.Math.Sqrt(x * x + y * y + z * z);
        }

        public static Vector3 operator +(Vector3 left, Vector3 right)
        {
            return new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);
        }

        public override string ToString()
        {
            return X + ", " + Y + ", " + Z;
        }
    }
}
