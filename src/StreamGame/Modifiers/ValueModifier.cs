/*
 * Base for modifiers that carry one struct Value. Subclasses give a localization key in Text and
 * route Modify to the game value they add themselves to or remove themselves from. By default
 * IsNegative means Value is below zero.
 */
using System.Collections.Generic;
using StreamGame.Base;

namespace StreamGame.Modifiers
{
	public abstract class ValueModifier<T> : IModifier
		where T : struct
	{
		public T Value { get; private set; }
		
		public virtual bool IsNegative {  get { return GenericOperations<T>.IsLess(Value, default(T)); } }
		
		public abstract string Text { get; }

		public virtual IEnumerable<object> FormatParams { get { yield return Value; } }

		public abstract void Modify(Game game, bool add);
		
		protected ValueModifier()
		{
		}
	}
}
