using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace StreamGame.Util
{
	public static class EnumerableExtensions
	{
		/// <summary>
		/// Copies the sequence into a new read-only list, so later changes to the source do not
		/// show through and callers cannot change the copy.
		/// </summary>
		public static IList<T> ToReadOnlyList<T>(this IEnumerable<T> source)
		{
			return new ReadOnlyCollection<T>(new List<T>(source));
		}

		/// <summary>
		/// The element with the greatest key; on ties the first one. Throws on an empty sequence.
		/// The optional comparer keeps this overload out of the way of System.Linq's MaxBy: where
		/// both are in scope, the call without a comparer picks Linq's, which needs no default
		/// argument, and where Linq is not imported this one serves.
		/// </summary>
		public static T MaxBy<T, TKey>(this IEnumerable<T> source, Func<T, TKey> keySelector,
			IComparer<TKey> comparer = null)
		{
			if (source == null)
			{
				throw new ArgumentNullException(nameof(source));
			}
			if (keySelector == null)
			{
				throw new ArgumentNullException(nameof(keySelector));
			}
			if (comparer == null)
			{
				comparer = Comparer<TKey>.Default;
			}

			using (var enumerator = source.GetEnumerator())
			{
				if (!enumerator.MoveNext())
				{
					throw new InvalidOperationException("Sequence contains no elements");
				}

				T best = enumerator.Current;
				TKey bestKey = keySelector(best);
				while (enumerator.MoveNext())
				{
					T current = enumerator.Current;
					TKey key = keySelector(current);
					if (comparer.Compare(key, bestKey) > 0)
					{
						best = current;
						bestKey = key;
					}
				}

				return best;
			}
		}
	}
}
