// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.

namespace UnityEngine
{
	/// <summary>
	/// A part of a GameObject; it shares the GameObject's name and parts.
	/// </summary>
	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject {
			get { return mGameObject; }
		}

		public Transform transform {
			get { return ReferenceEquals(mGameObject, null) ? null : mGameObject.transform; }
		}

		public Renderer renderer {
			get { return ReferenceEquals(mGameObject, null) ? null : mGameObject.renderer; }
		}

		/// <summary>
		/// Calls the method of that name on every script of this GameObject that has it.
		/// </summary>
		public void SendMessage(string _methodName) {
			if(ReferenceEquals(mGameObject, null)) return;
			foreach(Component component in mGameObject.mComponents.ToArray()) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && !behaviour.mDestroyed) FrameLoop.SendMessage(behaviour, _methodName);
			}
		}
	}

	public class Behaviour : Component
	{
	}

	/// <summary>
	/// Base of the game's scripts: receives Awake, Start and Update by name, and calls its own methods
	/// later by name.
	/// </summary>
	public class MonoBehaviour : Behaviour
	{
		internal bool mStarted;

		/// <summary>
		/// Calls the method of that name (no arguments, public or not) after that many seconds of game
		/// time, unless this component is destroyed first.
		/// </summary>
		public void Invoke(string _methodName, float _seconds) {
			FrameLoop.QueueInvoke(this, _methodName, _seconds);
		}

		/// <summary>
		/// Drops every pending Invoke of that method on this component.
		/// </summary>
		public void CancelInvoke(string _methodName) {
			FrameLoop.CancelInvoke(this, _methodName);
		}
	}

	/// <summary>
	/// Position, scale and angles of a GameObject. There is no parenting, so the local values are the
	/// world values. Angles read back within 0..360 as the engine reports them.
	/// </summary>
	public sealed class Transform : Component
	{
		Vector3 mPosition = Vector3.zero;
		Vector3 mScale = Vector3.one;
		Vector3 mEulerAngles = Vector3.zero;

		public Vector3 position {
			get { return mPosition; }
			set { mPosition = value; }
		}

		public Vector3 localPosition {
			get { return mPosition; }
			set { mPosition = value; }
		}

		public Vector3 localScale {
			get { return mScale; }
			set { mScale = value; }
		}

		public Vector3 eulerAngles {
			get { return mEulerAngles; }
			set { mEulerAngles = new Vector3(WrapAngle(value.x), WrapAngle(value.y), WrapAngle(value.z)); }
		}

		public Vector3 localEulerAngles {
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		static float WrapAngle(float _angle) {
			_angle %= 360f;
			if(_angle < 0) _angle += 360f;
			if(_angle >= 360f) _angle -= 360f;
			return _angle;
		}
	}

	/// <summary>
	/// Holds the materials of a mesh; starts with one blank material.
	/// </summary>
	public class Renderer : Component
	{
		Material[] mMaterials = new Material[] { new Material() };

		public Material[] materials {
			get { return mMaterials; }
			set { mMaterials = value; }
		}
	}

	/// <summary>
	/// Every clip is a blank one lasting 0.25 s of game time.
	/// </summary>
	public sealed class Animation : Behaviour
	{
		internal const double ClipLength = 0.25;
		long mPlayFrame;
		bool mPlayed;

		public bool Play(string _animation) {
			mPlayed = true;
			mPlayFrame = FrameLoop.sFrame;
			return true;
		}

		public bool isPlaying {
			get { return mPlayed && FrameLoop.SecondsSince(mPlayFrame) < ClipLength; }
		}
	}

	/// <summary>
	/// Plays its clip silently: it plays while game time runs, until the clip's length.
	/// </summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		bool mPlaying;
		bool mPaused;
		double mOffset;
		long mPlayFrame;

		/// <summary>
		/// Plays from the start, or from where Pause left it.
		/// </summary>
		public void Play() {
			if(!mPaused) mOffset = 0;
			mPaused = false;
			mPlaying = true;
			mPlayFrame = FrameLoop.sFrame;
		}

		public void Pause() {
			if(!mPlaying) return;
			mOffset = System.Math.Min(Elapsed(), Length());
			mPlaying = false;
			mPaused = true;
		}

		public bool isPlaying {
			get { return mPlaying && clip != null && Elapsed() < Length(); }
		}

		/// <summary>
		/// Seconds into the clip: where it plays or was paused; 0 when stopped or over.
		/// </summary>
		public float time {
			get {
				if(isPlaying) return (float)Elapsed();
				if(mPaused && clip != null) return (float)mOffset;
				return 0;
			}
		}

		double Elapsed() {
			return mOffset + FrameLoop.SecondsSince(mPlayFrame);
		}

		double Length() {
			return clip != null ? clip.length : 0;
		}
	}
}
