/*
 * Script-facing perk lookup: add a perk by id or test whether it is held, each returning a bool.
 */
namespace StreamGame.Perks
{
    public interface IScriptPerkManager
    {
        bool Add(string id);
        bool Has(string id);
    }
}
