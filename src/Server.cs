/*
 * Listens for TCP connections on the given port across all local addresses and hands each
 * connected socket to a new ClientThread, together with the download model and md5 string set
 * through SetIDownloadModel. Each client gets whatever those fields hold when it is accepted, so
 * SetIDownloadModel should come before Start. Start opens the listener and starts a background
 * accept loop. Stop ends that loop, disposes every client registered so far, and aborts the loop
 * thread. Dispose calls Stop, then forces a garbage collection.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace MPlayer
{
    public class Server : IDisposable
    {
        /// <summary>
        /// Becomes true only once the listener has started; Stop skips all cleanup while it is
        /// false.
        /// </summary>
        public bool bOK;
        private bool bAbort;
        private int Port;
        private System.Threading.Thread tListenThread;
        private System.Net.Sockets.TcpListener tcpListener;
        private DownloadService.IDownloadModel _DownModel;
        private string _md5;
        /// <summary>
        /// Multicast delegate collecting each accepted client's Dispose, always read and written
        /// under lock(this).
        /// </summary>
        private System.Threading.ThreadStart ClientThreadSt;
        public Server(int Port)
        {
            this.Port = Port;
            this.bAbort = false;
            this.bOK = false;
        }
        public void SetIDownloadModel(DownloadService.IDownloadModel DownModel, string md5)
        {
            this._DownModel = DownModel;
            this._md5 = md5;
        }
        public static string StreamMd5(string name)
        {
            // Uses the platform default encoding; the result is 32 uppercase hex characters, since
            // the dashes BitConverter puts between the 16 hash bytes are removed.
            byte[] inByteName = System.Text.Encoding.Default.GetBytes(name);
            System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] hashBytes = md5.ComputeHash(inByteName);
            return System.BitConverter.ToString(hashBytes).Replace("-", "");
        }
        private void ListenThreadProc()
        {
            MPlayer.ClientThread _ClientThread;
            while (this.bAbort == false)
            {
                try
                {
                    // Blocks until a client connects; Stop unblocks it by stopping the listener,
                    // and the resulting exception is swallowed so the loop rechecks bAbort and
                    // exits.
                    System.Net.Sockets.Socket s = this.tcpListener.AcceptSocket();
                    if ((s.Connected == true))
                    {
                        _ClientThread = new MPlayer.ClientThread();
                        lock (this)
                            this.ClientThreadSt = (System.Threading.ThreadStart)System.Delegate.Combine(this.ClientThreadSt, new System.Threading.ThreadStart(_ClientThread.Dispose));
                        _ClientThread.Initial(s, this._DownModel, this._md5);
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
        public void Start()
        {
            try
            {
                tcpListener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Any, Port);
                this.tcpListener.Start();
                this.bOK = true;
            }
            catch
            {
                // On failure bOK stays false and no listen thread is started.
                return;
            }
            this.tListenThread = new System.Threading.Thread(new System.Threading.ThreadStart(ListenThreadProc));
            this.tListenThread.Start();
        }
        public void Stop()
        {
            this.bAbort = true;
            if ((this.bOK == true))
            {
                this.tcpListener.Stop();
                this.ClientThreadAbort();
                this.tListenThread.Abort();
            }
        }
        public void ClientThreadAbort()
        {
            lock (this)
            {
                if ((this.ClientThreadSt != null))
                {
                    this.ClientThreadSt();
                    // Cleared so a later call does not dispose the same clients again.
                    this.ClientThreadSt = null;
                }
            }
        }
        public void Dispose()
        {
            this.Stop();
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }
}
