/*
 * Sends one ping to every host number from the start to the stop value, appended to a three-octet
 * address prefix, all at once rather than one after another. Each successful reply is counted,
 * stored and reported through NewIPfoundEventHandler under a shared lock. When every ping has
 * finished, the optional ManualResetEvent is set and SearchCompleteHandler fires with true.
 * RunPingSweep_Async returns void, so callers learn that the sweep has ended only from that event
 * or from the reset event.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Net;
using System.Net.NetworkInformation;

namespace OceanView.Dialog
{
    class UpdateArpTable
    {
        private string BaseIP = "192.168.178.";
        private int _StartIP = 1;
        private int _StopIP = 255;
        private int timeout = 100;

        private string ip;
        
        private int nFound;
        public UpdateArpTable(IPAddress baseIPAddress) : this(baseIPAddress.GetAddressBytes()) {
        }
        public UpdateArpTable(byte[] BaseAddrArray)
        {
            // Only the first three bytes are used, and the trailing dot lets the sweep append the
            // host number, so host 5 becomes the prefix plus "5".
            BaseIP = string.Format("{0}.{1}.{2}.", BaseAddrArray[0], BaseAddrArray[1], BaseAddrArray[2]);
        }
        public UpdateArpTable(ManualResetEvent mre = null) {
            _mre = mre;
        }
        /// <summary>
        /// Both bounds are inclusive, so the defaults start 255 pings.
        /// </summary>
        public UpdateArpTable (int StartIP = 1, int StopIP = 255, ManualResetEvent mre = null) {
            _mre = mre;
            _StartIP = StartIP;
            _StopIP = StopIP;
        }
        private List<string> IPlist = new List<string>();
        private ManualResetEvent _mre;
        private TimeSpan ts;

        public async void RunPingSweep_Async() {
             nFound = 0;

             var tasklist = new List<System.Threading.Tasks.Task>();

             for (int i = _StartIP; i <= _StopIP; i++)
             {
                 ip = BaseIP + i.ToString();
                 Ping ping = new Ping();
                 System.Threading.Tasks.Task pingTask = PingAndUpdateAsync(ping, ip);
                 tasklist.Add(pingTask);
             }
             // The continuation runs only after all ping tasks have completed, so the reset event
             // and the completion event come after every found address.
             await System.Threading.Tasks.Task.WhenAll(tasklist).ContinueWith(t =>
                 {
                     if (_mre != null)
                     {
                         _mre.Set();
                     }
                     OnSearchComplete(true);
                 });
        }
        private static Object lockObj = new Object();

        private async System.Threading.Tasks.Task PingAndUpdateAsync(Ping ping, string ip)
        {
             // The timeout is in milliseconds, and each Ping is disposed once its reply arrives.
             PingReply reply = await ping.SendPingAsync(ip, timeout);
             ping.Dispose();
             if (reply.Status == IPStatus.Success)
             {
                 // Replies finish concurrently, so the count, the list and the event call are
                 // serialized here, and handlers run while the lock is held.
                 lock (lockObj)
                 {
                     nFound++;
                     IPlist.Add (ip);
                     OnNewIPfound(ip);
                 }
             }
        }

        public event EventHandler<string> NewIPfoundEventHandler;
        protected virtual void OnNewIPfound (string IPaddr) {
            if (NewIPfoundEventHandler != null)
            {
                NewIPfoundEventHandler(this, IPaddr);
            }
        }
        public event EventHandler<bool> SearchCompleteHandler;
        protected virtual void OnSearchComplete (bool state) {
            if (SearchCompleteHandler != null)
            {
                SearchCompleteHandler(this, state);
            }
        }
    }
}
