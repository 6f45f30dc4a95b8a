/*
 * Interface for a splash screen that accepts text messages and a signal that loading is complete.
 */
namespace MELREVIO.Client.Main.ExView
{
    public interface ISplashScreen
    {
        void AddMessage(string message);
        void LoadComplete();
    }
}
