// Stand-in: SerialPortFixer is a workaround for a Windows serial-port driver problem, applied to a
// port before it is opened. Mono has no counterpart of that driver, so Execute does nothing here.

namespace OceanView.SerialPortExtensions
{
    public static class SerialPortFixer
    {
        public static void Execute(string portName)
        {
        }
    }
}
