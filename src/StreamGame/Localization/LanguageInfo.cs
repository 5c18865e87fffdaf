/*
 * Holds a language's enum value, display name, culture name and resources directory, all set once
 * in the constructor.
 */
namespace StreamGame.Localization
{
    public class LanguageInfo
    {
        public LanguageInfo(Language language, string name, string cultureInfoName, string resourcesDirectory)
        {
            Language = language;
            Name = name;
            CultureInfoName = cultureInfoName;
            ResourcesDirectory = resourcesDirectory;
        }

        public Language Language { get; private set; }
        public string Name { get; private set; }
        public string CultureInfoName { get; private set; }
        public string ResourcesDirectory { get; private set; }
    }
}
