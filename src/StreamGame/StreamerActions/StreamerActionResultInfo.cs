/*
 * Pairs the result a completed action's script returned with the instance that ran, as built for
 * each day by StreamerActionManager.GetResults.
 */
namespace StreamGame.StreamerActions {
	public class StreamerActionResultInfo {
		public StreamerActionResultInfo( StreamerActionResult result, IStreamerActionInstance streamerAction ) {
			Result = result;
			StreamerAction = streamerAction;
		}

		public StreamerActionResult Result { get; private set; }
		public IStreamerActionInstance StreamerAction { get; private set; }
	}
}
