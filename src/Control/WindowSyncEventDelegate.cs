/*
 * Handler signature for events that pass a sender and WindowSyncEventArgs.
 */
namespace OceanView.Control
{
    public delegate void WindowSyncEventDelegate(object sender, WindowSyncEventArgs e);
}
