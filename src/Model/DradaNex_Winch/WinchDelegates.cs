/*
 * Event signatures for winch events and for winch configuration changes.
 */
namespace OceanView.Model.DradaNex_Winch
{
    public delegate void WinchEventHandler(object sender, WinchEventArgs e);

    public delegate void WinchConfigChangedEventHandler(WinchConfigChanged e);
}
