/*
 * Gives game scripts protected access to the running game's subsystems through a delegate, and
 * builds script instances by Id. ScriptFactory finds a class by naming convention in the executing
 * assembly and sets the private delegate by reflection. Until that is done, none of Script's
 * accessors has a game to read from.
 */
using AchievementScripts;
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.GameEvents;
using StreamGame.Items;
using StreamGame.Perks;
using StreamGame.Schedule;
using StreamGame.StreamerActions;
using StreamGame.Technologies;
using Globals = StreamGame.GameEvents.Globals;

namespace StreamGame
{
	public abstract class Script
	{
		/// <summary>
		/// Nothing in Script assigns this field; ScriptFactory sets it by reflection.
		/// </summary>
		private readonly System.Func<Game> _getGame;

		protected Script() { }

		protected IScriptStreamerRoom StreamerRoom => _getGame().StreamerRoom;
		protected IScriptStreamer Streamer => _getGame().Streamer;
		protected IScriptStreamerGenres Genres => _getGame().Genres;
		protected IScriptStreamerInventory Inventory => _getGame().Inventory;
		protected IScriptPerkManager Perks => _getGame().Perks;
		protected IScriptStreamerBuffs Buffs => _getGame().Buffs;
		protected Globals Globals => _getGame().Globals;
		protected IScriptChannel Channel => _getGame().Channel;
		protected GameDate Date => _getGame().GameTimer.Date;
		protected int DayFromStart => _getGame().GameTimer.DaysFromStart;
		protected IScriptTechnologyManager Technologies => _getGame().Technologies;
		protected IScriptStreamerActionManager StreamerActions => _getGame().StreamerActions;
		protected IScriptStreamSettings StreamSettings => _getGame().StreamSettings;
		protected IScriptStreamSchedule StreamSchedule => _getGame().StreamSchedule;
		protected IScriptStreamerTop Top => _getGame().Top;
		protected IScriptGameEventManager GameEvents => _getGame().GameEvents;
		protected string GameOverId => _getGame().GameOverId;

		protected void GameOver(string reasonId, GameOverReasonType reasonType)
		{
			_getGame().GameOver(reasonId, reasonType);
		}
	}

	/// <summary>
	/// Class that creates objects of inherited from script class by id using reflection.
	/// e.g: 'Create&lt;StreamScoreTextScript&gt;("foo")' creates instance of 'StreamScoreTextScripts.StreamScoreTextScript_foo' class.
	/// </summary>
	public class ScriptFactory
	{
		private readonly System.Func<Game> _getGame;
		private readonly System.Reflection.FieldInfo _getGamePrivateField;

		public ScriptFactory(System.Func<Game> getGame)
		{
			_getGame = getGame;

			// Looks up the private field once, so every script created afterwards can be given the
			// delegate.
			_getGamePrivateField = typeof(Script).GetField("_getGame", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		}

		public AchievementsScript CreateAchievementsScript()
		{
			var script = new AchievementsScript();
			_getGamePrivateField.SetValue(script, _getGame);
			return script;
		}

		public T Create<T>(string id) where T : Script
		{
			var typeName = typeof(T).Name;
			var fullName = $"{typeName}s.{typeName}_{id}";
			// For example, Create<StreamPreparationOptionScript>("x") looks for
			// StreamPreparationOptionScripts.StreamPreparationOptionScript_x. A null result means
			// no such type exists, and the method then returns null.
			var obj = System.Reflection.Assembly.GetExecutingAssembly().CreateInstance(fullName);
			if (obj == null)
				return null;

			_getGamePrivateField.SetValue(obj, _getGame);

			return (T) obj;
		}
	}
}
