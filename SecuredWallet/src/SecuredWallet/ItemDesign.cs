/*
 * Lays out an item-name text box above a "hide content" check box, draws a light-blue line along
 * the bottom edge, and exposes the name, the check state and the text box's border. Focus changes
 * on the text box, the check box and the control itself all go to one pair of handlers, which
 * re-raise them as ItemDesignGotFocus or ItemDesignLostFocus with this control as sender and then
 * redraw the text box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SecuredWallet
{
  public class ItemDesign : System.Windows.Forms.UserControl
  {
    /// <summary>
    /// Kept in step with ptbItemName.Border by the Border setter; the constructor turns the text
    /// box border off to match this default.
    /// </summary>
    bool _Border = false;
    public delegate void GotFocusEventDelegate(object sender, System.EventArgs e);
    public delegate void LostFocusEventDelegate(object sender, System.EventArgs e);

    private System.Windows.Forms.CheckBox chkPassword;
    private System.ComponentModel.IContainer components = null;
    private PanelTextBox ptbItemName;
    int padding = 2;

    public ItemDesign()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Calculate the Height of Control
      SizeF size;
      // Measures a sample string in this control's own Font, not the text box's, so the name box
      // is sized to one line of text.
      Graphics g = this.CreateGraphics();
      size = g.MeasureString("This is a sample Text", this.Font);
      g.Dispose();

      // Password Textbox
      ptbItemName.Border = false;
      ptbItemName.Height = (int)size.Height;
      ptbItemName.PanelTextBoxGotFocus += new PanelTextBox.GotFocusEventDelegate(ptbItemName_GotFocus);
      ptbItemName.PanelTextBoxLostFocus += new PanelTextBox.LostFocusEventDelegate(ptbItemName_LostFocus);

      // Localized Strings

      chkPassword.Text = ResourceManager.Instance.MyGetString("ItemDesign_chkPassword");

    }

    public string ItemName
    {
      get
      {
        return ptbItemName.Caption;
      }
      set
      {
        ptbItemName.Caption = value;
      }
    }

    public bool Password
    {
      get
      {
        return this.chkPassword.Checked;
      }
      set
      {
        this.chkPassword.Checked = value;
      }
    }

    public int tbHeight
    {
      get
      {
        return this.ptbItemName.Height;
      }
    }

    public bool Border
    {
      get
      {
        return _Border;	
      }
      set
      {
        _Border = value;
        ptbItemName.Border = _Border;
      }
    }

    private void ItemDesign_Resize(object sender, System.EventArgs e)
    {
      this.SuspendLayout();
      Control thisControl = (Control)sender;

      // With a text box 14 high, a check box 21 high and padding 2: minHeight = 14 + 4 + 21 + 4 =
      // 43 and totalHeight = 35.
      int minHeight = ptbItemName.Height + 2 * padding +   (chkPassword.Height + 2*padding) ;
      int totalHeight=ptbItemName.Height + (chkPassword.Height );

      if (thisControl.Height < minHeight)
      {
        // Changing Height can raise Resize again; the nested call then passes this check.
        thisControl.Height = minHeight;
      }

      // Using the same numbers, (35 - 14) / 3 = 7, so the check box Top is 7 + 14 + 2 = 23.
      ptbItemName.Top = (totalHeight - ptbItemName.Height) / 3;
      chkPassword.Top = ptbItemName.Top + ptbItemName.Height + padding;

      // Leaves one padding on the left and two on the right.
      ptbItemName.Width = thisControl.Width - 3 * padding;
      ptbItemName.Left = padding;
      chkPassword.Left = padding;
      this.ResumeLayout();
    }

    private void ItemDesign_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      Control thisControl = (Control)sender;
      e.Graphics.DrawLine(Pens.LightBlue, 0,
                              thisControl.Height - 1,
                              thisControl.Width - 1,
                              thisControl.Height - 1);
    }

    public event GotFocusEventDelegate ItemDesignGotFocus;
    void ptbItemName_GotFocus(object sender, System.EventArgs e)
    {
      // The event's sender is this control, not the inner box.
      if (ItemDesignGotFocus != null)
        ItemDesignGotFocus(this,e);
      ptbItemName.Invalidate();
    }

    public event LostFocusEventDelegate ItemDesignLostFocus;
    void ptbItemName_LostFocus(object sender, System.EventArgs e)
    {
      if (ItemDesignLostFocus != null)
        ItemDesignLostFocus(this, e);
      ptbItemName.Invalidate();
    }

    private void ItemDesign_Click(object sender, System.EventArgs e)
    {
      // A click anywhere on the item moves focus to the name box.
      this.ptbItemName.Focus();
    }

    private void ptbItemName_Click(object sender, System.EventArgs e)
    {
      this.ptbItemName.Focus();
    }

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && components != null)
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
      this.chkPassword = new System.Windows.Forms.CheckBox();
      this.ptbItemName = new PanelTextBox();
      this.SuspendLayout();
      // 
      // chkPassword
      // 
      this.chkPassword.Location = new System.Drawing.Point(7, 30);
      this.chkPassword.Name = "chkPassword";
      this.chkPassword.Size = new System.Drawing.Size(135, 21);
      this.chkPassword.TabIndex = 1;
      this.chkPassword.Text = "Hide Content";
      this.chkPassword.LostFocus += new System.EventHandler(this.ptbItemName_LostFocus);
      this.chkPassword.GotFocus += new System.EventHandler(this.ptbItemName_GotFocus);

      // 
      // ptbItemName
      // 
      this.ptbItemName.BackColor = System.Drawing.SystemColors.Window;
      this.ptbItemName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
      this.ptbItemName.Location = new System.Drawing.Point(7, 4);
      this.ptbItemName.Name = "ptbItemName";
      this.ptbItemName.Size = new System.Drawing.Size(150, 20);
      this.ptbItemName.TabIndex = 2;
      this.ptbItemName.Click += new System.EventHandler(this.ptbItemName_Click);
      this.ptbItemName.GotFocus += new System.EventHandler(this.ptbItemName_GotFocus);
      this.ptbItemName.LostFocus += new System.EventHandler(this.ptbItemName_LostFocus);
      // 
      // ItemDesign
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.SystemColors.Window;
      this.Controls.Add(this.ptbItemName);
      this.Controls.Add(this.chkPassword);
      this.Name = "ItemDesign";
      this.Size = new System.Drawing.Size(172, 52);
      this.LostFocus += new System.EventHandler(this.ptbItemName_LostFocus);
      this.Click += new System.EventHandler(this.ItemDesign_Click);
      this.GotFocus += new System.EventHandler(this.ptbItemName_GotFocus);
      this.Resize += new System.EventHandler(this.ItemDesign_Resize);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.ItemDesign_Paint);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
