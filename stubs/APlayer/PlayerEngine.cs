// Stand-in for the APlayer engine (APlayer.dll, the ActiveX control that decodes and renders media), which
// does not exist off Windows. It does the engine's part that the player relies on, without decoding:
// Open reads the whole media (a file path, or the relay's http URL) with OnBuffer progress and writes it to
// the cache file config 2201 names; it then raises OnOpenSucceeded, and Play starts a clock whose duration
// comes from the bytes read at a nominal 16 bytes per millisecond (128 kbit/s). States follow APlayer's:
// READY 0 -> OPENING 1 -> PLAY 5, PAUSED 3, and CLOSING 6 -> READY 0 at the end of the clock (config 7 "0")
// or on Close (config 7 "1"); a failed read ends with its error code in config 7. Config get/set is a store
// starting from APlayer's documented defaults. Events are raised on the host control's thread.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace APlayer3Lib
{
	internal sealed class PlayerEngine : IPlayer
	{
		internal const int BytesPerMillisecond = 16;

		private readonly Control host;

		private readonly List<_IPlayerEvents> sinks = new List<_IPlayerEvents>();

		private readonly Dictionary<int, string> config = new Dictionary<int, string>();

		private readonly Stopwatch clock = new Stopwatch();

		private readonly System.Threading.Timer ticker;

		private Stream media;

		private bool opened;

		private int state, duration, position, volume = 100, bufferProgress, opening;

		internal PlayerEngine(Control host)
		{
			this.host = host;
			foreach (int id in new[] { 5, 11, 102, 304, 403, 405, 506, 601, 604, 605, 606, 607, 608, 609, 611, 1003 })
			{
				this.config[id] = "0";
			}
			this.config[8] = "1";
			this.config[104] = "100";
			for (int id = 214; id <= 217; id++)
			{
				this.config[id] = "50";
			}
			this.config[1001] = "500";
			this.config[1002] = "1000";
			this.config[1102] = "5";
			this.config[1103] = "500";
			this.ticker = new System.Threading.Timer(this.Tick, null, 50, 50);
		}

		internal void Advise(_IPlayerEvents sink)
		{
			lock (this.sinks)
			{
				this.sinks.Add(sink);
			}
		}

		internal void Unadvise(_IPlayerEvents sink)
		{
			lock (this.sinks)
			{
				this.sinks.Remove(sink);
			}
		}

		internal void Message(int nMessage, int wParam, int lParam)
		{
			this.Raise(s => s.OnMessage(nMessage, wParam, lParam));
		}

		internal void Dispose()
		{
			this.ticker.Dispose();
			this.Close();
		}

		public void Open(string strUrl)
		{
			this.Close();
			int generation;
			lock (this)
			{
				generation = ++this.opening;
				this.bufferProgress = 0;
				this.opened = false;
			}
			this.SetState(1);
			new Thread(() => this.Read(strUrl, generation)) { IsBackground = true }.Start();
		}

		private void Read(string url, int generation)
		{
			long total = 0;
			try
			{
				long length;
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
				{
					HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
					request.KeepAlive = false;
					WebResponse response = request.GetResponse();
					length = response.ContentLength;
					this.media = response.GetResponseStream();
				}
				else
				{
					this.media = File.OpenRead(url);
					length = this.media.Length;
				}
				string cachefile = this.GetConfig(2201);
				using (Stream source = this.media)
				using (Stream cache = string.IsNullOrEmpty(cachefile) ? Stream.Null : File.Create(cachefile))
				{
					byte[] buffer = new byte[65536];
					int read;
					while ((read = source.Read(buffer, 0, buffer.Length)) > 0 && generation == this.opening)
					{
						cache.Write(buffer, 0, read);
						total += read;
						int percent = length > 0 ? (int)(total * 100 / length) : 0;
						if (percent != this.bufferProgress)
						{
							this.bufferProgress = percent;
							this.Raise(s => s.OnBuffer(percent));
						}
					}
				}
			}
			catch (Exception e)
			{
				if (generation == this.opening)
				{
					this.End("0x" + e.HResult.ToString("X8"));
				}
				return;
			}
			lock (this)
			{
				if (generation != this.opening)
				{
					return;
				}
				this.config[5] = total.ToString();
				this.duration = (int)(total / BytesPerMillisecond);
				this.position = 0;
				this.opened = true;
			}
			this.Raise(s => s.OnOpenSucceeded());
		}

		private void Tick(object unused)
		{
			if (this.state == 5 && this.GetPosition() >= this.duration)
			{
				this.End("0");
			}
		}

		// Ends the media: its result in config 7, then CLOSING and READY.
		private void End(string result)
		{
			int oldState;
			lock (this)
			{
				oldState = this.state;
				if (oldState == 0 || oldState == 6)
				{
					return;
				}
				this.state = 6;
				this.config[7] = result;
				this.opening++;
				this.opened = false;
				this.clock.Reset();
			}
			Stream reading = this.media;
			if (reading != null)
			{
				reading.Close();
			}
			this.Raise(s => s.OnStateChanged(oldState, 6));
			this.SetState(0);
		}

		private void SetState(int newState)
		{
			int oldState;
			lock (this)
			{
				oldState = this.state;
				this.state = newState;
			}
			this.Raise(s => s.OnStateChanged(oldState, newState));
		}

		private void Raise(Action<_IPlayerEvents> e)
		{
			MethodInvoker deliver = delegate
			{
				_IPlayerEvents[] targets;
				lock (this.sinks)
				{
					targets = this.sinks.ToArray();
				}
				foreach (_IPlayerEvents sink in targets)
				{
					e(sink);
				}
			};
			try
			{
				if (this.host.InvokeRequired)
				{
					this.host.BeginInvoke(deliver);
				}
				else
				{
					deliver();
				}
			}
			catch (InvalidOperationException)
			{
			}
		}

		public void Close()
		{
			this.End("1");
		}

		public void Play()
		{
			lock (this)
			{
				if (!this.opened || this.state == 5)
				{
					return;
				}
				this.clock.Restart();
			}
			this.SetState(5);
		}

		public void Pause()
		{
			lock (this)
			{
				if (this.state != 5)
				{
					return;
				}
				this.position = this.GetPosition();
				this.clock.Reset();
			}
			this.SetState(3);
		}

		public string GetVersion()
		{
			return "APlayer engine stand-in";
		}

		public void SetCustomLogo(int nLogo)
		{
		}

		public int GetState()
		{
			return this.state;
		}

		public int GetDuration()
		{
			return this.duration;
		}

		public int GetPosition()
		{
			lock (this)
			{
				return (int)Math.Min(this.duration, this.position + this.clock.ElapsedMilliseconds);
			}
		}

		public int SetPosition(int nPosition)
		{
			lock (this)
			{
				this.position = Math.Max(0, Math.Min(this.duration, nPosition));
				if (this.clock.IsRunning)
				{
					this.clock.Restart();
				}
			}
			this.Raise(s => s.OnSeekCompleted(nPosition));
			return 0;
		}

		public int GetVideoWidth()
		{
			return 0;
		}

		public int GetVideoHeight()
		{
			return 0;
		}

		public int GetVolume()
		{
			return this.volume;
		}

		public int SetVolume(int nVolume)
		{
			this.volume = nVolume;
			return 0;
		}

		public int IsSeeking()
		{
			return 0;
		}

		public int GetBufferProgress()
		{
			return this.bufferProgress;
		}

		public string GetConfig(int nConfigId)
		{
			lock (this.config)
			{
				string value;
				return this.config.TryGetValue(nConfigId, out value) ? value : "";
			}
		}

		public int SetConfig(int nConfigId, string strValue)
		{
			lock (this.config)
			{
				this.config[nConfigId] = strValue;
			}
			return 1;
		}
	}
}
