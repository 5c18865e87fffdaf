/*
 * A numeric value split into base, modifier, total and unmodified parts; only Base can be set.
 */
namespace StreamGame.Modifiers
{
    public interface IScriptValue<T> where T : struct
    {
        T Base { get; set; }
        T Modifier { get; }
        T Total { get; }
        T Unmodified { get; }
    }
}
