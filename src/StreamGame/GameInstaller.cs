/*
 * Registers game services with the Zenject container. The GameController on this installer's
 * GameObject and its window stack are bound as fixed instances. Every other binding is a getter
 * lambda reading from controller.CurrentGame, so what is injected depends on which game
 * CurrentGame holds when the binding is resolved. Adding a service that belongs to a game means
 * exposing it on that game object and adding one ToGetter line here.
 */
using StreamGame.Base;
using StreamGame.Buffs;
using StreamGame.Gui;
using StreamGame.GameEvents;
using StreamGame.Items;
using StreamGame.Perks;
using StreamGame.Schedule;
using StreamGame.StreamerActions;
using StreamGame.Technologies;
using Zenject;

namespace StreamGame
{
    public class GameInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // GetComponent looks only on the installer's own GameObject, so the controller must
            // sit there.
            var gameController = GetComponent<GameController>();
            Container.Bind<GameController>().ToInstance(gameController);
            Container.Bind<GuiWindowStack>().ToInstance(gameController.Windows);
            // The lambda receives the bound GameController, so it must stay bound above these
            // lines.
            Container.Bind<GameTimer>().ToGetter<GameController>(controller => controller.CurrentGame.GameTimer);
            Container.Bind<StreamerRoom>().ToGetter<GameController>(controller => controller.CurrentGame.StreamerRoom);
            Container.Bind<Streamer>().ToGetter<GameController>(controller => controller.CurrentGame.Streamer);
            Container.Bind<StreamerLevelUpHelper>().ToGetter<GameController>(controller => controller.CurrentGame.Streamer.LevelUpHelper);
            Container.Bind<PerkManager>().ToGetter<GameController>(controller => controller.CurrentGame.Perks);
            Container.Bind<StreamerInventory>().ToGetter<GameController>(controller => controller.CurrentGame.Inventory);
            Container.Bind<GameEventManager>().ToGetter<GameController>(controller => controller.CurrentGame.GameEvents);
            Container.Bind<Channel>().ToGetter<GameController>(controller => controller.CurrentGame.Channel);
            Container.Bind<TechnologyManager>().ToGetter<GameController>(controller => controller.CurrentGame.Technologies);
            Container.Bind<StreamerActionManager>().ToGetter<GameController>(controller => controller.CurrentGame.StreamerActions);
            Container.Bind<StreamerGenres>().ToGetter<GameController>(controller => controller.CurrentGame.Genres);
            Container.Bind<StreamerBuffs>().ToGetter<GameController>(controller => controller.CurrentGame.Buffs);
            Container.Bind<StreamSettings>().ToGetter<GameController>(controller => controller.CurrentGame.StreamSettings);
            Container.Bind<StreamSchedule>().ToGetter<GameController>(controller => controller.CurrentGame.StreamSchedule);
            Container.Bind<StreamerTop>().ToGetter<GameController>(contoller => contoller.CurrentGame.Top);
            Container.Bind<Globals>().ToGetter<GameController>(controller => controller.CurrentGame.Globals);
        }
    }
}
