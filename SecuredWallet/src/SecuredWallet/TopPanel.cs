/*
 * Draws a header strip with an icon at the left, a caption and an optional clickable icon at the
 * right. The constructors size the strip from the icon panel and padding, then place the child
 * controls. The name setters store the name and repaint, and the paint handlers later draw the
 * icon for that name, centered in its 32x32 panel. RightIconEnabled controls whether the right
 * icon is drawn, whether its clicks are passed on and how wide the caption is.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SecuredWallet
{
	public class TopPanel : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Panel panelIcon;
		private System.Windows.Forms.Label labelCaption;
		private System.Windows.Forms.Panel panelRight;

		private const int Padding = 4;
		private string _Caption;
		private string _IconName;
		private string _RightIconName;
		private bool _RightIconEnabled;

		public delegate void RightIconEventDelegate(object sender, EventArgs e);
		/// <summary>
		/// Backing delegate for panelRightClick; it stays null until a handler subscribes.
		/// </summary>
		private RightIconEventDelegate _panelRightClick;
		public event RightIconEventDelegate panelRightClick
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscriptions
			// to _panelRightClick are applied one at a time.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add  
			{
				_panelRightClick += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove 
			{ 
				_panelRightClick -= value;
			}
		}
		public TopPanel() 
		{
			this.InitializeComponent();

			// Give the panel the standard height
			this.Height = TopPanel.Padding * 2 + this.panelIcon.Height;
			this.PositioningControls();
		}

		public TopPanel( string caption, string iconName ) 
		{
			this.InitializeComponent();

			// Give the panel the standard height
			this.Height = TopPanel.Padding * 2 + this.panelIcon.Height;
			this.PositioningControls();
			this.Caption = caption;
			this.IconName = iconName;
		}

		private void PositioningControls()
		{
			int	x   = 0;
			int y	= 0;

			// Arrange the panel with the Icon
			this.panelIcon.Height = 32;
			this.panelIcon.Width = 32;

			// Centers vertically: (40 - 32) / 2 = 4.
			y = (this.Height - this.panelIcon.Height) / 2;
			x = x + TopPanel.Padding;
			this.panelIcon.Location = new Point( x,  y );
			// Sending the panel to the back keeps the caption label in front wherever the two
			// overlap.
			this.panelIcon.SendToBack();
			
			// Arrange the panel with the right icon
			this.panelRight.Height = 32;
			this.panelRight.Width = 32;
			y = (this.Height - this.panelRight.Height) / 2;
			// At a client width of 240, the right icon sits at 240 - 32 - 4 = 204.
			x = this.ClientSize.Width - this.panelRight.Width - TopPanel.Padding;
			this.panelRight.Location = new Point( x , y );
			this.panelRight.SendToBack();
			
			// and we got the caption
			Graphics g = this.CreateGraphics();
			// Line height comes from a fixed sample string in the control's Font, so it does not
			// depend on the current caption.
			int captionHeight = (int) g.MeasureString( "This is a sample Text", this.Font ).Height;
			g.Dispose();
			// The caption starts at 4 + 32 + 4 = 40, just past the left icon.
			x = this.panelIcon.Location.X + this.panelIcon.Size.Width + TopPanel.Padding;
			y = (this.Height - captionHeight) / 2;
			// The caption runs to the right edge here, and TopPanel_Resize narrows it when the
			// right icon is enabled.
			int captionWidth = this.ClientSize.Width - x;
			this.labelCaption.Location = new Point( x, y );
			this.labelCaption.Size = new Size( captionWidth, captionHeight );
		}

		public string Caption
		{
			get { return this._Caption; }
			set 
			{
				this._Caption = value; 
				this.labelCaption.Text = this._Caption;
			}
		}

		public string IconName
		{
			get { return this._IconName; }
			set 
			{ 
				this._IconName = value; 
				// The name is stored first so panelIcon_Paint reads the new value when it
				// repaints.
				this.panelIcon.Invalidate();
			}
		}

		public string RightIconName
		{
			get { return this._RightIconName; }
			set 
			{ 
				this._RightIconName = value; 
				this.panelRight.Invalidate();
			}
		}

		public bool RightIconEnabled
		{
			get { return this._RightIconEnabled; }
			set 
			{ 
				this._RightIconEnabled = value; 
				// the caption makes room for the icon, or takes it back
				this.TopPanel_Resize(this, EventArgs.Empty);
				this.panelRight.Invalidate();
			}
		}

		private void panelIcon_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if( this._IconName != null ) 
			{
				if( this._IconName.Length != 0 ) 
				{
					// Nothing is drawn when the name is null or empty or when the lookup returns
					// null.
					Icon icon = G.icons.GetIconByName( this._IconName );
					if( icon != null ) 
					{
						// A 16x16 icon in the 32-pixel panel lands at (32 - 16) / 2 = 8.
						int x = (panelIcon.Width - icon.Width) / 2;
						int y = (panelIcon.Height - icon.Height) / 2;
						e.Graphics.DrawIcon( icon, x, y );
					}
				}
			}
		}

		private void panelRightIcon_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// When disabled, the icon is not drawn even if a name is set.
			if( this._RightIconName != null && this._RightIconEnabled ) 
			{
				if( this._RightIconName.Length != 0 ) 
				{
					Icon icon = G.icons.GetIconByName( this._RightIconName );
					if( icon != null ) 
					{
						int x = (panelRight.Width - icon.Width) / 2;
						int y = (panelRight.Height - icon.Height) / 2;
						e.Graphics.DrawIcon( icon, x, y );
					}
				}
			}
		}

		private void TopPanel_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Height-1 is the last visible row, so the line sits along the bottom edge.
			e.Graphics.DrawLine( Pens.DarkBlue, 0, this.Height-1,  this.Width-1, this.Height-1 );
		}

		private void TopPanel_Resize(object sender, System.EventArgs e)
		{
			// the right icon keeps to the right edge
			this.panelRight.Left = this.ClientSize.Width - this.panelRight.Width - TopPanel.Padding;
			if( this._RightIconEnabled )
				this.labelCaption.Width = this.ClientSize.Width - this.labelCaption.Location.X - (TopPanel.Padding + this.panelRight.Width);
			else 
				this.labelCaption.Width = this.ClientSize.Width - this.labelCaption.Location.X;
		}

		private void panelRight_Click(object sender, System.EventArgs e)
		{
			// Clicks on a disabled icon are dropped and never reach subscribers.
			if( !this._RightIconEnabled )
				return;

			// The delegate is null while there are no subscribers.
			if( this._panelRightClick != null )
				_panelRightClick( this, e );
		}

		#region --- Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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

		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelIcon = new System.Windows.Forms.Panel();
			this.labelCaption = new System.Windows.Forms.Label();
			this.panelRight = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// panelIcon
			// 
			this.panelIcon.BackColor = System.Drawing.SystemColors.Control;
			this.panelIcon.Location = new System.Drawing.Point(2, 2);
			this.panelIcon.Name = "panelIcon";
			this.panelIcon.Size = new System.Drawing.Size(32, 32);
			this.panelIcon.Paint += new System.Windows.Forms.PaintEventHandler(this.panelIcon_Paint);
			// 
			// labelCaption
			// 
			this.labelCaption.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
			this.labelCaption.Location = new System.Drawing.Point(40, 11);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(163, 23);
			this.labelCaption.Text = "Secure Wallet";
			// 
			// panelRight
			// 
			this.panelRight.BackColor = System.Drawing.SystemColors.Control;
			this.panelRight.Location = new System.Drawing.Point(205, 3);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(32, 32);
			this.panelRight.Click += new System.EventHandler(this.panelRight_Click);
			this.panelRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panelRightIcon_Paint);
			// 
			// TopPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.labelCaption);
			this.Controls.Add(this.panelIcon);
			this.Name = "TopPanel";
			this.Size = new System.Drawing.Size(240, 36);
			this.Resize += new System.EventHandler(this.TopPanel_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TopPanel_Paint);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
