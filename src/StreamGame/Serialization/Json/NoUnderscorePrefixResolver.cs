/*
 * Removes one leading underscore from member names, so _scorePerPsychotype maps to
 * "scorePerPsychotype"; all other names pass through unchanged.
 */
using Newtonsoft.Json.Serialization;

namespace StreamGame.Serialization.Json {
	public class NoUnderscorePrefixResolver : DefaultContractResolver {
		protected override string ResolvePropertyName( string propertyName ) {
			if( propertyName.Length > 0 && propertyName[ 0 ] == '_' ) {
				return propertyName.Remove( 0, 1 );
			}

			return propertyName;
		}
	}
}
