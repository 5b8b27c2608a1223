using System;
using System.Diagnostics;

namespace OceanView.DebugHelpers
{
    internal class EmailCreator
    {
        public static void PushEmail(string recipient, string subject, string message)
        {
            // Placeholders are out of argument order: {1} is the recipient before '?', and {0} and
            // {2} are the subject and body fields, escaped so that '&', '#' or line breaks stay in
            // their field.
            string mailtoUri = string.Format("mailto:{1}?subject={0}&body={2}", Uri.EscapeDataString(subject), recipient, Uri.EscapeDataString(message));
            // Starting a mailto URI hands it to the default mail handler.
            Process.Start(mailtoUri);
        }
    }
}
