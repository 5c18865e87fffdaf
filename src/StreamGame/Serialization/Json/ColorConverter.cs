/*
 * Reads and writes Unity Color values as hex strings. On read, six digits get a full alpha
 * appended, and input that is empty, the wrong length or not hex gives white.
 */
using System;
using Newtonsoft.Json;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Serialization.Json
{
	public class ColorConverter : JsonConverter
	{
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			writer.WriteValue(((Color) value).ToHex());
		}

		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			var str = (string) reader.Value;

			if (string.IsNullOrEmpty(str) || str.Length != 6 && str.Length != 8)
				return Color.white;

			// like default
			if (str.Length == 6)
				str += "ff";

			int num;
			if (!int.TryParse(str, System.Globalization.NumberStyles.AllowLeadingWhite | System.Globalization.NumberStyles.AllowTrailingWhite | System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture, out num))
				return Color.white;

			// For example, "ff8000" becomes "ff8000ff", giving r 255, g 128, b 0 and a 255. The
			// byte casts keep only the low 8 bits even when num is negative.
			byte r = (byte) (num >> 24);
			byte g = (byte) ((num >> 16) & 0xff);
			byte b = (byte) ((num >> 8) & 0xff);
			byte a = (byte) (num & 0xff);

			return (Color) new Color32(r, g, b, a);
		}

		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(Color);
		}
	}
}
