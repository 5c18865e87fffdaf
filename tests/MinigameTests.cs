using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using StreamGame.GameRules;
using Xunit;

namespace StreamGame.Tests
{
	public class MinigameTests
	{
		/// <summary>
		/// The minigame window reads the level an event names (its first wave at once), its waves'
		/// spawns in order of Y, each spawned unit, the damage row of the unit's psychotype and the
		/// moderators the channel has hired; a missing entry crashes the window or leaves a hire
		/// without effect.
		/// </summary>
		[Fact]
		public void RulesHaveEveryMinigameLevelUnitDamageRowAndModeratorTheEventsName()
		{
			using var game = new TestGame();
			var scripts = Directory.GetFiles(SourceFolder("GameEventScripts"), "*.cs")
				.Select(File.ReadAllText).ToArray();
			var levelIds = scripts.SelectMany(text => Regex.Matches(text, @"MinigameLevelId\s*=\s*""(\w+)""").Select(match => match.Groups[1].Value))
				.Distinct().ToArray();
			var moderatorIds = scripts.SelectMany(text => Regex.Matches(text, @"AddModerator\(""(\w+)""\)").Select(match => match.Groups[1].Value))
				.Distinct().ToArray();
			Assert.Equal(10, levelIds.Length);
			Assert.NotEmpty(moderatorIds);

			foreach (var levelId in levelIds)
			{
				var level = Rules.Get.GetLevel(levelId);
				Assert.True(level != null && level.Waves.Count > 0, "minigame level " + levelId);
				// A wave spawns in order of Y and stops at the first entry still ahead.
				Assert.All(level.Waves, wave => Assert.Equal(wave.SpawnInfo.OrderBy(spawn => spawn.Y), wave.SpawnInfo));
				foreach (var spawn in level.Waves.SelectMany(wave => wave.SpawnInfo))
				{
					var unit = Rules.Get.GetMinigameUnit(spawn.UnitId);
					Assert.True(unit != null, "unit " + spawn.UnitId + " in " + levelId);
					Assert.True(Rules.Get.GetMinigameDamageTableRow(unit.Psychotype) != null, "damage row " + unit.Psychotype);
				}
			}
			foreach (var moderatorId in moderatorIds)
			{
				var moderator = Rules.Get.GetMinigameMinigameModerator(moderatorId);
				Assert.True(moderator != null && moderator.Ability != null, "moderator " + moderatorId);
			}
		}

		private static string SourceFolder(string name, [CallerFilePath] string testFile = null)
		{
			return Path.Combine(Path.GetDirectoryName(testFile), "..", "src", name);
		}
	}
}
