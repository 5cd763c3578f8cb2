// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Stand-in only: the world and its frames, driven by the host program and the tests. A frame
	/// advances game time by 1/60 s, runs the pending Starts, the Updates and the due Invokes, then
	/// carries out the destroys and a pending LoadLevel, then forgets the one-frame input events.
	/// </summary>
	public static class FrameLoop
	{
		/// <summary>
		/// Set by Application.Quit.
		/// </summary>
		public static bool quit;

		/// <summary>
		/// How many exceptions the messages and Invokes have thrown (each is also printed).
		/// </summary>
		public static int errors;

		internal static readonly List<GameObject> sGameObjects = new List<GameObject>();
		internal static readonly List<Component> sComponents = new List<Component>();
		internal static long sFrame;
		internal static string sPendingLevel;
		static readonly List<Object> sPendingDestroy = new List<Object>();
		static readonly List<Invocation> sInvokes = new List<Invocation>();
		static long sInvokeCount;
		static readonly Dictionary<(System.Type, string), MethodInfo> sMethods = new Dictionary<(System.Type, string), MethodInfo>();

		sealed class Invocation
		{
			public MonoBehaviour target;
			public string methodName;
			public double due;
			public long order;
		}

		/// <summary>
		/// A fresh world: every GameObject gone at once, time 0, input, invokes, pending load, quit and
		/// errors cleared, PlayerPrefs emptied (and read again from its file), cursor shown.
		/// </summary>
		public static void Reset() {
			foreach(GameObject gameObject in sGameObjects) Kill(gameObject);
			foreach(Component component in sComponents) component.mDestroyed = true;
			sGameObjects.Clear();
			sComponents.Clear();
			sPendingDestroy.Clear();
			sInvokes.Clear();
			sPendingLevel = null;
			sFrame = 0;
			quit = false;
			errors = 0;
			Input.Clear();
			PlayerPrefs.Reload();
			Screen.showCursor = true;
			Cursor.Clear();
			Resources.Clear();
		}

		/// <summary>
		/// Runs one frame.
		/// </summary>
		public static void Step() {
			sFrame++;
			// Starts that add components: their Starts run too, until none is left.
			while(true) {
				List<MonoBehaviour> toStart = new List<MonoBehaviour>();
				foreach(Component component in sComponents) {
					MonoBehaviour behaviour = component as MonoBehaviour;
					if(behaviour != null && !behaviour.mStarted && !behaviour.mDestroyed) toStart.Add(behaviour);
				}
				if(toStart.Count == 0) break;
				foreach(MonoBehaviour behaviour in toStart) {
					if(behaviour.mStarted || behaviour.mDestroyed) continue;
					behaviour.mStarted = true;
					SendMessage(behaviour, "Start");
				}
			}
			// Components added during the Updates wait for the next frame.
			List<MonoBehaviour> toUpdate = new List<MonoBehaviour>();
			foreach(Component component in sComponents) {
				MonoBehaviour behaviour = component as MonoBehaviour;
				if(behaviour != null && behaviour.mStarted && !behaviour.mDestroyed) toUpdate.Add(behaviour);
			}
			foreach(MonoBehaviour behaviour in toUpdate) {
				if(!behaviour.mDestroyed) SendMessage(behaviour, "Update");
			}
			RunDueInvokes();
			DestroyPending();
			LoadPendingLevel();
			Input.ClearFrameEvents();
		}

		/// <summary>
		/// Runs round(seconds * 60) frames, stopping early once quit.
		/// </summary>
		public static void Run(float _seconds) {
			long frames = (long)System.Math.Round(_seconds * 60.0);
			for(long i = 0; i < frames && !quit; i++) Step();
		}

		/// <summary>
		/// What shows on the screen, in creation order: every live GUIText with a visible colour and a
		/// text, every live GUITexture with a visible colour and a texture, with its position in screen fractions.
		/// </summary>
		public static List<string> Visible() {
			List<string> lines = new List<string>();
			foreach(Component component in sComponents) {
				if(component.mDestroyed) continue;
				GUIText text = component as GUIText;
				GUITexture texture = component as GUITexture;
				if(text != null && text.color.a > 0 && !string.IsNullOrEmpty(text.text)) {
					lines.Add("text \"" + text.text + "\" at " + Place(text));
				} else if(texture != null && texture.color.a > 0 && texture.texture != null) {
					// A GUITexture without a texture (the texture part of a text) draws nothing.
					lines.Add("texture " + texture.texture.name + " at " + Place(texture));
				}
			}
			return lines;
		}

		static string Place(Component _component) {
			Vector3 position = _component.transform.position;
			return position.x.ToString("0.00", CultureInfo.InvariantCulture) + " " + position.y.ToString("0.00", CultureInfo.InvariantCulture);
		}

		internal static double Seconds() {
			return sFrame / 60.0;
		}

		internal static double SecondsSince(long _frame) {
			return (sFrame - _frame) / 60.0;
		}

		internal static void Register(GameObject _gameObject) {
			sGameObjects.Add(_gameObject);
		}

		internal static void Register(Component _component) {
			sComponents.Add(_component);
		}

		internal static void QueueDestroy(Object _obj) {
			if(!sPendingDestroy.Contains(_obj)) sPendingDestroy.Add(_obj);
		}

		internal static void QueueInvoke(MonoBehaviour _target, string _methodName, float _seconds) {
			Invocation invocation = new Invocation();
			invocation.target = _target;
			invocation.methodName = _methodName;
			invocation.due = Seconds() + _seconds;
			invocation.order = sInvokeCount++;
			sInvokes.Add(invocation);
		}

		internal static void CancelInvoke(MonoBehaviour _target, string _methodName) {
			sInvokes.RemoveAll(delegate(Invocation _invocation) {
				return ReferenceEquals(_invocation.target, _target) && _invocation.methodName == _methodName;
			});
		}

		/// <summary>
		/// Calls the message if the component's class (or a base class) has it. An exception is caught,
		/// printed on one line and counted, as the engine goes on after one.
		/// </summary>
		internal static void SendMessage(MonoBehaviour _target, string _methodName) {
			MethodInfo method = FindMethod(_target.GetType(), _methodName);
			if(method == null) return;
			try {
				method.Invoke(_target, null);
			} catch(TargetInvocationException exception) {
				Report(_target, _methodName, exception.InnerException ?? exception);
			}
		}

		static void RunDueInvokes() {
			double now = Seconds() + 1e-6;
			List<Invocation> due = new List<Invocation>();
			foreach(Invocation invocation in sInvokes) {
				if(invocation.due <= now) due.Add(invocation);
			}
			due.Sort(delegate(Invocation _a, Invocation _b) {
				int byTime = _a.due.CompareTo(_b.due);
				return byTime != 0 ? byTime : _a.order.CompareTo(_b.order);
			});
			foreach(Invocation invocation in due) {
				// One cancelled by an earlier call of this frame is gone from the list.
				if(!sInvokes.Remove(invocation)) continue;
				if(invocation.target.mDestroyed) continue;
				if(FindMethod(invocation.target.GetType(), invocation.methodName) == null) {
					Report(invocation.target, invocation.methodName, new System.MissingMethodException(invocation.target.GetType().Name, invocation.methodName));
					continue;
				}
				SendMessage(invocation.target, invocation.methodName);
			}
		}

		static void DestroyPending() {
			if(sPendingDestroy.Count == 0) return;
			List<Object> pending = new List<Object>(sPendingDestroy);
			sPendingDestroy.Clear();
			foreach(Object obj in pending) {
				GameObject gameObject = obj as GameObject;
				if(gameObject != null) {
					Kill(gameObject);
				} else if(obj is Component) {
					if(obj is Transform) continue;
					obj.mDestroyed = true;
					Component component = (Component)obj;
					if(!ReferenceEquals(component.mGameObject, null)) component.mGameObject.mComponents.Remove(component);
				} else {
					obj.mDestroyed = true;
				}
			}
			Compact();
		}

		static void LoadPendingLevel() {
			if(sPendingLevel == null) return;
			string level = sPendingLevel;
			sPendingLevel = null;
			System.Console.WriteLine("LoadLevel " + level);
			foreach(GameObject gameObject in sGameObjects) {
				if(!gameObject.mKeepOnLoad) Kill(gameObject);
			}
			Compact();
			GameObject scene = new GameObject(level);
			if(scene.AddComponent(level) == null) {
				System.Console.Error.WriteLine("LoadLevel: no component called " + level);
				errors++;
			}
		}

		static void Kill(GameObject _gameObject) {
			_gameObject.mDestroyed = true;
			foreach(Component component in _gameObject.mComponents) component.mDestroyed = true;
		}

		static void Compact() {
			sGameObjects.RemoveAll(delegate(GameObject _gameObject) { return _gameObject.mDestroyed; });
			sComponents.RemoveAll(delegate(Component _component) { return _component.mDestroyed; });
			sInvokes.RemoveAll(delegate(Invocation _invocation) { return _invocation.target.mDestroyed; });
		}

		static void Report(MonoBehaviour _target, string _methodName, System.Exception _exception) {
			errors++;
			string text = _exception.ToString().Replace("\r", "").Replace("\n", " ");
			System.Console.Error.WriteLine("Exception in " + _target.GetType().Name + "." + _methodName + ": " + text);
		}

		/// <summary>
		/// The most derived method of that name without parameters, public or not, from the class up
		/// to MonoBehaviour.
		/// </summary>
		static MethodInfo FindMethod(System.Type _type, string _methodName) {
			(System.Type, string) key = (_type, _methodName);
			MethodInfo method;
			if(sMethods.TryGetValue(key, out method)) return method;
			BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			for(System.Type type = _type; type != null && type != typeof(MonoBehaviour); type = type.BaseType) {
				method = type.GetMethod(_methodName, flags, null, System.Type.EmptyTypes, null);
				if(method != null) break;
			}
			sMethods[key] = method;
			return method;
		}
	}
}
