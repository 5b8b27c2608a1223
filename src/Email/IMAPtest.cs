/*
 * Runs one interactive IMAP session from the constructor. It connects over TLS to port 993, logs
 * in, lists folders, selects the inbox, asks the console user for a message number, fetches that
 * message's header and text, and then logs out. Each exchange goes through receiveResponse, which
 * first reads what the server sent after the previous command and then sends the next command with
 * a "#n " tag. Everything is static, so the socket, the log writer and the tag counter are shared
 * by all calls, and the finally block closes them.
 */
using System;
using System.Net.Mail;
using System.Windows;
using System.Text;
using System.IO;
using System.Net.Mime;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using System.Diagnostics.Tracing;

using System.Windows.Controls;

using System.Collections.Concurrent;
using System.Linq;
using System.Net.NetworkInformation;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls.Primitives;
using System.Runtime.Remoting.Contexts;
using System.Linq.Expressions;
using System.Net.Sockets;
using System.Net.Security;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.Remoting;

using OceanView;


namespace Email
{
    class IMAPtest
    {
        private static StreamWriter sw = null;
        private static TcpClient tcpc = null;
        private static SslStream ssl = null;
        private static int bytes = -1;
        private static string username;
        private static string password;
        private static string path;
        private static byte[] buffer;
        private static byte[] commandBytes;
        private static StringBuilder sb = new StringBuilder();
        private static bool commandsend = false;
        /// <summary>
        /// Advances whenever a server line starts with the current tag, so the next command gets a
        /// new tag: "#1 ", then "#2 ", and so on.
        /// </summary>
        private static int CommandCounter = 1;
        /// <summary>
        /// Holds the tag of the last command sent. No read compares against it before the first
        /// command, because commandsend is still false then.
        /// </summary>
        private static string currentRownumber = "BlehBlehBleh";

        public IMAPtest()
        {
            try
            {
                path = Environment.CurrentDirectory + @"\emailresponse.txt";
                // The log file is deleted first so each run starts with an empty response log.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                // If this check fails, nothing is connected or sent, and the constructor only
                // waits for a key press.
                if (OceanView.Model.Helpers.FileAccessSecurityCheck.DirectoryAccessPermitted(path))
                {
                    sw = new StreamWriter(File.Create(path));

                    tcpc = new TcpClient("imap-mail.outlook.com", 993);
                    ssl = new SslStream(tcpc.GetStream());
                    ssl.AuthenticateAsClient("imap-mail.outlook.com");

                    username = "jane.doe@mail.example";
                    password = "<password>";

                    receiveResponse(@"LOGIN " + username + " " + password + "\r\n");
                    Console.Clear();
                    receiveResponse(@"LIST """" ""*""" + "\r\n");
                    // An empty command only reads pending server output without sending anything,
                    // so the number of these calls sets how many reads happen between commands.
                    receiveResponse(@"");
                    receiveResponse(@"SELECT INBOX" + "\r\n");
                    receiveResponse(@"");
                    receiveResponse(@"LIST """" ""*""" + "\r\n");
                    receiveResponse(@"");
                    receiveResponse(@"STATUS INBOX (MESSAGES)" + "\r\n");
                    Console.Write("enter the email number to fetch : ");
                    // Input that is not a number makes int.Parse throw, and the catch below prints
                    // the error and skips the fetches and the logout.
                    int emailnumber = int.Parse(Console.ReadLine());
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"FETCH " + emailnumber + " body[header]" + "\r\n");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"FETCH " + emailnumber + " body[text]" + "\r\n");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"");
                    receiveResponse(@"LOGOUT" + "\r\n");
                    receiveResponse(@"");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("error: " + ex.Message);
            }
            finally
            {
                // Each resource is closed only if it was created, in the order writer, TLS stream,
                // TCP client, so a failure partway through still releases what exists.
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
                if (ssl != null)
                {
                    ssl.Close();
                    ssl.Dispose();
                }
                if (tcpc != null)
                {
                    tcpc.Close();
                }
            }
            Console.Write("any key...");
            Console.ReadKey();
        }

        private static string HidePassword(string text)
        {
            // Masks every occurrence of the password so that it never reaches the console or the
            // log in clear text.
            return string.IsNullOrEmpty(password) ? text : text.Replace(password, "********");
        }

        private static void receiveResponse(string command)
        {
            try
            {
                if (commandsend)
                {
                    do
                    {
                        buffer = new byte[2048];
                        // Reads at most 2048 bytes. The loop repeats only when a read fills the
                        // buffer exactly, so a 3000-byte reply arriving at once is read as 2048
                        // bytes and then 952 bytes before the loop stops.
                        bytes = ssl.Read(buffer, 0, 2048);
                        sb.Append(Encoding.ASCII.GetString(buffer, 0, bytes));

                        foreach (var line in sb.ToString().Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            // A line that starts with the current tag is the server's completion
                            // of that command, which is what moves the counter forward.
                            if (line.StartsWith(currentRownumber))
                            {
                                CommandCounter++;
                            }
                        }
                        Console.WriteLine(sb.ToString());
                        sw.WriteLine(sb.ToString());
                        // The builder is reset so that each chunk is printed and logged only once.
                        sb = new StringBuilder();
                    } while (bytes == 2048);

                }
                if (command != "")
                {
                    commandsend = true;
                    // The tag is built before the command is logged or sent and is put in front of
                    // it, so the log shows exactly what goes on the wire, apart from the masked
                    // password.
                    currentRownumber = "#" + CommandCounter.ToString() + " ";
                    Console.Write("Command: ");
                    Console.WriteLine(HidePassword(command));
                    Console.Write("currentRownumber :");
                    Console.WriteLine(currentRownumber);
                    command = currentRownumber + command;
                    sw.WriteLine(HidePassword(command));
                    if (tcpc.Connected)
                    {
                        commandBytes = Encoding.ASCII.GetBytes(command);
                        ssl.Write(commandBytes, 0, commandBytes.Length);
                    }
                    else
                    {
                        throw new ApplicationException("TCP CONNECTION DISCONNECTED");
                    }
                }
                ssl.Flush();
            }
            catch (Exception ex)
            {
                // Only the message is carried on, so the original exception type is lost. The
                // constructor's catch prints that message.
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
