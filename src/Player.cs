using System;

using System.IO;


using System.Threading;


using AxAPlayer3Lib;

using System.Windows.Forms;


using System.ComponentModel;

using DownloadService;

using System.Management;


namespace MPlayer
{
    	public partial class Player : UserControl , IPlayerEvents
    {
        	private void onStateChanged(object o, _IPlayerEvents_OnStateChangedEvent e)
        {
            		if (e.nNewState == 5)
            {
                		if (Uq0gikRwl)
                {
                    			Uq0gikRwl = false;
                    			FIwdknwRi = true;
                    			if (OFpIi6nKG != null)
                    {
                        				OFpIi6nKG(this, EventArgs.Empty);
                        				
                    }
                    			
                }
                
            }
            		else if (e.nNewState == 6)
            {
                		QapHNX0LR.ClientThreadAbort();
                		oqsxobKsf.Kill();
                		if (FIwdknwRi && jOfWEadQb != null)
                {
                    			jOfWEadQb(this, new EventArgs());
                    			
                }
                		if (IsClearBufferfile && QiUsNRFDK != null && Directory.Exists(QiUsNRFDK))
                {
                    			if (aOcLWKJFe == null)
                    {
                        				aOcLWKJFe = new ThreadStart(ClearBufferFolder);
                        				
                    }
                    			aOcLWKJFe.BeginInvoke(null, null);
                    			
                }
                		oqsxobKsf = null;
                
            }
            		if (GQBEFDa5o != null)
            {
                			GQBEFDa5o(this, new StateChangedEvent(e.nOldState, (PlayState)e.nNewState));
                			
            }
            		
        }

        	private void ClearBufferFolder()
        {
            		DirectoryInfo di;
            		Int64 iLength;
            		di = new DirectoryInfo(QiUsNRFDK);
            		iLength = GetFileLength(di);
            		if (iLength > ClearBufferfileLength)
            {
                			var files = di.GetFiles();
                			int i = 0;
                			while (i < files.Length)
                {
                    				FileInfo f = files[i];
                    				try
                    {
                        					File.Delete(f.FullName);
                        					
                    }
                    				catch (Exception)
                    {
                        					
                    }
                    				i++;
                    				
                }
                
            }
            		
        }

        	private static Int64 GetFileLength(object di)
        {
            		Int64 iLength = 0;
            		var files = ((DirectoryInfo)di).GetFiles();
            		int i = 0;
            		while (i < files.Length)
            {
                			FileInfo f = files[i];
                			iLength += f.Length;
                			i++;
                			
            }
            		return iLength;
            		
        }

        	private void onVideoSizeChanged(object sender, EventArgs e)
        {
            		if (h4xqQTK9X != null)
            {
                			h4xqQTK9X(this, e);
                			
            }
            		
        }

        	protected override void Dispose(bool disposing)
        {
            		if (disposing && (qlKKnA9bZ != null))
            {
                			qlKKnA9bZ.Dispose();
                			
            }
            		base.Dispose(disposing);
            		
        }

        	private void InitializeComponent()
        {
            		this.qlKKnA9bZ = new System.ComponentModel.Container();
            		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            		this.iZX5EldXm = new AxAPlayer3Lib.AxPlayer();
            		this.lyt3sF4EM = new System.Windows.Forms.Timer(this.qlKKnA9bZ);
            		((System.ComponentModel.ISupportInitialize)(this.iZX5EldXm)).BeginInit();
            		this.SuspendLayout();
            		// 
            		// player
            		// 
            		this.iZX5EldXm.Dock = DockStyle.Fill;
            		this.iZX5EldXm.Enabled = true;
            		this.iZX5EldXm.Location = new System.Drawing.Point(0, 0);
            		this.iZX5EldXm.Name = "player";
            		this.iZX5EldXm.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("player.OcxState")));
            		this.iZX5EldXm.Size = new System.Drawing.Size(518, 318);
            		this.iZX5EldXm.TabIndex = 0;
            		this.iZX5EldXm.TabStop = false;
            		this.iZX5EldXm.OnMessage += new AxAPlayer3Lib._IPlayerEvents_OnMessageEventHandler(this.jLLnU8Kie);
            		this.iZX5EldXm.OnStateChanged += new AxAPlayer3Lib._IPlayerEvents_OnStateChangedEventHandler(this.onStateChanged);
            		this.iZX5EldXm.OnOpenSucceeded += new System.EventHandler(this.hs9GboHPj);
            		this.iZX5EldXm.OnSeekCompleted += new AxAPlayer3Lib._IPlayerEvents_OnSeekCompletedEventHandler(this.gkx1cLABe);
            		this.iZX5EldXm.OnBuffer += new AxAPlayer3Lib._IPlayerEvents_OnBufferEventHandler(this.S2qlM5AeX);
            		this.iZX5EldXm.OnVideoSizeChanged += new System.EventHandler(this.onVideoSizeChanged);
            		this.iZX5EldXm.OnDownloadCodec += new AxAPlayer3Lib._IPlayerEvents_OnDownloadCodecEventHandler(this.asWwjZa87);
            		this.iZX5EldXm.OnEvent += new AxAPlayer3Lib._IPlayerEvents_OnEventEventHandler(this.nQef0HQIM);
            		// 
            		// timer
            		// 
            		this.lyt3sF4EM.Interval = 600;
            		// 
            		// Player
            		// 
            		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            		this.Controls.Add(this.iZX5EldXm);
            		this.Name = "Player";
            		this.Size = new System.Drawing.Size(518, 318);
            		((System.ComponentModel.ISupportInitialize)(this.iZX5EldXm)).EndInit();
            		this.ResumeLayout(false);
            	}

    }
}
