// A plain stand-in for the Unity engine, made to run these scripts here; it is not the engine.
// It has no gravity and no collision detection: the host reports each contact to Engine.Touch.
using System.Collections.Generic;

namespace UnityEngine {
	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force) => velocity += force * Time.deltaTime;
		public void AddRelativeForce(Vector3 force) => AddForce(transform.rotation * force);
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Animator : Component {
		Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
		public bool GetBool(string name) => parameters.GetValueOrDefault(name);
	}

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AudioClip : Object {
	}
}
