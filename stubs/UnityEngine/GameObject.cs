// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// An object of the world: a name, a layer and its components, the Transform first.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mKeepOnLoad;
		Transform mTransform;

		public int layer;

		public GameObject(string _name) {
			name = _name;
			FrameLoop.Register(this);
			mTransform = new Transform();
			Attach(mTransform);
		}

		public Transform transform {
			get { return mTransform; }
		}

		public Animation animation {
			get { return GetComponent(typeof(Animation)) as Animation; }
		}

		public Renderer renderer {
			get { return GetComponent(typeof(Renderer)) as Renderer; }
		}

		/// <summary>
		/// Adds the component class of that name, looked for in the engine and in the global namespace
		/// of every loaded assembly; an unknown or abstract name gives null.
		/// </summary>
		public Component AddComponent(string _className) {
			return AddComponent(FindComponentType(_className));
		}

		/// <summary>
		/// Creates the component (non-public constructors allowed) and runs its Awake at once.
		/// </summary>
		public Component AddComponent(Type _componentType) {
			if(_componentType == null || _componentType.IsAbstract || !typeof(Component).IsAssignableFrom(_componentType) || _componentType == typeof(Transform)) return null;
			Component component = (Component)Activator.CreateInstance(_componentType, true);
			Attach(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if(behaviour != null) FrameLoop.SendMessage(behaviour, "Awake");
			return component;
		}

		public Component GetComponent(string _className) {
			foreach(Component component in mComponents) {
				if(!IsAlive(component)) continue;
				for(Type type = component.GetType(); type != null && type != typeof(Object); type = type.BaseType) {
					if(type.Name == _className) return component;
				}
			}
			return null;
		}

		public Component GetComponent(Type _componentType) {
			if(_componentType == null) return null;
			foreach(Component component in mComponents) {
				if(IsAlive(component) && _componentType.IsInstanceOfType(component)) return component;
			}
			return null;
		}

		/// <summary>
		/// The first live GameObject of that name, or null.
		/// </summary>
		public static GameObject Find(string _name) {
			foreach(GameObject gameObject in FrameLoop.sGameObjects) {
				if(IsAlive(gameObject) && gameObject.name == _name) return gameObject;
			}
			return null;
		}

		void Attach(Component _component) {
			_component.mGameObject = this;
			mComponents.Add(_component);
			FrameLoop.Register(_component);
		}

		static readonly Dictionary<string, Type> sComponentTypes = new Dictionary<string, Type>();

		static Type FindComponentType(string _className) {
			if(string.IsNullOrEmpty(_className)) return null;
			Type found;
			if(sComponentTypes.TryGetValue(_className, out found)) return found;
			found = typeof(GameObject).Assembly.GetType("UnityEngine." + _className);
			if(found == null || !typeof(Component).IsAssignableFrom(found)) {
				found = null;
				foreach(Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
					Type type = assembly.GetType(_className, false);
					if(type != null && type.Namespace == null && typeof(Component).IsAssignableFrom(type)) {
						found = type;
						break;
					}
				}
			}
			// Only hits are kept, so a class in an assembly loaded later is still found.
			if(found != null) sComponentTypes[_className] = found;
			return found;
		}
	}
}
