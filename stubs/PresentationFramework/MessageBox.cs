// Stand-in for WPF's System.Windows.MessageBox, which Mono does not have: only the members that
// Class目录文件操作 calls. It hands on to Windows Forms' MessageBox, a real box that the user answers;
// the numeric values are WPF's, which equal those of MessageBoxButtons and DialogResult.
using System;
using Forms = System.Windows.Forms;

namespace System.Windows
{
    public enum MessageBoxButton
    {
        YesNo = 4
    }

    public enum MessageBoxResult
    {
        No = 7
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(String messageBoxText, String caption)
        {
            return (MessageBoxResult)Forms.MessageBox.Show(messageBoxText, caption);
        }

        public static MessageBoxResult Show(String messageBoxText, String caption, MessageBoxButton button)
        {
            return (MessageBoxResult)Forms.MessageBox.Show(messageBoxText, caption, (Forms.MessageBoxButtons)button);
        }
    }
}
