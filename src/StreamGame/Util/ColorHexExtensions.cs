using System;
using UnityEngine;

// Declared in StreamGame rather than StreamGame.Util, so that every file under StreamGame.* sees
// ToHex without importing anything (Chat.cs does not import StreamGame.Util).
namespace StreamGame
{
	public static class ColorHexExtensions
	{
		/// <summary>
		/// "RRGGBB" in upper-case hex, without "#" and without alpha: the form ColorConverter reads
		/// back and rich text takes after "#". Each channel is clamped to 0..1 and rounded to a
		/// byte, so white gives "FFFFFF".
		/// </summary>
		public static string ToHex(this Color color)
		{
			return ToByte(color.r).ToString("X2") + ToByte(color.g).ToString("X2") + ToByte(color.b).ToString("X2");
		}

		private static byte ToByte(float channel)
		{
			return (byte) Math.Round(Math.Clamp(channel, 0f, 1f) * 255f);
		}
	}
}
