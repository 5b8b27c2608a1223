using System.Text;

namespace OceanView.Model.Helpers
{
    /// <summary>
    /// Converts the ASCII telegram text to and from the bytes on the line.
    /// </summary>
    public static class StringUtils
    {
        public static byte[] StringToByteArray(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        public static string ByteArrayToString(byte[] data)
        {
            return Encoding.ASCII.GetString(data);
        }
    }
}
