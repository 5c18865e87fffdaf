using System.Collections.Generic;

namespace StreamGame.Util
{
	public static class DictionaryExtensions
	{
		/// <summary>
		/// The value stored under key, or def when the key is absent or null.
		/// </summary>
		public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key,
			TValue def = default)
		{
			TValue value;
			return key != null && dictionary.TryGetValue(key, out value) ? value : def;
		}

		/// <summary>
		/// Dictionary is both an IDictionary and an IReadOnlyDictionary, so without this overload a
		/// call on a Dictionary would be ambiguous between the one above and .NET's
		/// CollectionExtensions.GetValueOrDefault wherever both namespaces are imported.
		/// </summary>
		public static TValue GetValueOrDefault<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key,
			TValue def = default)
		{
			TValue value;
			return key != null && dictionary.TryGetValue(key, out value) ? value : def;
		}
	}
}
