/*
 * Declares the delegate signature for handling tree node mouse clicks.
 */
namespace System.Windows.Forms
{
    public delegate void TreeNodeMouseClickEventHandler(object sender, TreeNodeMouseClickEventArgs e);
}
