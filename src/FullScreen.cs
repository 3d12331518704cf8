/*
 * Provides a see-through UserControl. The window gets the transparent extended style, paints
 * neither a background nor any content, and keeps a transparent back color, so whatever lies
 * beneath it stays visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace MPlayer
{
    public class FullScreen:UserControl
    {
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
        }
        //以下实现无闪烁
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x20; // Turn on WS_EX_TRANSPARENT
                return cp;
            }
        }

        /// <summary>
        /// Nothing is drawn here, and the Opaque style stops the background from being erased, so
        /// the control puts no pixels of its own on screen.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            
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
        /// SupportsTransparentBackColor has to be set before BackColor becomes Transparent, because
        /// Windows Forms rejects a transparent back color without that style.
        /// </summary>
        public FullScreen()
        { 
            this.InitializeComponent();

            //设置控件样式 使其双缓冲
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.Opaque, true);
            //以上实现无闪烁

            this.BackColor = System.Drawing.Color.Transparent;
        }

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Name = "FullScreen";
            this.Size = new System.Drawing.Size(232, 201);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
