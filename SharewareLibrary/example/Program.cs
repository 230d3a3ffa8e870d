using System;
using SharewareLibrary;

namespace Example
{
    /// <summary>
    /// Checks the registration string given as the first argument and prints the days of the
    /// trial that remain, or why the string was refused.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                SharewareLock shareLock = new SharewareLock(args.Length > 0 ? args[0] : "", "Examplesoft", "Secure Wallet");
                Console.WriteLine("Days remaining: " + shareLock.DemoDaysRemaining);
                return 0;
            }
            catch (ArgumentOutOfRangeException e)
            {
                Console.WriteLine(e.Message);
                return 1;
            }
        }
    }
}
