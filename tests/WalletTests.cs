/*
 * xUnit tests that drive the wallet through shared state: the G.Templates collection, the template
 * file beside G.Store, the document held by TVtoXml and EnhancedCrypto's file routines. Since that
 * state outlives a test, Dispose deletes G.Store, G.StoreIv and the template file and restores the
 * default templates after each one. They cover default and user templates, cards built from
 * templates, the root folder, icons, the encrypted store under right and wrong passwords, and
 * opening a saved wallet in frmMain.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SecuredWallet;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wallet's jobs through its own joins. Each test leaves no store or template file behind.
    /// </summary>
    public class WalletTests : IDisposable
    {
        /// <summary>
        /// Kept in G.Store's folder; tests read its raw bytes, corrupt it and lock it.
        /// </summary>
        static readonly string TemplateFile = Path.Combine(Path.GetDirectoryName(G.Store), "SecuredWallet.Templates");

        public void Dispose()
        {
            // File.Delete does not throw for a missing file, so this works whatever a test left
            // behind.
            foreach (string f in new[] { G.Store, G.StoreIv, TemplateFile })
                File.Delete(f);
            // Undoes additions to and removals from the shared collection.
            G.Templates.RestoreDefaults();
        }

        static CardTemplate UserTemplate(string name)
        {
            CardTemplate ct = new CardTemplate();
            ct.templateName = name;
            // This item name holds XML special characters, to check they survive the encrypted
            // round trip.
            ct.ItemList.Add(new TmplteItem("x<y & \"z\"", CardTemplates.enumItemTypes.text));
            ct.ItemList.Add(new TmplteItem("Code", CardTemplates.enumItemTypes.Password));
            return ct;
        }

        [Fact]
        public void DefaultTemplatesAreEnglishWithTheirItems()
        {
            CardTemplate bank = G.Templates.GetTemplate("Bank Account");
            // Bank Account has 16 items; item 0 is Bank, and item 1, Account Number, is masked.
            Assert.Equal(16, bank.ItemList.Count);
            TmplteItem acctNo = (TmplteItem)bank.ItemList[1];
            Assert.Equal("Account Number", acctNo.name);
            Assert.Equal(CardTemplates.enumItemTypes.Password, acctNo.itemType);
            Assert.Equal("Bank", ((TmplteItem)bank.ItemList[0]).name);
            // read with GetString, which gives null for a missing key
            Assert.Equal("Job Title", ((TmplteItem)G.Templates.GetTemplate("Contact (Job)").ItemList[0]).name);
            Assert.Equal("Social Security Number", ((TmplteItem)G.Templates.GetTemplate("Social Security Card").ItemList[1]).name);
            Assert.Equal("Ticket 3", ((TmplteItem)G.Templates.GetTemplate("Driver's License").ItemList[15]).name);
        }

        [Fact]
        public void UserTemplateIsSavedEncryptedReadBackRefusedTwiceAndDeleted()
        {
            // The template name has angle brackets, an ampersand and quotes too.
            string name = "Club <A> & \"B\"";
            Assert.True(G.Templates.SetValue(UserTemplate(name), false));
            G.Templates.WriteEncrypted();
            // The file is read as both UTF-16 and UTF-8, so the name is found in neither plain
            // form of it.
            Assert.DoesNotContain("Club", Encoding.Unicode.GetString(File.ReadAllBytes(TemplateFile)));
            Assert.DoesNotContain("Club", Encoding.UTF8.GetString(File.ReadAllBytes(TemplateFile)));

            // A new CardTemplates reads the file back, which proves the write; a user template
            // read this way is not a default.
            CardTemplate read = new CardTemplates().GetTemplate(name);
            Assert.False(read.bDefTemplate);
            Assert.Equal("x<y & \"z\"", ((TmplteItem)read.ItemList[0]).name);
            Assert.Equal(CardTemplates.enumItemTypes.Password, ((TmplteItem)read.ItemList[1]).itemType);

            // An upper-cased copy of the name counts as taken.
            Assert.False(G.Templates.SetValue(UserTemplate(name.ToUpper()), false));
            Assert.True(G.Templates.DeleteTemplate(name));
            // Deletion reaches the file: a fresh reader no longer finds the template.
            Assert.Null(new CardTemplates().GetTemplate(name));

            G.Templates.SetValue(UserTemplate(name), false);
            G.Templates.WriteEncrypted();
            // RestoreDefaults drops the saved user template both in memory and in the file.
            G.Templates.RestoreDefaults();
            Assert.Null(G.Templates.GetTemplate(name));
            Assert.Null(new CardTemplates().GetTemplate(name));
        }

        [Fact]
        public void UnreadableTemplateFileIsDeletedAndDefaultsStayButALockedOneIsKept()
        {
            int defaults = G.Templates.templates.Count;
            // Five bytes that do not load as templates: reading them deletes the file and keeps
            // just the defaults.
            File.WriteAllBytes(TemplateFile, new byte[] { 1, 2, 3, 4, 5 });
            CardTemplates templates = new CardTemplates();
            Assert.False(File.Exists(TemplateFile));
            Assert.Equal(defaults, templates.templates.Count);

            G.Templates.SetValue(UserTemplate("Gym"), false);
            G.Templates.WriteEncrypted();
            // Opened with FileShare.None, the file cannot be read, so a reader falls back to the
            // defaults; the next line shows the file was kept.
            using (new FileStream(TemplateFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Assert.Equal(defaults, new CardTemplates().templates.Count);
            Assert.NotNull(new CardTemplates().GetTemplate("Gym"));
        }

        [Fact]
        public void CultureChangeRebuildsTheTemplates()
        {
            int defaults = G.Templates.templates.Count;
            // Removing the first default makes a rebuild visible.
            G.Templates.templates.RemoveAt(0);
            // Setting a culture and then null rebuilds the list: its count is back, and the first
            // is the English Bank Account again.
            ResourceManager.Instance.Culture = new CultureInfo("fr-FR");
            ResourceManager.Instance.Culture = null;
            Assert.Equal(defaults, G.Templates.templates.Count);
            Assert.Equal("Bank Account", ((CardTemplate)G.Templates.templates[0]).templateName);
        }

        [Fact]
        public void CardFromTemplateHasItemsAndWritesChangesToXml()
        {
            CardNode card = CardNode.CreateCardFromTemplate("Bank Account", "My bank");
            XmlNode xn = card.xmlNode;
            Assert.Equal("Card", xn.Name);
            Assert.Equal(16, xn.ChildNodes.Count);
            // The masked item carries ItemType Password in the XML.
            Assert.Equal("Password", xn.ChildNodes[1].Attributes["ItemType"].Value);
            Assert.Equal(16, card.items.Count);

            // These setters write straight into the card's XML attributes, as the asserts below
            // check.
            card.CardName = "Savings";
            card.iconName = "bank_32";
            card.currentNode = "2";
            Assert.Equal("Savings", xn.Attributes["Name"].Value);
            Assert.Equal("bank_32", xn.Attributes["Icon"].Value);
            Assert.Equal("2", xn.Attributes["CurrentNode"].Value);

            ((ItemNode)card.items[0]).value = "First Bank";
            // The value set through ItemNode is already in the XML, so the clone carries it along
            // with the name and items.
            XmlNode copy = new CardNode(xn).CloneMyXmlNode();
            Assert.Equal("Savings", copy.Attributes["Name"].Value);
            Assert.Equal(16, copy.ChildNodes.Count);
            Assert.Equal("First Bank", new ItemNode(copy.ChildNodes[0]).value);
            Assert.Equal(CardTemplates.enumItemTypes.Password, new ItemNode(copy.ChildNodes[1]).itemType);
        }

        [Fact]
        public void WalletRootIsARootLevelFolder()
        {
            TVtoXml.NewWallet("Wallet", "wallet_32");
            TreeView tv = new TreeView();
            TVtoXml.FillTreeView(tv);
            // Adds a plain card under the root folder.
            TreeNode card = TVtoXml.AddCardNode(tv.Nodes[0], TVtoXml.NewCard("Card", "Add"));
            FolderNode root = new FolderNode(tv.Nodes[0]);
            Assert.True(root.bRootLevel);
            // A FolderNode built on a card node has no treeNode.
            Assert.Null(new FolderNode(card).treeNode);
            root.FolderName = "Mine";
            Assert.Equal("Mine", TVtoXml.xmlDoc.DocumentElement.Attributes["Name"].Value);
            // The card's XML went directly under the document element, the root folder's XML.
            Assert.Same(TVtoXml.xmlDoc.DocumentElement, ((XmlNode)card.Tag).ParentNode);
        }

        [Fact]
        public void IconsLoadByNameAndUnknownGivesNull()
        {
            Assert.NotNull(G.icons.GetIconByName("VISA card"));
            Assert.NotNull(G.icons.GetIconByName("Death (skull)"));
            Assert.Null(G.icons.GetIconByName("No such icon"));
            // Death (skull) sits at the last index of the image list.
            Assert.Equal(G.icons.imageList.Images.Count - 1, G.icons.GetCardIcon("Death (skull)").ImageListIndex);
        }

        [Fact]
        public void WalletStoreRoundTripsOnlyWithItsPassword()
        {
            TVtoXml.NewWallet("Wallet", "wallet_32");
            EnhancedCrypto ec = new EnhancedCrypto();
            ec.Password = "pass word";
            Assert.True(ec.WriteEncryptedXmlToFile(TVtoXml.xmlDoc));
            // Saving also writes G.StoreIv, 8 bytes long.
            Assert.Equal(8, File.ReadAllBytes(G.StoreIv).Length);
            // The wallet's name must not be readable in the store.
            Assert.DoesNotContain("Wallet", File.ReadAllText(G.Store));

            // The same object and password read the store back into TVtoXml.
            Assert.True(TVtoXml.LoadWallet(ec.ReadEncryptedDataFromFile()));
            Assert.Equal("Wallet", TVtoXml.xmlDoc.DocumentElement.Attributes["Name"].Value);

            // a save with no password fails and leaves the store as it was
            ec.Password = "";
            Assert.False(ec.WriteEncryptedXmlToFile(TVtoXml.xmlDoc));
            ec.Password = "pass word";
            // The store still loads with the first password, so the failed save did not touch it.
            Assert.True(TVtoXml.LoadWallet(ec.ReadEncryptedDataFromFile()));

            ec.Password = "wrong";
            // a wrong key fails the padding check, unless its last bytes chance to look like padding
            string read = new StreamReader(ec.ReadEncryptedDataFromFile()).ReadToEnd();
            Assert.DoesNotContain("Wallet", read);
        }

        [Fact]
        public void ItemTextRoundTripsThroughBase64()
        {
            EnhancedCrypto ec = new EnhancedCrypto();
            ec.Password = "pw";
            string cipher = ec.EncryptBase64Data("PIN 1234 é");
            // The cipher text differs from the input, and the same password decrypts it back,
            // accent included.
            Assert.NotEqual("PIN 1234 é", cipher);
            Assert.Equal("PIN 1234 é", ec.DecryptBase64Data(cipher));
        }

        [Fact]
        public void FileWithOtherPassphraseReadsBackOnlyWithIt()
        {
            EnhancedCrypto ec = new EnhancedCrypto();
            // These overloads take the path and passphrase as arguments; ec's Password is never
            // set.
            Assert.True(ec.WriteEncryptedFile(G.Store, "other", "some text"));
            Assert.Equal("some text", ec.ReadEncryptedDataFromFile(G.Store, "other"));
            Assert.NotEqual("some text", ec.ReadEncryptedDataFromFile(G.Store, "another"));
            // A missing file reads as an empty string.
            Assert.Equal("", ec.ReadEncryptedDataFromFile(G.Store + ".missing", "other"));
            Assert.False(ec.WriteEncryptedFile(G.Store, "", "other text"));
            // The failed empty-passphrase write left the earlier text in place.
            Assert.Equal("some text", ec.ReadEncryptedDataFromFile(G.Store, "other"));
        }

        [Fact]
        public void DataSetRoundTripsThroughTheStore()
        {
            DataSet ds = new DataSet("Wallet");
            DataTable table = ds.Tables.Add("Card");
            table.Columns.Add("Name");
            table.Rows.Add("Visa");
            EnhancedCrypto ec = new EnhancedCrypto();
            ec.Password = "pw";
            Assert.True(ec.WriteEncryptedDataToFile(ds));
            ec.Password = "";
            // An empty password makes the DataSet write fail too.
            Assert.False(ec.WriteEncryptedDataToFile(ds));
            ec.Password = "pw";

            DataSet read = new DataSet();
            // The decrypted stream is XML that a DataSet can read back.
            read.ReadXml(ec.ReadEncryptedDataFromFile());
            Assert.Equal("Visa", read.Tables["Card"].Rows[0]["Name"]);
        }

        [Fact]
        public void MainWindowOpensSavedWalletWithItsPassword()
        {
            TVtoXml.NewWallet("Family", "wallet_32");
            TreeView tv = new TreeView();
            TVtoXml.FillTreeView(tv);
            TVtoXml.AddCardNode(tv.Nodes[0], CardNode.CreateCardFromTemplate("Passport", "Passport").xmlNode);
            EnhancedCrypto ec = new EnhancedCrypto();
            ec.Password = "secret";
            // Saves a Family wallet with one Passport card under the password secret.
            ec.WriteEncryptedXmlToFile(TVtoXml.xmlDoc);
            // Replaces the in-memory wallet, so only the file can bring Family back.
            TVtoXml.NewWallet("Other", "wallet_32");

            using (frmMain main = new frmMain())
            {
                // The form's only TreeView is tvWallet.
                TreeView wallet = main.Controls.OfType<TreeView>().Single();
                // the caption stays clear of the help icon, also in a wider window
                TopPanel top = main.Controls.OfType<TopPanel>().Single();
                foreach (int width in new[] { main.Width, 480 })
                {
                    main.Width = width;
                    Control help = top.Controls["panelRight"];
                    // At the starting width and at 480, the help panel begins 36 px in from the
                    // right edge.
                    Assert.Equal(top.ClientSize.Width - 36, help.Left);
                    Assert.True(top.Controls["labelCaption"].Right <= help.Left);
                }
                Assert.False(main.OpenWallet(""));
                // Empty and wrong passwords both fail and leave the tree empty.
                Assert.False(main.OpenWallet("wrong"));
                Assert.Empty(wallet.Nodes);
                Assert.True(main.OpenWallet("secret"));
                // The right password loads the saved wallet, with the Passport card under the
                // Family root.
                Assert.Equal("Family", wallet.Nodes[0].Text);
                Assert.Equal("Passport", wallet.Nodes[0].Nodes[0].Text);
            }
        }
    }
}
