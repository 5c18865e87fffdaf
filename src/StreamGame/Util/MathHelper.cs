using System;

namespace StreamGame.Util
{
	public static class MathHelper
	{
		/// <summary>
		/// Turns counts into whole percents that sum to exactly 100, by the largest remainder:
		/// every share is rounded down and the missing points go to the largest fractional parts,
		/// the first one on ties. For example, 1, 1 and 1 give 34, 33 and 33. Negative counts count
		/// as zero; when the counts do not sum to a positive number every percent is 0.
		/// percentsOut must be at least as long as values.
		/// </summary>
		public static void DistributePercents(float[] values, int[] percentsOut)
		{
			float total = 0f;
			for (int i = 0; i < values.Length; i++)
			{
				total += Math.Max(0f, values[i]);
			}

			if (total <= 0f || float.IsNaN(total) || float.IsInfinity(total))
			{
				Array.Clear(percentsOut, 0, values.Length);
				return;
			}

			var shares = new float[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				shares[i] = Math.Max(0f, values[i]) * 100f / total;
			}

			RoundPreservingSum(shares, percentsOut, 100);
		}

		/// <summary>
		/// Rounds every value to a whole number so that the results sum to the rounded total of the
		/// values, by the largest remainder. For example, 33.3, 33.3 and 33.4 give 33, 33 and 34.
		/// resultOut must be at least as long as values.
		/// </summary>
		public static void RoundPreservingSum(float[] values, int[] resultOut)
		{
			double total = 0;
			for (int i = 0; i < values.Length; i++)
			{
				total += values[i];
			}

			RoundPreservingSum(values, resultOut, (int) Math.Round(total));
		}

		private static void RoundPreservingSum(float[] values, int[] resultOut, int total)
		{
			int sum = 0;
			for (int i = 0; i < values.Length; i++)
			{
				resultOut[i] = (int) Math.Floor(values[i]);
				sum += resultOut[i];
			}

			// Each pass hands one point to the value with the largest remainder that has not had
			// one yet; the strict comparison keeps the first index on ties.
			var raised = new bool[values.Length];
			for (int left = total - sum; left > 0; left--)
			{
				int best = -1;
				double bestRemainder = double.MinValue;
				for (int i = 0; i < values.Length; i++)
				{
					double remainder = values[i] - resultOut[i];
					if (!raised[i] && remainder > bestRemainder)
					{
						best = i;
						bestRemainder = remainder;
					}
				}

				if (best < 0)
				{
					break;
				}

				raised[best] = true;
				resultOut[best]++;
			}
		}
	}
}
