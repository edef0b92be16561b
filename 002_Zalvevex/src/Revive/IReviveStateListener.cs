/*
 * Revive state values and a listener interface that receives the new state.
 */
namespace Zalvevex.Revive
{
    public enum ReviveState
    {
        None, ModalDisplayed, Confirmed, WaitingForInput, Consumed, Rejected, CountdownPaused
    }

    public interface IReviveStateListener
    {
        void OnReviveStateChanged(ReviveState reviveState);
    }
}
