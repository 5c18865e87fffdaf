/*
 * Rule data for a technology, filled by JSON through private setters, with a script attached from
 * Id after loading. CostPerLevel holds one entry per level, so its count is LevelMax.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using StreamGame.Serialization;
using StreamGame.Util;

namespace StreamGame.Technologies {
	public class Technology {
		private Technology() {
			CostPerLevel = new List<int>().AsReadOnly();
			Requirements = new List<string>().AsReadOnly();
		}

		public string Id { get; private set; }
		public string Icon { get; private set; }
		public IList<int> CostPerLevel { get; private set; }
		public IList<string> Requirements { get; private set; }
		public int SlotIndex { get; private set; }
		public TechnologyScript Script { get; private set; }

		public string Text {
			// Derived from Id; for example, Id "x" gives "tech_x".
			get { return "tech_" + Id; }
		}

		public int LevelMax {
			get { return CostPerLevel.Count; }
		}

		[OnDeserialized]
		private void OnDeserialized( StreamingContext ctx ) {
			// Like StreamerAction, this needs a RulesSerializationContext as
			// StreamingContext.Context, or it throws.
			Script = ctx.GetRulesContext().ScriptFactory.Create<TechnologyScript>( Id );
		}
	}
}
