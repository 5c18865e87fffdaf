using UnityEngine;

namespace StreamGame.Util
{
	public static class ColorExtensions
	{
		/// <summary>
		/// The same colour with its alpha replaced.
		/// </summary>
		public static Color WithA(this Color color, float a)
		{
			color.a = a;
			return color;
		}
	}
}
