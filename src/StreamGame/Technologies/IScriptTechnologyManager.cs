/*
 * Script view of technologies: level lookup by id and total technology points spent.
 */
namespace StreamGame.Technologies
{
    public interface IScriptTechnologyManager
    {
        int GetLevel(string id);
        int TechnologyPointsSpent { get; }
    }
}
