#define DEBUG

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace SecuredWallet
{
	public class frmHelp : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.WebBrowser webBrowser1;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region --- Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(240, 268);
            // 
            // frmHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.webBrowser1);
            this.Menu = this.mainMenu1;
            this.Name = "frmHelp";
            this.Text = "Secure Wallet";
            this.Load += new System.EventHandler(this.frmHelp_Load);
            this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public frmHelp()
		{
			InitializeComponent();
			this.Text = "Secure Wallet";
		}

		/// <summary>
		/// Loads the help page from the folder holding the executable. Any failure is shown in a
		/// warning box, and the view stays empty.
		/// </summary>
		private void frmHelp_Load(object sender, System.EventArgs e)
		{
			try
			{	
				// The help file lies relative to the deployment path of the executing assembly
				string sFileName = Assembly.GetExecutingAssembly().GetName().CodeBase;
				// The target is treated as a set of characters, so this finds the last slash or
				// backslash. If there is none, no page is loaded and no message is shown.
				int i = LastIndexInString( sFileName, "/\\" );
				if( i > -1 )
				{
					string sNewFileName = ResourceManager.Instance.MyGetString("frmHelp_HelpFileName");
					// i+1 keeps the trailing separator before the file name is appended.
					sFileName = sFileName.Substring( 0, i+1 ) + sNewFileName;
					webBrowser1.Url = new Uri( sFileName );
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show("Class: frmHelp, Function: frmHelp_Load, Error: " 
								+ ex.Message,"Exception",MessageBoxButtons.OK,
								MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
			}
		}

		private int LastIndexInString( string Src, string target ) 
		{ 
			if( Src == null || target == null ) 
				return -1; 
			char[] arrChars = target.ToCharArray(); 
			return Src.LastIndexOfAny( arrChars ); 
		}
	}
}
