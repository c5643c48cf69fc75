/*
 * Provides a static SetDirty call that takes an Fsm; its body does nothing.
 */
namespace HutongGames.PlayMaker
{
    public class UpdateHelper
    {
        public static void SetDirty(Fsm fsm)
        {
        }
    }
}
