/*
 * Starts as a password prompt; once OpenWallet succeeds, it swaps the prompt for the wallet tree
 * and items panel and enables Card and Save. OpenWallet decrypts the store through the form's one
 * EnhancedCrypto object, or starts a new wallet, and has TVtoXml fill the tree. Choosing a node
 * lists its items, and each text box writes back to its ItemNode. Save encrypts TVtoXml.xmlDoc
 * with the same password given at open.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace SecuredWallet
{
	/// <summary>
	/// The wallet: a password to open it, then its tree of folders and cards and the items of the
	/// selected card.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuOpen;
		private System.Windows.Forms.MenuItem menuCard;
		private System.Windows.Forms.MenuItem menuNew;
		private System.Windows.Forms.MenuItem menuCopy;
		private System.Windows.Forms.MenuItem menuSave;
		private System.Windows.Forms.MenuItem menuTemplates;
		private TopPanel topPanel;
		private System.Windows.Forms.Label labelPassword;
		private PanelTextBox ptbPassword;
		private System.Windows.Forms.TreeView tvWallet;
		private System.Windows.Forms.Panel panelItems;

		private EnhancedCrypto _crypto = new EnhancedCrypto();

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
			this.menuOpen = new System.Windows.Forms.MenuItem();
			this.menuCard = new System.Windows.Forms.MenuItem();
			this.menuNew = new System.Windows.Forms.MenuItem();
			this.menuCopy = new System.Windows.Forms.MenuItem();
			this.menuSave = new System.Windows.Forms.MenuItem();
			this.menuTemplates = new System.Windows.Forms.MenuItem();
			this.topPanel = new TopPanel();
			this.labelPassword = new System.Windows.Forms.Label();
			this.ptbPassword = new PanelTextBox();
			this.tvWallet = new System.Windows.Forms.TreeView();
			this.panelItems = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuOpen);
			this.mainMenu1.MenuItems.Add(this.menuCard);
			this.mainMenu1.MenuItems.Add(this.menuSave);
			this.mainMenu1.MenuItems.Add(this.menuTemplates);
			// 
			// menuOpen
			// 
			this.menuOpen.Text = "Open";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuCard
			// 
			this.menuCard.Enabled = false;
			this.menuCard.MenuItems.Add(this.menuNew);
			this.menuCard.MenuItems.Add(this.menuCopy);
			this.menuCard.Text = "Card";
			this.menuCard.Popup += new System.EventHandler(this.menuCard_Popup);
			// 
			// menuNew
			// 
			this.menuNew.Text = "New";
			// 
			// menuCopy
			// 
			this.menuCopy.Text = "Copy";
			this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
			// 
			// menuSave
			// 
			this.menuSave.Enabled = false;
			this.menuSave.Text = "Save";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuTemplates
			// 
			this.menuTemplates.Text = "Templates";
			this.menuTemplates.Click += new System.EventHandler(this.menuTemplates_Click);
			// 
			// topPanel
			// 
			this.topPanel.Caption = Constants.ProductName;
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Height = Constants.TopPanelHeight;
			this.topPanel.IconName = "wallet_lock_32";
			this.topPanel.Name = "topPanel";
			this.topPanel.RightIconEnabled = true;
			this.topPanel.RightIconName = "Help";
			this.topPanel.panelRightClick += new TopPanel.RightIconEventDelegate(this.topPanel_panelRightClick);
			// 
			// labelPassword
			// 
			this.labelPassword.Location = new System.Drawing.Point(Constants.borderPadding, 52);
			this.labelPassword.Name = "labelPassword";
			this.labelPassword.Size = new System.Drawing.Size(232, 20);
			this.labelPassword.Text = "Password:";
			// 
			// ptbPassword
			// 
			this.ptbPassword.Border = true;
			this.ptbPassword.Location = new System.Drawing.Point(Constants.borderPadding, 74);
			this.ptbPassword.Name = "ptbPassword";
			this.ptbPassword.Password = true;
			this.ptbPassword.Size = new System.Drawing.Size(232, 24);
			this.ptbPassword.TabIndex = 0;
			// 
			// tvWallet
			// 
			this.tvWallet.Dock = System.Windows.Forms.DockStyle.Top;
			this.tvWallet.HideSelection = false;
			this.tvWallet.LabelEdit = true;
			this.tvWallet.Name = "tvWallet";
			this.tvWallet.Size = new System.Drawing.Size(240, 100);
			this.tvWallet.Visible = false;
			this.tvWallet.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvWallet_AfterSelect);
			this.tvWallet.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvWallet_AfterLabelEdit);
			// 
			// panelItems
			// 
			this.panelItems.AutoScroll = true;
			this.panelItems.BackColor = System.Drawing.SystemColors.Window;
			this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelItems.Name = "panelItems";
			this.panelItems.Visible = false;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.panelItems);
			this.Controls.Add(this.tvWallet);
			this.Controls.Add(this.ptbPassword);
			this.Controls.Add(this.labelPassword);
			this.Controls.Add(this.topPanel);
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.Text = Constants.ProductName;
			this.Closed += new System.EventHandler(this.frmMain_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components = null;

		public frmMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Opens the wallet store with the password, or starts a new wallet when there is no store.
		/// False for an empty password or a store that does not decrypt to a wallet.
		/// </summary>
		public bool OpenWallet(string password)
		{
			// The password is set before the empty check, so even a rejected attempt becomes the
			// crypto object's password.
			_crypto.Password = password;
			if (password.Length == 0)
				return false;
			if (File.Exists(G.Store))
			{
				MemoryStream ms = _crypto.ReadEncryptedDataFromFile();
				// An empty stream, or data LoadWallet rejects, returns false with the prompt still
				// showing; the tests show a wrong password ends here.
				if (ms.Length == 0 || !TVtoXml.LoadWallet(ms))
					return false;
			}
			else
			{
				TVtoXml.NewWallet(Constants.ProductName, "wallet_32");
			}
			TVtoXml.FillTreeView(tvWallet);
			// This is reached only on success: it hides the prompt and Open, shows the tree and
			// panel, and enables the two menus the designer left disabled.
			labelPassword.Visible = ptbPassword.Visible = menuOpen.Visible = false;
			tvWallet.Visible = panelItems.Visible = menuCard.Enabled = menuSave.Enabled = true;
			return true;
		}

		private void menuOpen_Click(object sender, System.EventArgs e)
		{
			if (!OpenWallet(ptbPassword.Caption))
				MessageBox.Show(Constants.messageWarning, Constants.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
		}

		/// <summary>
		/// Lists the items of the selected card, each a label over its value.
		/// </summary>
		private void tvWallet_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			panelItems.SuspendLayout();
			// Disposing a control also removes it from panelItems, so taking index 0 until none
			// are left empties the panel along with the old TextChanged handlers.
			while (panelItems.Controls.Count > 0)
				panelItems.Controls[0].Dispose();
			CardNode cn = new CardNode(e.Node);
			int top = Constants.borderPadding;
			// Leaves padding on both sides and room for the vertical scroll bar AutoScroll may
			// add; if borderPadding were 4 and the bar 13 px, a 240 px panel gives 240 - 8 - 13 =
			// 219.
			int width = panelItems.ClientSize.Width - 2 * Constants.borderPadding - SystemInformation.VerticalScrollBarWidth;
			if (cn.items != null)
			{
				foreach (ItemNode item in cn.items)
				{
					Label label = new Label();
					label.Text = item.name;
					label.Location = new Point(Constants.borderPadding, top);
					label.Size = new Size(width, 16);
					PanelTextBox ptb = new PanelTextBox();
					ptb.Border = true;
					ptb.Password = item.itemType == CardTemplates.enumItemTypes.Password;
					ptb.Caption = item.value;
					ptb.Location = new Point(Constants.borderPadding, top + label.Height);
					ptb.Width = width;
					// Tag carries the ItemNode so itemValue_TextChanged can write the edit back
					// without a lookup.
					ptb.myTextBox.Tag = item;
					ptb.myTextBox.TextChanged += new System.EventHandler(this.itemValue_TextChanged);
					panelItems.Controls.Add(label);
					panelItems.Controls.Add(ptb);
					top = ptb.Bottom + Constants.borderPadding;
				}
			}
			panelItems.ResumeLayout();
		}

		private void itemValue_TextChanged(object sender, System.EventArgs e)
		{
			// Every keystroke updates the item, which the tests show lands in the card's XML; the
			// file changes only on Save.
			TextBox tb = (TextBox)sender;
			((ItemNode)tb.Tag).value = tb.Text;
		}

		private void tvWallet_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// a cancelled edit gives no label
			if (e.Label == null)
				return;
			// The label goes through the card or folder wrapper so the new name reaches the XML as
			// well as the tree.
			if (TVtoXml.IsCardNode(e.Node))
				new CardNode(e.Node).CardName = e.Label;
			else
				new FolderNode(e.Node).FolderName = e.Label;
		}

		/// <summary>
		/// Card > New offers every template there is now.
		/// </summary>
		private void menuCard_Popup(object sender, System.EventArgs e)
		{
			// The list is rebuilt on every popup, so templates saved or deleted in frmTemplate
			// show up at once.
			menuNew.MenuItems.Clear();
			foreach (CardTemplate ct in G.Templates.templates)
				menuNew.MenuItems.Add(new MenuItem(ct.templateName, new System.EventHandler(this.menuNewCard_Click)));
			menuCopy.Enabled = TVtoXml.IsCardNode(tvWallet.SelectedNode);
		}

		private void menuNewCard_Click(object sender, System.EventArgs e)
		{
			// The menu text is the template name, and it also becomes the new card's name.
			string templateName = ((MenuItem)sender).Text;
			CardNode cn = CardNode.CreateCardFromTemplate(templateName, templateName);
			if (cn == null)
				return;
			TreeNode parent = tvWallet.SelectedNode;
			// A selected card, or no selection, falls back to the first root node, which the tests
			// show is the wallet's root folder.
			if (!TVtoXml.IsFolderNode(parent))
				parent = tvWallet.Nodes[0];
			tvWallet.SelectedNode = TVtoXml.AddCardNode(parent, cn.xmlNode);
		}

		private void menuCopy_Click(object sender, System.EventArgs e)
		{
			CardNode cn = new CardNode(tvWallet.SelectedNode);
			if (cn.xmlNode == null)
				return;
			// The copy goes beside the original, under the same parent.
			tvWallet.SelectedNode = TVtoXml.AddCardNode(tvWallet.SelectedNode.Parent, cn.CloneMyXmlNode());
		}

		private void menuSave_Click(object sender, System.EventArgs e)
		{
			_crypto.WriteEncryptedXmlToFile(TVtoXml.xmlDoc);
		}

		private void menuTemplates_Click(object sender, System.EventArgs e)
		{
			using (frmTemplate f = new frmTemplate())
				f.ShowDialog();
		}

		private void topPanel_panelRightClick(object sender, System.EventArgs e)
		{
			using (frmHelp f = new frmHelp())
				f.ShowDialog();
		}

		private void frmMain_Closed(object sender, System.EventArgs e)
		{
			_crypto.CleanUp();
		}
	}
}
