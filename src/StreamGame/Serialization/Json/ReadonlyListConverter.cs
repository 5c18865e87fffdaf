/*
 * Reads any IList<T> member into a read-only List<T> wrapper. It builds the list by reflection
 * because T is known only at run time. Elements that deserialize to null are dropped, and writing
 * is left to the default serializer.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StreamGame.Serialization.Json {
	public class ReadonlyListConverter : JsonConverter {
		public override bool CanWrite {
			get { return false; }
		}

		public override void WriteJson( JsonWriter writer, object value, JsonSerializer serializer ) {
			throw new NotSupportedException();
		}

		public override object ReadJson( JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer ) {
			// CanConvert guarantees objectType is IList<T>, so its single generic argument is T.
			var itemType = objectType.GetGenericArguments()[ 0 ];
			var listOfT = typeof(List<>);

			var listType = listOfT.MakeGenericType( itemType );

			var add = listType.GetMethod( "Add" );
			var asReadOnly = listType.GetMethod( "AsReadOnly" );

			var list = Activator.CreateInstance( listType );

			var json = JToken.Load( reader ) as JArray;

			// Any token that is not an array, including JSON null, returns null.
			if( json == null ) {
				return null;
			}

			foreach( var j in json ) {
				// Using the serializer applies the other converters. For IList<IModifier>, for
				// example, ModifierConverter returns null for unknown types, and those items are
				// skipped below.
				var item = j.ToObject( itemType, serializer );

				if( item == null ) {
					continue;
				}

				add.Invoke( list, new[] { item } );
			}

			// AsReadOnly returns a ReadOnlyCollection<T>, which implements IList<T> but throws on
			// any change.
			var readOnly = asReadOnly.Invoke( list, null );

			return readOnly;
		}

		public override bool CanConvert( Type objectType ) {
			// Only the interface IList<T> itself matches; List<T> and arrays are not handled here.
			return objectType.IsGenericType && objectType.IsInterface && objectType.GetGenericTypeDefinition() == typeof(IList<>);
		}
	}
}
