// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.

namespace UnityEngine
{
	/// <summary>
	/// Base of everything the engine owns. A destroyed object compares equal to null and is false as a
	/// bool, as in the engine.
	/// </summary>
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name {
			get { return mName; }
			set { mName = value; }
		}

		internal static bool IsAlive(Object _obj) {
			return !ReferenceEquals(_obj, null) && !_obj.mDestroyed;
		}

		/// <summary>
		/// Takes effect at the end of the frame: a GameObject goes with all its components, a
		/// component alone.
		/// </summary>
		public static void Destroy(Object _obj) {
			if(ReferenceEquals(_obj, null)) return;
			FrameLoop.QueueDestroy(_obj);
		}

		/// <summary>
		/// Keeps the object through Application.LoadLevel; for a component, its GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object _obj) {
			GameObject gameObject = _obj as GameObject;
			Component component = _obj as Component;
			if(!ReferenceEquals(component, null)) gameObject = component.gameObject;
			if(!ReferenceEquals(gameObject, null)) gameObject.mKeepOnLoad = true;
		}

		public static bool operator ==(Object _a, Object _b) {
			bool aNull = !IsAlive(_a);
			bool bNull = !IsAlive(_b);
			if(aNull || bNull) return aNull && bNull;
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b) {
			return !(_a == _b);
		}

		public static implicit operator bool(Object _obj) {
			return IsAlive(_obj);
		}

		public override bool Equals(object _other) {
			if(ReferenceEquals(_other, null)) return !IsAlive(this);
			return ReferenceEquals(this, _other);
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public override string ToString() {
			return (name ?? "") + " (" + GetType().Name + ")";
		}
	}
}
