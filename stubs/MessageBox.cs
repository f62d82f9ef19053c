// Stand-in for WPF's System.Windows.MessageBox (NinjaTrader loads WPF; WPF does not run under Mono):
// each message is written as one line to standard output.
using System;

namespace System.Windows
{
    public enum MessageBoxButton { OK }

    public enum MessageBoxImage { Information }

    public static class MessageBox
    {
        public static void Show(string messageBoxText)
        {
            Console.WriteLine(messageBoxText.Replace("\r", "").Replace("\n", " "));
        }

        public static void Show(string messageBoxText, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            Show(caption + ": " + messageBoxText);
        }
    }
}
