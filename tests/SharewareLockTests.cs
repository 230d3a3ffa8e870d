using System;
using SharewareLibrary;
using Xunit;

namespace Tests
{
    public class SharewareLockTests
    {
        [Fact]
        public void RefusesMalformedAndForeignRegistrationStrings()
        {
            // blank, not exactly three H, and three H around hex digits that are no registration
            foreach (string s in new[] { "  ", "12H34H56", "1H2H3H4H", "ABCH12H3DEFH" })
                Assert.Throws<ArgumentOutOfRangeException>(() => new SharewareLock(s, "Examplesoft", "Secure Wallet"));
        }
    }
}
