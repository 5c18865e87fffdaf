/*
 * Reads IModifier and IPerkModifier values by choosing a concrete class from the JSON "type"
 * field. At first use, every loaded class that implements IModifier is mapped by simple name,
 * ignoring case. The lookup key is "type" plus the suffix "modifier". Writing is switched off, so
 * the serializer writes modifiers its own way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using StreamGame.Modifiers;
using StreamGame.Util;

namespace StreamGame.Serialization.Json {
	public class ModifierConverter : JsonConverter {
		private static readonly Dictionary<string, Type> _modifierTypes;

		/// <summary>
		/// Runs once. ToDictionary throws if two such classes share a simple name ignoring case,
		/// and classes in assemblies loaded later are not found.
		/// </summary>
		static ModifierConverter() {
			_modifierTypes = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany( x => x.GetTypes() )
				.Where( type => type.IsClass && type.GetInterfaces().Contains( typeof(IModifier) ) )
				.ToDictionary( x => x.Name, x => x, StringComparer.InvariantCultureIgnoreCase );
		}

		public override bool CanWrite {
			get { return false; }
		}

		public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer ) {
			throw new NotSupportedException();
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer ) {
			// Input that is not an object, or that has no "type", yields null instead of an
			// exception.
			var obj = JToken.Load( reader ) as JObject;

			if( obj == null ) {
				return null;
			}

			var typeToken = obj[ "type" ];
			
			if( typeToken == null ) {
				return null;
			}

			var typeString = typeToken.ToString();

			// For example, "type": "Foo" looks up "Foomodifier", which matches a class named
			// FooModifier through the case-insensitive comparer.
			var type = _modifierTypes.GetValueOrDefault( typeString + "modifier" );

			if( type == null ) {
				return null;
			}

			// Passing the serializer keeps the other converters active for nested members. The
			// concrete type fails CanConvert here, so this converter is not entered again.
			return obj.ToObject( type, serializer );
		}

		public override bool CanConvert( Type objectType ) {
			return objectType == typeof(IModifier) || objectType == typeof(IPerkModifier);
		}
	}
}
