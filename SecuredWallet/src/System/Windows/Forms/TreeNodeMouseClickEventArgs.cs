/*
 * Holds the clicked tree node together with the mouse button, click count and position for a tree
 * view right-click event.
 */
using System.Windows.Forms;

#region --- Provide a rightclick event for a treeview control

namespace System.Windows.Forms
{
	public class TreeNodeMouseClickEventArgs : MouseEventArgs
	{
		private TreeNode nodeValue;

		/// <summary>
		/// The wheel delta is always passed to the base as 0.
		/// </summary>
		public TreeNodeMouseClickEventArgs( TreeNode node, MouseButtons button, int clicks, int x, int y ) : base( button, clicks, x, y, 0 )
		{
			this.nodeValue = node;
		}

		public TreeNode Node
		{
			get
			{
				return this.nodeValue;
			}
			set
			{
				this.nodeValue = value;
			}
		}

		public override string ToString() 
		{
			// Puts the node text, button and coordinates on separate tab-indented lines.
			return string.Format( 
				"TreeNodeMouseClickEventArgs\r\n\t" + "Node: {0}\r\n\t" + "Button: {1}\r\n\t" + "X: {2}\r\n\t" + "Y: {3}", 
				this.nodeValue.Text, this.Button.ToString(), this.X, this.Y ); 
		}
	}
}

#endregion
