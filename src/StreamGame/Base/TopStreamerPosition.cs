namespace StreamGame.Base
{
	/// <summary>
	/// One row of the streamer top. Id names a rival's portrait and text; the player's row carries
	/// PlayerId, and the GUI shows the streamer's own name and appearance for it instead.
	/// </summary>
	public class TopStreamerPosition
	{
		public const string PlayerId = "player";

		public TopStreamerPosition(int position, bool isPlayer, string id, long followers)
		{
			Position = position;
			IsPlayer = isPlayer;
			Id = id;
			Followers = followers;
		}

		/// <summary>
		/// 1-based.
		/// </summary>
		public int Position { get; private set; }
		public bool IsPlayer { get; private set; }
		public string Id { get; private set; }
		public long Followers { get; private set; }
	}
}
