// A plain stand-in for the Unity engine, made to run these scripts here; it is not the engine.
using System.Globalization;
using Numerics = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => "(" + Format(x) + ", " + Format(y) + ", " + Format(z) + ")";
		static string Format(float f) => (System.Math.Round(f, 1) + 0.0).ToString("0.0", CultureInfo.InvariantCulture);
		internal Numerics.Vector3 ToNumerics() => new Numerics.Vector3(x, y, z);
	}

	public struct Quaternion {
		Numerics.Quaternion value;

		Quaternion(Numerics.Quaternion value) {
			this.value = value;
		}

		public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);
		public static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.value));
		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, System.Math.Clamp(t, 0, 1)));
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

		public static Quaternion Euler(Vector3 euler) {
			const float radians = (float)System.Math.PI / 180;
			return new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(euler.y * radians, euler.x * radians, euler.z * radians));
		}

		/// <summary>
		/// Takes only a forward vector and always uses world up, while Unity's LookRotation also
		/// accepts an up vector.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward) {
			if (forward.ToNumerics() == Numerics.Vector3.Zero)
				return identity;
			Numerics.Vector3 ahead = Numerics.Vector3.Normalize(forward.ToNumerics());
			Numerics.Vector3 right = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Numerics.Vector3.UnitY, ahead));
			Numerics.Vector3 up = Numerics.Vector3.Cross(ahead, right);
			return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(right.X, right.Y, right.Z, 0, up.X, up.Y, up.Z, 0, ahead.X, ahead.Y, ahead.Z, 0, 0, 0, 0, 1)));
		}

		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			Numerics.Vector3 turned = Numerics.Vector3.Transform(point.ToNumerics(), rotation.value);
			return new Vector3(turned.X, turned.Y, turned.Z);
		}
	}

	/// <summary>
	/// Only Abs is here; Unity's Mathf has many more, such as Clamp and Lerp.
	/// </summary>
	public static class Mathf {
		public static float Abs(float f) => System.Math.Abs(f);
	}
}
