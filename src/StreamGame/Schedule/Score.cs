namespace StreamGame.Schedule
{
	/// <summary>
	/// Represents score for a certain psychotype.
	/// </summary>
	public class Score
	{
		/// <summary>
		/// Text may be null when no score text matched this psychotype.
		/// </summary>
		public Score(int value, StreamScoreText text)
		{
			Value = value;
			Text = text;
		}

		public int Value { get; private set; }
		public StreamScoreText Text { get; private set; }
	}
}
