using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SecuredWallet
{
	/// <summary>
	/// A borderless text box that fills a panel; the panel draws a border when Border is set and
	/// raises the text box's focus events with itself as sender.
	/// </summary>
	public class PanelTextBox : System.Windows.Forms.UserControl
	{
		#region WinForms Designer Generated Variables
		private System.Windows.Forms.TextBox txtBox;
		#endregion

		#region Program Defined Variables
		private System.ComponentModel.IContainer components = null;
		private bool _Password;
		private bool _Border;


		private int padding = 2;
		#endregion

		///
		/// Constructor
		///
		public PanelTextBox()
		{
			InitializeComponent();
			SizeF mySize;

			var graphics = CreateGraphics();
			
			// The sample string is measured only for the line height of the panel's font. A
			// borderless text box is sized to that height.
			mySize = graphics.MeasureString("This is a sample Text", this.Font);
			graphics.Dispose();

			txtBox.BorderStyle = BorderStyle.None;

			txtBox.Height = (int)mySize.Height;
		}

		///
		/// Clean up any resources being used.
		///
		protected override void Dispose( bool disposing )
		{
			if( disposing && null != components)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.txtBox = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtBox
			// 
			this.txtBox.Location = new System.Drawing.Point(127, 0);
			this.txtBox.Name = "txtBox";
			this.txtBox.Size = new System.Drawing.Size(73, 21);
			this.txtBox.TabIndex = 0;
			this.txtBox.LostFocus += new System.EventHandler(this.txtBox_LostFocus);
			this.txtBox.GotFocus += new System.EventHandler(this.txtBox_GotFocus);
			// 
			// PanelTextBox
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.txtBox);
			this.Name = "PanelTextBox";
			this.Size = new System.Drawing.Size(240, 24);
			this.LostFocus += new System.EventHandler(this.txtBox_LostFocus);
			this.Click += new System.EventHandler(this.PanelTextBox_Click);
			this.GotFocus += new System.EventHandler(this.txtBox_GotFocus);
			this.Resize += new System.EventHandler(this.PanelTextBox_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelTextBox_Paint);
			this.ResumeLayout(false);

		}

		#endregion

		public string Caption
		{
			get	{ return txtBox.Text;}
			set	{ txtBox.Text = value;}
		}

		public string tbSelectedText
		{
			get	{ return txtBox.SelectedText; }
		}

		public TextBox myTextBox
		{
			get { return txtBox; }
		}

		public int tbHeight
		{
			get { return txtBox.Height; }
		}

		public bool Password
		{
			get {  return _Password;}
			set {
					_Password = value;
					if (_Password)
						txtBox.PasswordChar = '*';
					else
						txtBox.PasswordChar = '\0';
				}
		}

		public bool Border
		{
			get { return _Border; }
			set { _Border = value; Invalidate();}
		}
		///
		/// The Panel will resize the textbox to occupy all 
		/// the space inside the panel.
		private void PanelTextBox_Resize(object sender, System.EventArgs e)
		{
			var owner = (Control)sender;

			// Setting Height here raises Resize again, but the second pass finds enough room and
			// stops. With a text box 18 high and padding 2, the panel is held at no less than 22.
			if (owner.Height < txtBox.Height + (2*padding))
			{
				owner.Height = txtBox.Height + (2*padding);
			}
			txtBox.Top = (owner.Height - txtBox.Height) / 2;
			// The text box starts at padding and leaves 2*padding on the right. A panel 240 wide
			// gives a box 234 wide at left 2.
			txtBox.Width = owner.Width - 3*padding;
			txtBox.Left = padding;
		}


		///
		/// Paint the border for the panel
		private void PanelTextBox_Paint(object sender, PaintEventArgs e)
		{
			Control control = (Control)sender;
			// The width-1 and height-1 bounds keep the right and bottom edges inside the panel.
			if (_Border)
				using (Pen pen = new Pen(Color.Black, 2f))
					e.Graphics.DrawRectangle(pen, 0, 0, control.Width-1, control.Height-1);
		}

		#region Method to handle the textbox GotFocus event
		///
		/// The delegate of PanelTextBoxGotFocus
		public delegate void GotFocusEventDelegate(object sender, System.EventArgs e);
		
		///
		/// Raised when the text box gets focus
		public event GotFocusEventDelegate PanelTextBoxGotFocus;
		
		///
		/// Textbox got focus
		private void txtBox_GotFocus(object sender, EventArgs e)
		{
			// Subscribers receive the panel as sender. This handler serves both the panel's and
			// the text box's focus events; only the text box's are raised, since the panel passes
			// its focus on to the text box at once.
			if (sender == txtBox && PanelTextBoxGotFocus != null)
				PanelTextBoxGotFocus(this, e);

			// Focus is passed on so that typing reaches the text box.
			txtBox.Focus();

			Invalidate();
		}
		#endregion
		#region Method to handle the textbox LostFocus event
		///
		/// The delegate of PanelTextBoxLostFocus
		public delegate void LostFocusEventDelegate(object sender, System.EventArgs e);

		///
		/// Raised when the text box loses focus
		public event LostFocusEventDelegate PanelTextBoxLostFocus;


		///
		/// Textbox lost focus
		private void txtBox_LostFocus(object sender, EventArgs e)
		{
			if (sender == txtBox && PanelTextBoxLostFocus != null)
				PanelTextBoxLostFocus(this, e);

			Invalidate();
		}
		#endregion

		private void PanelTextBox_Click(object sender, EventArgs e)
		{
			txtBox.Focus();
		}
	}
}
