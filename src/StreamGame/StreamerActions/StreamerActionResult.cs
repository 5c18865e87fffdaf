/*
 * Outcome of a streamer action: success or failure.
 */
namespace StreamGame.StreamerActions
{
    public enum StreamerActionResult
    {
        Success,
        Failure
    }
}
