/*
 * Defines a perk with localization keys derived from its Id, a list of modifiers and a
 * start-availability flag. After JSON deserialization, its script is created by the rules
 * context's script factory using the Id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using StreamGame.Modifiers;
using StreamGame.Serialization;

namespace StreamGame.Perks
{
	public class Perk
	{
		private Perk()
		{
			// Starts as an empty read-only list, so Modifiers is not null when nothing else
			// assigns it.
			Modifiers = new List<IPerkModifier>().AsReadOnly();
		}

		public string Id { get; private set; }
		
		public IList<IPerkModifier> Modifiers { get; private set; }
		public bool AvailableFromStart { get; private set; }

		public PerkScript Script { get; private set; }
		
		public string Name { get { return "perk_" + Id; } }
		
		public string Text { get { return "perk_text_" + Id; } }

		[OnDeserialized]
		void OnDeserialized(StreamingContext ctx)
		{
			Script = ctx.GetRulesContext().ScriptFactory.Create<PerkScript>(Id);
		}
	}
}
