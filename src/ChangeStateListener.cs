/*
 * The callback contract through which COM reports each PortState assignment.
 */
namespace ComPort
{
    public interface ChangeStateListener
    {
        void OnChangeState(PortState state);
    }
}
