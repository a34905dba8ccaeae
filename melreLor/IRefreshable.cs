/*
 * Contract for page content that can reload itself; the update window calls Refresh when F5 is
 * pressed.
 */
namespace melreLor
{
    internal interface IRefreshable
    {
        void Refresh();
    }
}
