/*
 * Builds the Newtonsoft.Json settings used to load game data. The contract resolver also sees
 * non-public members and strips a leading underscore from their names. Dates use a fixed day-first
 * format, non-public default constructors are allowed, and six converters are registered.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using StreamGame.Modifiers;

namespace StreamGame.Serialization.Json {
	public static class JsonSerializerSettingsCreator {
		public static JsonSerializerSettings CreateSettings() {
			var resolver = new NoUnderscorePrefixResolver();
			// Adding NonPublic brings private members into the contracts, so a private field such
			// as _scorePerPsychotype in StreamerAction gets filled from JSON.
			resolver.DefaultMembersSearchFlags |= BindingFlags.NonPublic;

			// The rule classes here, such as StreamerAction and Technology, have only private
			// parameterless constructors, so AllowNonPublicDefaultConstructor is what lets them be
			// created at all.
			var settings = new JsonSerializerSettings {
				DateFormatString = "dd.MM.yyyy",
				DateParseHandling = DateParseHandling.DateTime,
				ContractResolver = resolver,
				ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor
			};

			// For each value, Newtonsoft uses the first converter in this list whose CanConvert
			// returns true.
			settings.Converters.Add(new ReadonlyListConverter());
			settings.Converters.Add(new StringEnumConverter());
			settings.Converters.Add(new ArrayToDictionaryConverter());
			settings.Converters.Add(new ModifierConverter());
			settings.Converters.Add(new KeyValuePairConverter());
			settings.Converters.Add(new ColorConverter());

			return settings;
		}
	}
}
