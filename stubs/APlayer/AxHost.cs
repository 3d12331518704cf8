// Stand-in for the ActiveX host System.Windows.Forms.AxHost, whose COM support Mono does not implement
// ("COM/ActiveX support is not implemented"). Off Windows AxPlayer derives from this class instead: it
// creates the APlayer engine stand-in (PlayerEngine), lets AxPlayer attach to it and connect its event sink
// as written, and passes the mouse and keyboard messages of its window on to the engine.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using APlayer3Lib;

namespace AxAPlayer3Lib
{
	public abstract class AxHost : Control, ISupportInitialize
	{
		private PlayerEngine ocx;

		protected AxHost(string clsid)
		{
		}

		[Browsable(false)]
		public System.Windows.Forms.AxHost.State OcxState { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
			this.ocx = new PlayerEngine(this);
			this.AttachInterfaces();
			this.CreateSink();
		}

		public object GetOcx()
		{
			return this.ocx;
		}

		protected virtual void AttachInterfaces()
		{
		}

		protected virtual void CreateSink()
		{
		}

		protected virtual void DetachSink()
		{
		}

		protected override void WndProc(ref Message m)
		{
			if (this.ocx != null && m.Msg >= 0x100 && m.Msg <= 0x20A)
			{
				this.ocx.Message(m.Msg, (int)m.WParam.ToInt64(), (int)m.LParam.ToInt64());
			}
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.ocx != null)
			{
				this.DetachSink();
				this.ocx.Dispose();
				this.ocx = null;
			}
			base.Dispose(disposing);
		}

		public class ConnectionPointCookie
		{
			private readonly PlayerEngine source;

			private readonly _IPlayerEvents sink;

			public ConnectionPointCookie(object source, object sink, Type eventInterface)
			{
				this.source = (PlayerEngine)source;
				this.sink = (_IPlayerEvents)sink;
				this.source.Advise(this.sink);
			}

			public void Disconnect()
			{
				this.source.Unadvise(this.sink);
			}
		}

		public class InvalidActiveXStateException : Exception
		{
			public InvalidActiveXStateException(string name, ActiveXInvokeKind kind)
				: base(name + ": the ActiveX control is not created")
			{
			}
		}

		public enum ActiveXInvokeKind
		{
			MethodInvoke,
			PropertyGet,
			PropertySet
		}

		[AttributeUsage(AttributeTargets.Class)]
		public sealed class ClsidAttribute : Attribute
		{
			public ClsidAttribute(string clsid)
			{
			}
		}
	}
}
