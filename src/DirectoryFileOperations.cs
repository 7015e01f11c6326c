/*
 * Wraps the WinForms file and folder pickers and GB2312 text reading and writing, reporting
 * failures in message boxes instead of throwing. The pickers return the chosen path, or null on
 * cancel. Reading returns the file's lines, or null after showing the error. Saving first checks
 * whether the target exists and asks before overwriting it, returning false on refusal or on a
 * write error.
 */
using System;
using System.Windows;
using Forms = System.Windows.Forms;
using System.IO;

namespace 类
{
    class Class目录文件操作
    {
        public static String Do打开文件()
        {
            using (Forms.OpenFileDialog open = new Forms.OpenFileDialog())
            {
                open.FileName = "";//打开的文件名
                open.Filter = ("TXT FILE(*.txt)|*.txt|SRT FILE(*.srt)|*.srt");//查找类型限制
                // Any result other than OK, such as Cancel, falls through to null, so callers must
                // check for null before using the path.
                if (open.ShowDialog() == Forms.DialogResult.OK)
                    return open.FileName;
                return null;
            }
        }
        //打开文件夹对话框
        public static String Do打开目录()
        {

            Forms.FolderBrowserDialog openf = new Forms.FolderBrowserDialog();

            if (openf.ShowDialog() == Forms.DialogResult.OK)
                return openf.SelectedPath;
            return null;
        }

        //读取文件
        public static String[] Do读取文件(String 文件名)
        {
            // The encoding lookup is outside the try, so a failure here propagates instead of
            // showing the message box.
            System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
            try
            {
                return File.ReadAllLines(文件名, encoding);
            }
            catch (Exception ex)
            {
                // The caller only sees the null returned below, and the user sees the exception
                // text with the file name in the title.
                System.Windows.MessageBox.Show(ex.Message, "读取文件【" + 文件名 + "】数据失败");
            }
            return null;
        }

        //  保存文件
         public static Boolean Do保存文件(String 文件名, String 文本)
        {
            // An empty name counts as not existing, so it skips the prompt and reaches
            // WriteAllText, whose error lands in the catch below.
            if (检查文件存在(文件名))
            {
                if (System.Windows.MessageBox.Show("文件已经存在，是否覆盖？", "",  MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.No)
                    return false;
            }

            try
            {
                // Writes GB2312, the encoding that Do读取文件 reads.
                File.WriteAllText(文件名, 文本, System.Text.Encoding.GetEncoding("GB2312"));
                return true;
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, "保存数据失败");
                return false;
            }
        }

        // 私有方法  
        private static Boolean 检查文件存在(String 文件名)
        {
            Boolean 存在 = false;
            // The empty-name guard avoids building a FileInfo from an empty path, which would
            // throw.
            if (文件名 != String.Empty)
            {
                FileInfo fi = new FileInfo(文件名);
                存在 = fi.Exists;
            }
            return 存在;
        }
    }
}
