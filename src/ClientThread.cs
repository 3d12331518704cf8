/*
 * Serves one resource over a minimal HTTP/1.1 connection on a dedicated thread. Initial stores the
 * socket, download model and expected md5, sets timeouts and starts HandleClient, which reads
 * request lines one at a time. A GET line records the requested path, a Range line sets the start
 * and end positions, and an empty line triggers TransferToClient. The transfer runs only when the
 * requested path equals the stored md5; it opens a ranged stream from the download model, sends a
 * 200 or 206 header, then copies 1024-byte chunks to the socket while reporting bytes through
 * OnSpeed about once per second.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net.Sockets;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using DownloadService;
using System.Text.RegularExpressions;

namespace MPlayer
{
    public class ClientThread : IDisposable
    {
        /// <summary>
        /// Inclusive byte positions taken from the Range line; an end of 0 means "to the end of the
        /// resource" and is resolved in TransferToClient.
        /// </summary>
        private long _requestStart;
        private long _requestEnd;
        /// <summary>
        /// Set in Initial and cleared when HandleClient's loop ends, so it is true while this
        /// instance's connection is being handled.
        /// </summary>
        public bool InUse;                    // Is this instance assigned to a client 
        private string _requestString;
        private IDownloadModel _downloadModel;

        public Socket TcpSocket;              // Client connection socket
        private Stream _clientStream;         // Stream to client
        private Thread _workingThread;        // Working thread object
        /// <summary>
        /// _md5 is the identifier supplied at setup and _requestMd5 is the path parsed from the GET
        /// line; TransferToClient sends nothing unless they are equal.
        /// </summary>
        private string _md5;
        private string _requestMd5;

        public void SetIDownloadModel(IDownloadModel DownModel,string md5)
        {
            _downloadModel = DownModel;
            _md5 = md5;
        }

        #region Methods
        /// <summary>
        /// Initial client thread before assign it to a client
        /// </summary>
        /// <param name="client">Client Socket</param>
        public void Initial(Socket client, IDownloadModel DownModel,string md5)
        {
            // Resets range state so values from a previous connection on this instance don't carry
            // into the new one.
            SetIDownloadModel(DownModel,md5);
            _requestString = "";
            _requestStart = 0;
            _requestEnd = 0;
            InUse = true;

            TcpSocket = client;
            // With these 60 000 ms timeouts a blocked Receive or Send throws after 60 seconds; the
            // catches in ReceiveClientRequest and the transfer loop turn that into the end of the
            // connection.
            TcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, 60000);//测试结果:60s
            TcpSocket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 60000);//测试结果:60s

            // Initial returns at once; all reading and sending happens on this thread.
            _workingThread = new Thread(HandleClient);
            _workingThread.Start();
        }

        /// <summary>
        /// Close current client socket
        /// </summary>
        internal static void CloseSocket(object socket)
        {
            ((Socket)socket).Close();
        }
        #endregion

        #region Client handling thread
        /// <summary>
        /// The client thread function, reads the request lines until the client disconnects.
        /// </summary>
        void HandleClient()
        {
            // Each pass handles one request line; TransferToClient closes the socket, so Connected
            // turns false and the loop ends after one transfer.
            while (TcpSocket.Connected)
            {
                bool received = true;
                string request = ReceiveClientRequest(ref received);
                if (!received)
                    break;
                ProcessRequest(request);
            }

            // Cleanup reports a speed of 0 and aborts the model so no download is left running for
            // a closed connection.
            CloseSocket(TcpSocket);
            InUse = false;
            if (_downloadModel != null && _downloadModel.OnSpeed != null)
                _downloadModel.OnSpeed(0);
            if (_downloadModel != null)
                _downloadModel.Abort();
        }

        /// <summary>
        /// Handles one request line; an empty line starts the transfer.
        /// </summary>
        private void ProcessRequest(string request)
        {
            // An empty line ends the HTTP header block, so by now GET and Range have been parsed.
            if (request == "")
            {
                if (_downloadModel == null)
                    return;
                TransferToClient();
                return;
            }

            try
            {
                // Substring throws for lines shorter than 3 characters, or shorter than 5 when the
                // line isn't GET; the catch below then closes the socket, which ends HandleClient.
                if (request.Substring(0, 3) == "GET")
                {
                    // For "GET /abc123 HTTP/1.1" this captures "abc123"; the literal "HTTP/1.1" is
                    // required, otherwise _requestMd5 keeps its earlier value.
                    Match match = Regex.Match(request, "GET /(?<md5>[^ ]*) HTTP/1.1");
                    if (match.Success)
                        _requestMd5 = match.Groups["md5"].Value.Trim();
                }
                else if (request.Substring(0, 5) == "Range")
                {
                    ParseRange(request);
                }
            }
            catch (Exception)
            {
                CloseSocket(TcpSocket);
            }
        }

        /// <summary>
        /// Reads the requested start and end positions.
        /// </summary>
        private void ParseRange(string request)
        {
            _requestString = request;

            if (request.Contains("bytes="))
            {
                // For "Range: bytes=100-199" this yields start 100; a value too large for long
                // makes long.Parse throw, and ProcessRequest's catch closes the socket.
                Match startMatch = Regex.Match(request, "bytes=(?<start>[0-9]+)-");
                if (startMatch.Success)
                {
                    string start = startMatch.Groups["start"].Value;
                    if (!String.IsNullOrEmpty(start))
                        _requestStart = long.Parse(start);
                }
            }

            if (request.Contains("-"))
            {
                // Matches the first dash followed by digits, giving 199 in the example above; for
                // "bytes=100-" nothing matches and _requestEnd stays 0, meaning "to the end".
                Match endMatch = Regex.Match(request, "-(?<end>[0-9]+)");
                if (endMatch.Success)
                {
                    string end = endMatch.Groups["end"].Value;
                    if (!String.IsNullOrEmpty(end))
                        _requestEnd = long.Parse(end);
                }
            }
        }

        /// <summary>
        /// All transferring operations were executed inside.
        /// </summary>
        void TransferToClient()
        {
            int lastReportSecond = 0;    // Second of the last speed report
            byte[] data = null;           // Data buffer to/from server

            int bufLen = 1024;

            // A request for a different path gets no response; the socket is simply closed.
            if (_md5 != _requestMd5)
            {
                try
                {
                    CloseSocket(TcpSocket);
                }
                catch (Exception)
                {
                }
                return;
            }

            #region Read from server and write to client
            data = new byte[bufLen];

            // Example: Length 1000 gives an end of 999, the last byte.
            if (_requestEnd == 0)
                _requestEnd = _downloadModel.Length - 1;

            long bytesReceived = _requestStart;
            long totalTransferSize = 0;

            // Any stream from an earlier transfer is closed and the model aborted before a new
            // stream is requested from the current start to _requestEnd.
            CloseClientStream();
            bool streamOpened = true;
            try
            {
                _downloadModel.Abort();
                _clientStream = (Stream)_downloadModel.GetResponseStream(bytesReceived, _requestEnd);
                SendResponseHeader();
            }
            catch (Exception)
            {
                // If opening the stream or sending the header fails, the copy loop is skipped but
                // the cleanup below still runs.
                streamOpened = false;
            }

            if (streamOpened)
            {
                Stopwatch sw = new Stopwatch();
                sw.Start();
                while (bytesReceived <= _requestEnd && TcpSocket.Connected)
                {
                    try
                    {
                        // Read from server
                        int bytesRead = 0;
                        // Caps each read at the bytes still due; with end 999 and position 500
                        // this reads min(1024, 500) = 500.
                        int readLen = (int)Math.Min(bufLen, _requestEnd - bytesReceived + 1);
                        try
                        {
                            bytesRead = _clientStream.Read(data, 0, readLen);
                        }
                        catch (Exception)
                        {
                            // A failed read reopens the stream from the current position and
                            // retries once; if the retry throws, the outer catch ends the loop.
                            _downloadModel.Abort();
                            _clientStream = (Stream)_downloadModel.GetResponseStream(bytesReceived, _requestEnd);
                            bytesRead = _clientStream.Read(data, 0, readLen);
                        }


                        // A read of 0 means the source stream has ended.
                        if (bytesRead < 1)
                            break;

                        int count = 0;
                        int i = 0;
                        // Partial sends are resumed at the unsent offset, sleeping 0 s, 1 s, 2 s
                        // and so on between tries; after about 250 retries the chunk is given up
                        // and the transfer stops.
                        while (count < bytesRead)
                        {
                            // Write to client
                            count += TcpSocket.Send(data, count, bytesRead - count, SocketFlags.None);
                            if (count >= bytesRead)
                                break;
                            Thread.Sleep(i * 1000);
                            i++;
                            if (i > 250)
                                break;
                        }
                        if (count < bytesRead)
                            break;

                        // Position advances only after the whole chunk was sent, so a reopened
                        // stream resumes exactly after the last delivered byte.
                        bytesReceived += bytesRead;
                        if (_downloadModel.OnSpeed != null)
                        {
                            //回调进度条
                            int elapsedSecond = (int)sw.Elapsed.TotalSeconds;
                            totalTransferSize += bytesRead;
                            // Reports the bytes accumulated since the last report whenever the
                            // whole elapsed seconds advance by at least one; with a gap of more
                            // than one second the value covers that whole gap, not one second.
                            if (elapsedSecond - lastReportSecond >= 1)
                            {
                                lastReportSecond = elapsedSecond;
                                _downloadModel.OnSpeed(totalTransferSize);
                                totalTransferSize = 0;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                }
                sw.Stop();
            }
            #endregion

            try
            {
                CloseClientStream();

                _downloadModel.Abort();
                if (TcpSocket.Connected)
                {
                    // Blocks until the client sends a byte, closes its side, or the 60-second
                    // receive timeout passes, before the socket is closed below.
                    TcpSocket.Receive(data, 1, SocketFlags.None);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                CloseSocket(TcpSocket);
            }
            catch (Exception)
            {
            }
        }

        private string ReceiveClientRequest(ref bool received)
        {
            // Bytes are read one at a time; CR and LF are not stored and bytes beyond 255 are
            // dropped. A line ends only at CR, so the LF after it is read and skipped by the next
            // call. Example: "GET / HTTP/1.1\r\n\r\n" returns the GET line, then "" for the blank
            // line.
            byte[] temp = new byte[1];
            byte[] bytes = new byte[255];
            int count = 0;

            while (true)
            {
                try
                {
                    if(TcpSocket.Receive(temp, 1, SocketFlags.None)>0)
                    {
                        received = true;
                        //判断\r\n
                        if (temp[0] != 10 && temp[0] != 13 && count < 255)
                        {
                            bytes[count] = temp[0];
                            count++;
                        }
                    }
                    else
                    {
                        // Receive returning 0 means the peer closed; received is false and
                        // HandleClient leaves its loop.
                        received = false;
                        break;
                    }
                }
                catch (Exception e)
                {
                    received = false;
                    break;
                }

                if (temp[0] == 13)
                    break;
            }

            // Encoding.Default decodes with the system's default code page.
            return Encoding.Default.GetString(bytes, 0, count);
        }

        private void SendResponseHeader()
        {
            string header = null;
            // Example: start 100, end 199, Length 1000 sends 206 with "bytes 100-199/1000" and
            // Content-Length 100; start 0 sends 200 with Content-Length end + 1.
            if (_requestStart != 0)
                header = BuildResponseHeader(206, "Content-Range: bytes " + _requestStart + "-" + _requestEnd + "/" + _downloadModel.Length + "\r\n", _requestEnd - _requestStart + 1, true);
            else
                header = BuildResponseHeader(200, null, _requestEnd + 1, true);

            TcpSocket.Send(Encoding.Default.GetBytes(header));
        }

        private static string BuildResponseHeader(int statusCode, string extraHeaders, long contentLength, bool keepAlive)
        {
            StringBuilder header = new StringBuilder();
            // The reason phrase comes from HttpWorkerRequest, e.g. 206 gives "Partial Content".
            header.Append(String.Concat("HTTP/1.1 ", statusCode, " ", HttpWorkerRequest.GetStatusDescription(statusCode), "\r\n"));
            header.Append("Accept-Ranges: bytes\r\n");
            header.Append("Date: " + DateTime.Now.ToUniversalTime().ToString("r", DateTimeFormatInfo.InvariantInfo) + "\r\n");
            // A negative length leaves out Content-Length; keepAlive false would add "Connection:
            // close", but this class passes true.
            if (contentLength >= 0)
                header.Append("Content-Length: " + contentLength + "\r\n");
            if (extraHeaders != null)
                header.Append(extraHeaders);
            if (!keepAlive)
                header.Append("Connection: close\r\n");
            header.Append("\r\n");
            return header.ToString();
        }

        #endregion

        #region Dispose support
        /// <summary>
        /// The IDispose interface Dispose method for complete resource freeing.
        /// </summary>
        public void Dispose()
        {
            //Abort any working thread
            Abort();

            //Finalize all temproary resource
            GC.Collect();
            // Blocks until finalizers queued by the collection above have run.
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// This method will be called when the thread is about to dispose
        /// </summary>
        ~ClientThread()
        {
            // The finalizer stops a still-running worker the same way Dispose does.
            Abort();
        }

        /// <summary>
        /// Acts only while the worker is alive; closing the socket first makes any blocked Receive
        /// or Send throw, then the stream and model are shut before the thread itself is aborted.
        /// </summary>
        internal void Abort()
        {
            if (_workingThread != null)
            {
                if (_workingThread.IsAlive)
                {
                    if (TcpSocket != null)
                    {
                        CloseSocket(TcpSocket);
                    }
                    CloseClientStream();
                    if (_downloadModel != null)
                        _downloadModel.Abort();
                    _workingThread.Abort();
                }
            }
        }

        /// <summary>
        /// Errors from Flush, Close or Dispose are ignored, and the field is nulled anyway, so
        /// repeat calls do nothing.
        /// </summary>
        private void CloseClientStream()
        {
            if (_clientStream != null)
            {
                try
                {
                    _clientStream.Flush();
                    _clientStream.Close();
                    _clientStream.Dispose();
                }
                catch (Exception e)
                {
                }
            }
            _clientStream = null;
        }

        #endregion
    }
}
