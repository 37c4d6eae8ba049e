using System;

namespace xrServerManager
{
    /// <summary>
    /// One server of the main form, seen through its stable key (UID, the value that ServerKeys holds
    /// for its row). Status and StatusQueue are that server's entries in ServerStatuses and
    /// ServerStatusQueues, found again through the key wherever the row has moved to.
    /// </summary>
    public class CServer
    {
        private readonly Main main;
        public readonly int UID;
        /// <summary>
        /// Set by Unlink: the run loop ends without killing the process.
        /// </summary>
        public bool Unlinked;

        public CServer(Main owner, int uid)
        {
            main = owner;
            UID = uid;
        }

        public bool Status
        {
            get { return main.ServerStatuses[main.CTableID(UID)]; }
        }

        public bool StatusQueue
        {
            get { return main.ServerStatusQueues[main.CTableID(UID)]; }
        }

        /// <summary>
        /// The manager stops watching this server and leaves its process running.
        /// </summary>
        public void Unlink()
        {
            Unlinked = true;
            main.ServerStatusQueues[main.CTableID(UID)] = false;
        }
    }
}
