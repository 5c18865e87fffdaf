using System.Collections.Generic;
using StreamGame.GameRules;
using UnityEngine;

namespace StreamGame.Achievements
{
	/// <summary>
	/// Unlocks the achievements of Rules.Get.AchievementsScript whose condition holds, each once.
	/// Unlocked achievements are kept across runs in PlayerPrefs as "achievement_&lt;id&gt;" = 1.
	/// </summary>
	public class AchievementsManager
	{
		private const string PlayerPrefsKeyPrefix = "achievement_";

		/// <summary>
		/// Ids known to be unlocked, filled from PlayerPrefs as they come up.
		/// </summary>
		private readonly HashSet<string> _unlockedAchievements;

		private AchievementsManager()
		{
			_unlockedAchievements = new HashSet<string>();
		}

		/// <summary>
		/// Call after Rules.Initialize.
		/// </summary>
		public static void Initialize()
		{
			Get = new AchievementsManager();
		}

		public static AchievementsManager Get { get; private set; }

		/// <summary>
		/// Polls the conditions (only while a game runs) and unlocks the ones that hold and were
		/// not unlocked before; PlayerPrefs is saved when anything was unlocked.
		/// </summary>
		public void UpdateAchievements()
		{
			var script = Rules.Get == null ? null : Rules.Get.AchievementsScript;
			if (script == null)
			{
				return;
			}

			bool unlocked = false;
			foreach (var id in script.GetFulfilledAchievements())
			{
				if (IsUnlocked(id))
				{
					continue;
				}
				_unlockedAchievements.Add(id);
				PlayerPrefs.SetInt(PlayerPrefsKeyPrefix + id, 1);
				Debug.Log("Achievement unlocked: " + id);
				unlocked = true;
			}

			if (unlocked)
			{
				PlayerPrefs.Save();
			}
		}

		private bool IsUnlocked(string id)
		{
			if (_unlockedAchievements.Contains(id))
			{
				return true;
			}
			if (PlayerPrefs.GetInt(PlayerPrefsKeyPrefix + id) == 1)
			{
				_unlockedAchievements.Add(id);
				return true;
			}
			return false;
		}
	}
}
