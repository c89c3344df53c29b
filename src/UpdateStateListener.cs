/*
 * The callback contract through which COM passes each status message.
 */
namespace ComPort
{
    public interface UpdateStateListener
    {
        void OnUpdateStateListener(string message);
    }
}
