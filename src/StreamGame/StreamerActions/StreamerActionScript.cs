/*
 * Base class for per-action scripts. CheckConditions decides availability, OnStarted runs at start
 * and OnComplete returns the result; each receives the instance's level.
 */
namespace StreamGame.StreamerActions {
	public abstract class StreamerActionScript : Script {
		protected StreamerActionScript() {
		}

		public abstract bool CheckConditions( int level );

		public virtual void OnStarted( int level ) {
		}

		public abstract StreamerActionResult OnComplete( int level );
	}
}
