/*
 * Names two canvas scaling contexts: the main menu and the in-game GUI.
 */
namespace StreamGame.Gui
{
    public enum GuiWindowCanvasScaleMode
    {
        MainMenu,
        GameGui
    }
}
