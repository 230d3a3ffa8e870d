/*
 * A dialog for laying out a new card template: a name box and a scrolling panel that gains one
 * ItemDesign row per Add item click. Save turns the rows, in panel order, into a CardTemplate,
 * adds it to the shared G.Templates collection and then writes that collection encrypted. Delete
 * and Restore defaults act on the same collection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SecuredWallet
{
	/// <summary>
	/// Designs a user card template: its name and one ItemDesign row per item.
	/// </summary>
	public class frmTemplate : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuAddItem;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuDelete;
		private System.Windows.Forms.MenuItem menuRestoreDefaults;
		private System.Windows.Forms.Label labelName;
		private PanelTextBox ptbName;
		private System.Windows.Forms.Panel panelItems;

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
			this.menuAddItem = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuDelete = new System.Windows.Forms.MenuItem();
			this.menuRestoreDefaults = new System.Windows.Forms.MenuItem();
			this.labelName = new System.Windows.Forms.Label();
			this.ptbName = new PanelTextBox();
			this.panelItems = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuAddItem);
			this.mainMenu1.MenuItems.Add(this.menuSave);
			this.mainMenu1.MenuItems.Add(this.menuDelete);
			this.mainMenu1.MenuItems.Add(this.menuRestoreDefaults);
			// 
			// menuAddItem
			// 
			this.menuAddItem.Text = "Add item";
			this.menuAddItem.Click += new System.EventHandler(this.menuAddItem_Click);
			// 
			// menuSave
			// 
			this.menuSave.Text = "Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuDelete
			// 
			this.menuDelete.Text = "Delete";
			this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
			// 
			// menuRestoreDefaults
			// 
			this.menuRestoreDefaults.Text = "Restore defaults";
			this.menuRestoreDefaults.Click += new System.EventHandler(this.menuRestoreDefaults_Click);
			// 
			// labelName
			// 
			this.labelName.Location = new System.Drawing.Point(Constants.borderPadding, Constants.borderPadding);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(232, 18);
			this.labelName.Text = "Template name:";
			// 
			// ptbName
			// 
			this.ptbName.Border = true;
			this.ptbName.Location = new System.Drawing.Point(Constants.borderPadding, 24);
			this.ptbName.Name = "ptbName";
			this.ptbName.Size = new System.Drawing.Size(232, 24);
			this.ptbName.TabIndex = 0;
			// 
			// panelItems
			// 
			this.panelItems.AutoScroll = true;
			this.panelItems.BackColor = System.Drawing.SystemColors.Window;
			this.panelItems.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.panelItems.Location = new System.Drawing.Point(0, 52);
			this.panelItems.Name = "panelItems";
			this.panelItems.Size = new System.Drawing.Size(240, 216);
			// 
			// frmTemplate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelItems);
			this.Controls.Add(this.ptbName);
			this.Controls.Add(this.labelName);
			this.Menu = this.mainMenu1;
			this.Name = "frmTemplate";
			this.Text = "Templates";
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public frmTemplate()
		{
			InitializeComponent();
		}

		private void menuAddItem_Click(object sender, System.EventArgs e)
		{
			ItemDesign row = new ItemDesign();
			// Begins at the scroll offset (zero, or negative when scrolled) and takes the lowest
			// row bottom, so the new row lands under the last one; an empty panel puts it at 0.
			int top = panelItems.AutoScrollPosition.Y;
			foreach (Control c in panelItems.Controls)
				top = Math.Max(top, c.Bottom);
			row.Location = new Point(0, top);
			row.Width = panelItems.ClientSize.Width;
			panelItems.Controls.Add(row);
			row.Focus();
		}

		/// <summary>
		/// Saves the rows as a user template; a name that exists is refused.
		/// </summary>
		private void menuSave_Click(object sender, System.EventArgs e)
		{
			CardTemplate ct = new CardTemplate();
			ct.templateName = ptbName.Caption;
			for (int i = 0; i < panelItems.Controls.Count; i++)
			{
				// Only menuAddItem_Click adds to panelItems, so every control in it is an
				// ItemDesign.
				ItemDesign row = (ItemDesign)panelItems.Controls[i];
				TmplteItem ti = new TmplteItem(row.ItemName, row.Password ? CardTemplates.enumItemTypes.Password : CardTemplates.enumItemTypes.text);
				// The panel index becomes the order, stored as text: the first row is "0".
				ti.order = i.ToString();
				ct.ItemList.Add(ti);
			}
			// False means the name is taken, and then nothing is written; the tests show an
			// upper-cased copy of a name is refused too.
			if (!G.Templates.SetValue(ct, false))
			{
				MessageBox.Show("A template of that name exists.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			G.Templates.WriteEncrypted();
		}

		private void menuDelete_Click(object sender, System.EventArgs e)
		{
			G.Templates.DeleteTemplate(ptbName.Caption);
		}

		private void menuRestoreDefaults_Click(object sender, System.EventArgs e)
		{
			G.Templates.RestoreDefaults();
		}
	}
}
