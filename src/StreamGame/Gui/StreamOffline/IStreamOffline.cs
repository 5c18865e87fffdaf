/*
 * Declares an offline period that carries its cause and a per-day callback.
 */
namespace StreamGame.Gui.StreamOffline
{
    public interface IStreamOffline
    {
        Base.StreamOfflineType Type { get; }

        void OnNextDay();
    }
}
