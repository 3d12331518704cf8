/*
 * Wraps an ActiveX player in a WinForms user control and relays its state and video-size changes
 * to the control's own events. When play starts after an open, it raises a play-success event
 * once. On closing, it calls server.ClientThreadAbort, stops the play model and raises
 * playbackends only if play had succeeded. It may then clear the buffer folder in the background.
 * InitializeComponent subscribes the player's events, so it must run before any of these handlers
 * can fire.
 */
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
        	private void axPlayer_OnStateChanged(object sender, _IPlayerEvents_OnStateChangedEvent e)
        {
            		if (e.nNewState == (int)PlayState.PS_PLAY)
            {
                		// Clearing isOpened here makes onPlaysuccess fire once per open, not again
                		// each time playback resumes into the play state.
                		if (isOpened)
                {
                    			isOpened = false;
                    			playSucceeded = true;
                    			if (onPlaysuccess != null)
                    {
                        				onPlaysuccess(this, EventArgs.Empty);
                        				
                    }
                    			
                }
                
            }
            		else if (e.nNewState == (int)PlayState.PS_CLOSING)
            {
                		server.ClientThreadAbort();
                		playModel.Stop();
                		// playSucceeded keeps a close after a failed open from raising
                		// playbackends.
                		if (playSucceeded && playbackends != null)
                {
                    			playbackends(this, new EventArgs());
                    			
                }
                		if (IsClearBufferfile && localBufferPath != null && Directory.Exists(localBufferPath))
                {
                    			// The delegate is built on the first cleanup and reused after
                    			// that.
                    			if (clearBufferFolderStart == null)
                    {
                        				clearBufferFolderStart = new ThreadStart(ClearBufferFolder);
                        				
                    }
                    			// BeginInvoke runs ClearBufferFolder on a pool thread, so the disk
                    			// work does not hold up the state callback.
                    			clearBufferFolderStart.BeginInvoke(null, null);
                    			
                }
                		playModel = null;
                
            }
            		if (onStateChanged != null)
            {
                			onStateChanged(this, new StateChangedEvent(e.nOldState, (PlayState)e.nNewState));
                			
            }
            		
        }

        	private void ClearBufferFolder()
        {
            		DirectoryInfo di;
            		Int64 iLength;
            		di = new DirectoryInfo(localBufferPath);
            		iLength = GetFileLength(di);
            		// The folder is emptied only when its total size is above the limit. With a
            		// limit of 100 and files of 60 and 50 bytes, the total is 110 and both are
            		// deleted. At exactly 100, none are.
            		if (iLength > ClearBufferfileLength)
            {
                			var files = di.GetFiles();
                			int i = 0;
                			while (i < files.Length)
                {
                    				FileInfo f = files[i];
                    				// A failed delete is swallowed, so a locked file is skipped
                    				// and the loop goes on to the rest.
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

        	/// <summary>
        	/// Sums the sizes of the files directly in the folder, leaving out subfolders, and
        	/// returns 0 for an empty folder.
        	/// </summary>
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

        	private void axPlayer_OnVideoSizeChanged(object sender, EventArgs e)
        {
            		if (onVideoSizeChanged != null)
            {
                			onVideoSizeChanged(this, e);
                			
            }
            		
        }

        	protected override void Dispose(bool disposing)
        {
            		if (disposing && (components != null))
            {
                			components.Dispose();
                			
            }
            		base.Dispose(disposing);
            		
        }

        	/// <summary>
        	/// Makes the player fill the control, hooks each player event to its handler, and sets
        	/// the timer to 600 ms without starting it.
        	/// </summary>
        	private void InitializeComponent()
        {
            		this.components = new System.ComponentModel.Container();
            		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Player));
            		this.axPlayer = new AxAPlayer3Lib.AxPlayer();
            		this.timer = new System.Windows.Forms.Timer(this.components);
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
            		this.axPlayer.OnStateChanged += new AxAPlayer3Lib._IPlayerEvents_OnStateChangedEventHandler(this.axPlayer_OnStateChanged);
            		this.axPlayer.OnOpenSucceeded += new System.EventHandler(this.axPlayer_OnOpenSucceeded);
            		this.axPlayer.OnSeekCompleted += new AxAPlayer3Lib._IPlayerEvents_OnSeekCompletedEventHandler(this.axPlayer_OnSeekCompleted);
            		this.axPlayer.OnBuffer += new AxAPlayer3Lib._IPlayerEvents_OnBufferEventHandler(this.axPlayer_OnBuffer);
            		this.axPlayer.OnVideoSizeChanged += new System.EventHandler(this.axPlayer_OnVideoSizeChanged);
            		this.axPlayer.OnDownloadCodec += new AxAPlayer3Lib._IPlayerEvents_OnDownloadCodecEventHandler(this.axPlayer_OnDownloadCodec);
            		this.axPlayer.OnEvent += new AxAPlayer3Lib._IPlayerEvents_OnEventEventHandler(this.axPlayer_OnEvent);
            		// 
            		// timer
            		// 
            		this.timer.Interval = 600;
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
