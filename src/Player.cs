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
                		if (isOpened)
                {
                    			isOpened = false;
                    			FIwdknwRi = true;
                    			if (OFpIi6nKG != null)
                    {
                        				OFpIi6nKG(this, EventArgs.Empty);
                        				
                    }
                    			
                }
                
            }
            		else if (e.nNewState == 6)
            {
                		server.ClientThreadAbort();
                		playModel.Stop();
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
                		playModel = null;
                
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
            		this.axPlayer = new AxAPlayer3Lib.AxPlayer();
            		this.lyt3sF4EM = new System.Windows.Forms.Timer(this.qlKKnA9bZ);
            		((System.ComponentModel.ISupportInitialize)(this.axPlayer)).BeginInit();
            		this.SuspendLayout();
            		// 
            		// player
            		// 
            		this.axPlayer.Dock = DockStyle.Fill;
            		this.axPlayer.Enabled = true;
            		this.axPlayer.Location = new System.Drawing.Point(0, 0);
            		this.axPlayer.Name = "player";
            		this.axPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("player.OcxState")));
            		this.axPlayer.Size = new System.Drawing.Size(518, 318);
            		this.axPlayer.TabIndex = 0;
            		this.axPlayer.TabStop = false;
            		this.axPlayer.OnMessage += new AxAPlayer3Lib._IPlayerEvents_OnMessageEventHandler(this.axPlayer_OnMessage);
            		this.axPlayer.OnStateChanged += new AxAPlayer3Lib._IPlayerEvents_OnStateChangedEventHandler(this.onStateChanged);
            		this.axPlayer.OnOpenSucceeded += new System.EventHandler(this.axPlayer_OnOpenSucceeded);
            		this.axPlayer.OnSeekCompleted += new AxAPlayer3Lib._IPlayerEvents_OnSeekCompletedEventHandler(this.axPlayer_OnSeekCompleted);
            		this.axPlayer.OnBuffer += new AxAPlayer3Lib._IPlayerEvents_OnBufferEventHandler(this.axPlayer_OnBuffer);
            		this.axPlayer.OnVideoSizeChanged += new System.EventHandler(this.onVideoSizeChanged);
            		this.axPlayer.OnDownloadCodec += new AxAPlayer3Lib._IPlayerEvents_OnDownloadCodecEventHandler(this.axPlayer_OnDownloadCodec);
            		this.axPlayer.OnEvent += new AxAPlayer3Lib._IPlayerEvents_OnEventEventHandler(this.axPlayer_OnEvent);
            		// 
            		// timer
            		// 
            		this.lyt3sF4EM.Interval = 600;
            		// 
            		// Player
            		// 
            		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            		this.Controls.Add(this.axPlayer);
            		this.Name = "Player";
            		this.Size = new System.Drawing.Size(518, 318);
            		((System.ComponentModel.ISupportInitialize)(this.axPlayer)).EndInit();
            		this.ResumeLayout(false);
            	}

    }
}
