namespace StreamGame.Base
{
	/// <summary>
	/// One point of a rival streamer's follower curve, read from the rules: the followers the rival
	/// has on 1 January of Year. Rules.TopStreamerFollowers holds one list of these per rival, and
	/// the rows of one rival carry the rival's Id, which names its portrait and its text.
	/// </summary>
	public class TopStreamerFollowersRow
	{
		private TopStreamerFollowersRow()
		{
		}

		public string Id { get; private set; }
		public int Year { get; private set; }
		public long Followers { get; private set; }
	}
}
