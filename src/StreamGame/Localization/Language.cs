/*
 * Names two languages, English and Russian.
 */
namespace StreamGame.Localization
{
    public enum Language
    {
        English,
        Russian,
    }
}
