namespace SecuredWallet
{
    static class Constants
    {
        /// <summary>
        /// The \n splits the warning onto two lines.
        /// </summary>
        public const string messageWarning = "Invalid password. \nPlease RE-ENTER your password.";
        public const string Company = "Examplesoft";
        public const string ProductName = "Secure Wallet";

        // constants used to draw user interface and controls
        public const int TopPanelHeight = 40;
        public const int borderPadding = 4;
    }
}
