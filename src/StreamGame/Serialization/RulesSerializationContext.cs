/*
 * Carries the ScriptFactory through StreamingContext.Context so rule classes can create their
 * scripts in [OnDeserialized] callbacks. GetRulesContext returns null when the context holds
 * anything else.
 */
using System.Runtime.Serialization;

namespace StreamGame.Serialization {
	public class RulesSerializationContext {
		public RulesSerializationContext( ScriptFactory scriptFactory ) {
			ScriptFactory = scriptFactory;
		}

		public ScriptFactory ScriptFactory { get; private set; }
	}

	public static class StreamingContextExtensions {
		public static RulesSerializationContext GetRulesContext( this StreamingContext ctx ) {
			return ctx.Context as RulesSerializationContext;
		}
	}
}
