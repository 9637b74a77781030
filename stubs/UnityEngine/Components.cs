// Stand-in for the Unity engine's built-in components (Rigidbody, colliders, Camera, audio,
// particles, renderers): not Unity's code. Nothing is simulated, drawn or heard: each keeps what it
// is asked to do, so a run can read it.
namespace UnityEngine
{
	// No simulation: the fields change only when a script or the host sets them.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public float mass = 1.0f;

		public void AddForce(Vector3 lForce)
		{
			velocity = velocity + lForce * (Time.fixedDeltaTime / mass);
		}

		public void AddRelativeTorque(float lrX, float lrY, float lrZ)
		{
			angularVelocity = angularVelocity + transform.rotation * new Vector3(lrX, lrY, lrZ) * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider : Component
	{
	}

	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float steerAngle;
	}

	public class MeshCollider : Collider
	{
	}

	// The host fills it in, in place of the physics engine's contacts.
	public class Collision
	{
		public Vector3 relativeVelocity;
	}

	public class Camera : Component
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5.0f;
		public float fieldOfView = 60.0f;

		public static Camera main
		{
			get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); }
		}

		// A plain perspective projection to pixels; z is the depth, negative behind the camera.
		public Vector3 WorldToScreenPoint(Vector3 lWorld)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (lWorld - transform.position);
			float lrPixels = Screen.height * 0.5f / Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector3(Screen.width * 0.5f + l.x * lrPixels / l.z, Screen.height * 0.5f + l.y * lrPixels / l.z, l.z);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1.0f;
		public float volume = 1.0f;
		public AudioClip lastOneShot;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip lClip, float lrVolumeScale)
		{
			lastOneShot = lClip;
		}
	}

	public class ParticleSystem : Component
	{
		// Counts every particle emitted; none dies.
		public int particleCount { get; private set; }

		public void Emit(int lnCount)
		{
			particleCount += lnCount;
		}
	}

	public class Material
	{
		public Color color;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
		public bool isPartOfStaticBatch;
	}
}
