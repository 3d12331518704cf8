using System;
using System.IO;
using System.Net;

namespace DownloadService
{
    /// <summary>
    /// 普通下载模型: media at an http:// URL or in a local file
    /// </summary>
    public class HttpBaseModel : IDownloadModel
    {
        private WebResponse _response;

        public HttpBaseModel(string Url)
        {
            this.Url = Url;
            this.Dmode = Downloadmode.HttpMode;
        }

        public Downloadmode Dmode { get; protected set; }

        public Uri MUri
        {
            get { return new Uri(this.Url); }
        }

        public string Url { get; private set; }

        public long Length { get; private set; }

        public Action<long> OnSpeed { get; set; }

        public int SelectClearList { get; set; }

        public bool Issubtitle { get; set; }

        /// <summary>
        /// Learns the media's length from its source
        /// </summary>
        public virtual bool Initialization()
        {
            if (this.MUri.IsFile)
            {
                this.Length = new FileInfo(this.MUri.LocalPath).Length;
            }
            else
            {
                WebRequest request = WebRequest.Create(this.MUri);
                request.Method = "HEAD";
                using (WebResponse response = request.GetResponse())
                {
                    this.Length = response.ContentLength;
                }
            }
            return this.Length > 0;
        }

        /// <summary>
        /// Opens the media at byte start; an http:// source ends at byte end
        /// </summary>
        public virtual object GetResponseStream(long start, long end)
        {
            WebRequest request = WebRequest.Create(this.MUri);
            if (request is HttpWebRequest)
                ((HttpWebRequest)request).AddRange(start, end);
            this._response = request.GetResponse();
            Stream stream = this._response.GetResponseStream();
            if (this.MUri.IsFile)
                stream.Seek(start, SeekOrigin.Begin);
            return stream;
        }

        public virtual void Abort()
        {
            WebResponse response = this._response;
            this._response = null;
            if (response != null)
            {
                response.Close();
            }
        }

        public virtual void Stop()
        {
            this.Abort();
        }
    }
}
