/*
 * Names the three point kinds matching the streamer's SkillPoints, StatPoints and PerkPoints.
 */
namespace StreamGame.Gui.StreamerCreation
{
    public enum PointsType
    {
        Skill,
        Stat,
        Perk,
    }
}
