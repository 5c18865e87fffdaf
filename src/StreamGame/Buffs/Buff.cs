/*
 * Defines a buff as loaded from rules data, with its modifiers, icon, genre and optional script.
 * When HasScript is set, the script is built by the rules context's script factory once
 * deserialization finishes, and every instance of that buff shares it.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using StreamGame.Base;
using StreamGame.Modifiers;
using StreamGame.Serialization;

namespace StreamGame.Buffs
{
	public class Buff
	{
		private Buff()
		{
			Modifiers = new List<IModifier>().AsReadOnly();
		}

		public string Id { get; private set; }
		public IList<IModifier> Modifiers { get; private set; }
		public bool HasScript { get; private set; }
		public BuffScript Script { get; private set; }
		public string Icon { get; private set; }
		public Genre? Genre { get; private set; }
		public bool HideModifiers { get; private set; }
		public string TextId => "buff_" + Id;

		[OnDeserialized]
		private void OnDeserialized(StreamingContext ctx)
		{
			if (HasScript)
			{
				Script = ctx.GetRulesContext().ScriptFactory.Create<BuffScript>(Id);
			}
		}
	}
}
