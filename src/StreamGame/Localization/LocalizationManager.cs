/*
 * Loads translated strings for each language from Unity Resources text assets, keeps one
 * dictionary per language indexed by the language enum value, and answers lookups from the table
 * of the current language. Initialize must run before anything reads Get. The private constructor
 * registers the languages, loads every table, then assigns Russian through the CurrentLanguage
 * setter. That setter swaps the active table, sets the thread culture and raises
 * CurrentLanguageChanged. Each text line holds an id, whitespace, then the text, and ids match
 * case-insensitively.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using StreamGame.Util;
using UnityEngine;

namespace StreamGame.Localization
{
	public class LocalizationManager
	{
		const string RESOURCES_PATH = "Localization/";

		#region Fields

		readonly Dictionary<string, string>[] _strings;
		Dictionary<string, string> _currentStrings;
		Language _currentLanguage;

		#endregion

		#region Props

		public event Action CurrentLanguageChanged = delegate { };

		#endregion

		#region Constructor

		LocalizationManager()
		{
			// Pre-filled with nulls, one slot per enum value, so RegisterLanguage can store each
			// entry at the index equal to its enum value; every value must be registered, because
			// the loop below reads a property of each entry.
			Languages = new List<LanguageInfo>(new LanguageInfo[EnumHelper<Language>.Count]);
			RegisterLanguage(Language.English, "English", "en-US", "enUS");
			RegisterLanguage(Language.Russian, "Русский", "ru-RU", "ruRU");
			Languages = Languages.ToReadOnlyList();

			_strings = new Dictionary<string, string>[EnumHelper<Language>.Count];
			foreach (var language in Languages)
			{
				LoadLanguage(language);
			}

			// The setter does work only when the value differs from the field, which before this
			// line holds the enum's default value.
			CurrentLanguage = Language.Russian;

			foreach (var language in Languages)
			{
				Debug.LogFormat("Language: {0} total strings: {1}", language.Name, _strings[(int)language.Language].Count);
			}
		}

		#endregion

		#region Localization instance

		public static void Initialize()
		{
			Get = new LocalizationManager();
		}

		public static LocalizationManager Get { get; private set; }

		#endregion

		#region Current language

		public Language CurrentLanguage
		{
			get { return _currentLanguage; }
			set
			{
				if (_currentLanguage == value)
				{
					return;
				}
				_currentLanguage = value;
				// Switching just points at an already loaded table; nothing is reloaded.
				_currentStrings = _strings[(int)_currentLanguage];

				var info = Languages[(int)_currentLanguage];
				// Only the calling thread's culture changes; LocalizedTextFormatter formats values
				// with CurrentCulture.
				Thread.CurrentThread.CurrentCulture = new CultureInfo(info.CultureInfoName);
				// Listeners such as LocalizedText render their text again here.
				CurrentLanguageChanged();
			}
		}

		#endregion

		#region Available languages

		public IList<LanguageInfo> Languages { get; private set; }

		#endregion

		#region Strings

		public string GetString(string id)
		{
			// A null result is logged and returned to the caller; LocalizedText then keeps its
			// previous text.
			string s = _currentStrings.GetValueOrDefault(id);
			if (s == null)
			{
				Debug.LogWarningFormat("Missing string with id: {0} in language {1}", id, _currentLanguage);
			}
			return s;
		}

		#endregion

		#region Utils

		private void RegisterLanguage(Language language, string name, string cultureInfoname, string resourcesDirectory)
		{
			Languages[(int)language] = new LanguageInfo(language, name, cultureInfoname, resourcesDirectory);
		}

		private void LoadLanguage(LanguageInfo languageInfo)
		{
			// Ids compare ignoring case, so "Title" and "title" are the same key.
			var strings = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
			_strings[(int)languageInfo.Language] = strings;

			var textAssets = Resources.LoadAll<TextAsset>(Path.Combine(RESOURCES_PATH, languageInfo.ResourcesDirectory));

			// Splitting on both CR and LF with empty entries removed handles CRLF and LF files
			// alike and drops blank lines.
			var lines = textAssets.SelectMany(t => t.text.Split(new [] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries));
			foreach (var line in lines)
			{
				// A null separator splits on whitespace into at most two parts, so "menu_play Play
				// now" gives id "menu_play" and text "Play  now"; a line with no whitespace yields
				// one part and is skipped.
				var arr = line.Split(null, 2);
				if (arr.Length < 2)
				{
					continue;
				}
				// The first occurrence wins across all assets of the language, and the check
				// already ignores case.
				if (strings.ContainsKey(arr[0]))
				{
					Debug.LogWarningFormat("Duplicate string with id {0}", arr[0]);
					continue;
				}
				// A literal backslash-n in the file becomes a real line break, so "hint
				// Line1\nLine2" stores two lines.
				strings.Add(arr[0].ToLower(), arr[1].Replace("\\n", Environment.NewLine));
			}
		}

		#endregion
	}
}
