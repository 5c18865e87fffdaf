using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StreamGame.Achievements
{
	/// <summary>
	/// Base of the achievements script: its constructor registers each achievement id with a
	/// condition, and AchievementsManager polls the conditions through GetFulfilledAchievements.
	/// </summary>
	public abstract class AchievementsScriptBase : Script
	{
		/// <summary>
		/// Script keeps the game getter private; ScriptFactory sets it the same way, after the
		/// constructor has run.
		/// </summary>
		private static readonly FieldInfo GetGameField =
			typeof(Script).GetField("_getGame", BindingFlags.NonPublic | BindingFlags.Instance);

		private readonly List<KeyValuePair<string, Func<bool>>> _achievements;

		protected AchievementsScriptBase()
		{
			_achievements = new List<KeyValuePair<string, Func<bool>>>();
		}

		/// <summary>
		/// The ids whose condition holds now, in registration order; none while no game runs. A
		/// condition that throws counts as not holding and is logged.
		/// </summary>
		public IList<string> GetFulfilledAchievements()
		{
			var fulfilled = new List<string>();
			var getGame = GetGameField.GetValue(this) as Func<Game>;
			if (getGame == null || getGame() == null)
			{
				return fulfilled;
			}

			foreach (var achievement in _achievements)
			{
				try
				{
					if (achievement.Value())
					{
						fulfilled.Add(achievement.Key);
					}
				}
				catch (Exception e)
				{
					Debug.LogWarningFormat("Achievement {0} condition failed: {1}", achievement.Key, e);
				}
			}
			return fulfilled;
		}

		/// <summary>
		/// The condition reads the live game through the Script properties, so it is only called
		/// while a game runs.
		/// </summary>
		protected void Achievement(string id, Func<bool> condition)
		{
			_achievements.Add(new KeyValuePair<string, Func<bool>>(id, condition));
		}
	}
}
