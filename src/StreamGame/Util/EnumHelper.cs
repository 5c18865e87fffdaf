using System;
using System.Collections.Generic;

namespace StreamGame.Util
{
	/// <summary>
	/// Cached values of an enum, in ascending order of their numeric values. The game's enums run
	/// from 0 without gaps, so callers use the values as array indices and Count as the array size.
	/// </summary>
	public static class EnumHelper<T> where T : struct, Enum
	{
		private static readonly IList<T> _all = Array.AsReadOnly(Enum.GetValues<T>());

		/// <summary>
		/// Read-only, so callers cannot reorder the shared cache.
		/// </summary>
		public static IEnumerable<T> All => _all;

		public static int Count => _all.Count;
	}
}
