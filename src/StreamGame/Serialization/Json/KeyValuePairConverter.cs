/*
 * Writes KeyValuePair<string, object> as a JSON object with "key", plus "valueType" and "value"
 * when the value is non-null. Reading turns the stored type name back into a Type, so the value
 * comes back as that type instead of a raw JToken.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StreamGame.Serialization.Json {
	public class KeyValuePairConverter : JsonConverter {
		public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer ) {
			var kvp = (KeyValuePair<string, object>)value;

			var json = new JObject();
			json[ "key" ] = kvp.Key;

			if( kvp.Value != null ) {
				// ToString gives the namespace-qualified name without an assembly, for example
				// "System.Int32", which is why ResolveType must search loaded assemblies.
				json[ "valueType" ] = kvp.Value.GetType().ToString();
				json[ "value" ] = JToken.FromObject( kvp.Value );
			}
			
			json.WriteTo( writer );
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer ) {
			var json = JObject.Load( reader );

			// A missing "key" property makes this line throw.
			var key = json[ "key" ].ToString();

			object value = null;

			// With no "valueType", as written for a null value, the value stays null.
			if( json[ "valueType" ] != null ) {
				// The type name is looked up in every loaded assembly; an unresolved name
				// leaves valueType null when passed to ToObject.
				var valueType = ResolveType( json[ "valueType" ].ToString() );
				value = json[ "value" ].ToObject( valueType );
			}

			return new KeyValuePair<string, object>( key, value );
		}

		private static Type ResolveType( string typeName ) {
			// An assembly-qualified name is looked up only in its own assembly. A bare name is
			// tried with Type.GetType first, then in each loaded assembly in turn, and the first
			// match wins.
			return Type.GetType( typeName, null, ( assembly, name, ignoreCase ) => {
				if( assembly != null ) return assembly.GetType( name, false, ignoreCase );
				var type = Type.GetType( name, false, ignoreCase );
				if( type != null ) return type;
				foreach( var loaded in AppDomain.CurrentDomain.GetAssemblies() ) {
					type = loaded.GetType( name, false, ignoreCase );
					if( type != null ) return type;
				}
				return null;
			} );
		}

		public override bool CanConvert( Type objectType ) {
			// Only this exact closed type is handled; other KeyValuePair type arguments fall
			// through to the default handling.
			return objectType == typeof( KeyValuePair<string,object> );
		}
	}
}
