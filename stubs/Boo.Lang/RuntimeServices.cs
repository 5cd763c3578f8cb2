// Stand-in for the Unity engine (its Boo runtime library), written for this project from the game's
// callers. It draws nothing: it holds only the one conversion the game's scripts use.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Gives the value as the asked type: the value itself when it already is of that type, a
		/// delegate of the asked type calling the same method on the same target when it is any other
		/// delegate. Anything else throws InvalidCastException.
		/// </summary>
		public static object Coerce(object value, Type toType) {
			if(value == null || toType.IsInstanceOfType(value)) return value;
			Delegate d = value as Delegate;
			if(d != null && typeof(Delegate).IsAssignableFrom(toType)) {
				return Delegate.CreateDelegate(toType, d.Target, d.Method);
			}
			throw new InvalidCastException("Cannot coerce " + value.GetType().FullName + " to " + toType.FullName);
		}
	}
}
