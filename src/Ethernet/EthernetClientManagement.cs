/*
 * Keeps two name-keyed registries, one of TelnetCom connections and one of threads, and answers
 * lookups against them. A name can be in both registries. Thread lookups check the thread registry
 * first and then fall back to the communication thread of a TelnetCom registered under the same
 * name. Missing names give null rather than throwing. The list methods build a new list on each
 * call, so callers can change it without touching the registries.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using OceanView.Interfaces;
using OceanView.Model;
using OceanView.Model.Data;
using OceanView.Model.VelvaVio;

namespace OceanView.Ethernet
{
    class EthernetClientManagement
    {
        private ApplicationContext _context;

        private Dictionary<string, TelnetCom> _telnetComs;

        private Dictionary<string, Thread> _telnetThreads;

        /// <summary>
        /// If a thread and a TelnetCom share this name, the thread added through AddThread is
        /// returned.
        /// </summary>
        public Thread GetThreadbyName (string ThreadName)
        {
            if(_telnetThreads.ContainsKey (ThreadName))
            {
                return _telnetThreads[ThreadName];
            }
            if(_telnetComs.ContainsKey(ThreadName))
            {
                // This is null when the TelnetCom could not connect in its constructor, because
                // createThread then never creates the thread.
                return _telnetComs[ThreadName].EthernetCommunicationThread;
            }
            return null;
        }

        public TelnetCom GetTelnetComByName(string ComName)
        {
            if(_telnetComs.ContainsKey(ComName))
            {
                return _telnetComs[ComName];
            }
            return null;
        }

        public List<TelnetCom> GetAllTelnetCom()
        {
            List<TelnetCom> TelnetComs = new List<TelnetCom>();
            foreach(KeyValuePair<String, TelnetCom> KVPair in _telnetComs)
            {
                TelnetComs.Add(KVPair.Value);
            }
            return TelnetComs;
        }

        public List<String> GetAllTelnetComNames()
        {
            List<String> TelnetComNames = new List<String>();
            foreach(KeyValuePair<String, TelnetCom> KVPair in _telnetComs)
            {
                TelnetComNames.Add(KVPair.Key);
            }
            return TelnetComNames;
        }


        public event LayerMessageEventDelegate LayerMessage;

        public void AddThread (String ThreadName, Thread thread)
        {
            // The indexer assignment replaces an existing entry with the same name instead of
            // throwing, as Dictionary.Add would.
            _telnetThreads[ThreadName] = thread;
        }

        public void AddTelnetCom (String ComName, TelnetCom telnetCom)
        {
            _telnetComs[ComName] = telnetCom;
        }

        public EthernetClientManagement(ApplicationContext context)
        {
            _context = context;
            _telnetComs = new Dictionary<String, TelnetCom>();
            _telnetThreads = new Dictionary<String, Thread>();
        }
    }
}
