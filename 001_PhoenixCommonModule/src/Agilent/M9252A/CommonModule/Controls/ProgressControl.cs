/*
 * A small fixed-size dialog, centered on screen, titled Applying Settings and with no control box,
 * so the user cannot close it from the title bar. It holds a single progress bar that callers move
 * forward through UpdateProgress.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.M9252A.CommonModule.Controls
{
/// <summary>
/// Summary description for ProgressControl.
/// </summary>
	public class ProgressControl : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ProgressBar progressBar1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ProgressControl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            //
            // progressBar1
            //
            this.progressBar1.Location = new System.Drawing.Point(-2, 10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(287, 43);
            this.progressBar1.TabIndex = 0;
            //
            // ProgressControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(285, 53);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ProgressControl";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Applying Settings";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Writes straight to the bar, whose range is left at the WinForms default of 0 to 100, so
		/// values outside Minimum and Maximum throw ArgumentOutOfRangeException.
		/// </summary>
		public void UpdateProgress(int nProgress)
		{
			progressBar1.Value = nProgress;
		}

	}
}
