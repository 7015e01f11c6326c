/*
 * Test fixtures: Class临时目录 makes a fresh empty folder the working directory, and its Dispose
 * restores the old one and deletes the folder. Class应答 answers the modal boxes the library opens
 * by finding a visible form on a timer and clicking a button by its caption. Parallel runs are off
 * because both touch process-wide state.
 */
using System;
using System.IO;
using Forms = System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace 类.Tests
{
    // A new empty folder, made the current one: Log.txt and Data.cfg live there.
    class Class临时目录 : IDisposable
    {
        /// <summary>
        /// Read in the field initializer, before the constructor moves the current directory, so
        /// Dispose can return to it.
        /// </summary>
        private String m_原目录 = Environment.CurrentDirectory;
        public String 路径 = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Class临时目录()
        {
            Directory.CreateDirectory(路径);
            Environment.CurrentDirectory = 路径;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = m_原目录;
            Directory.Delete(路径, true);
        }
    }

    static class Class应答
    {
        // Runs 调用 while a timer waits for the modal form that it opens and hands it to 应答.
        public static T Do应答<T>(Func<T> 调用, Action<Forms.Form> 应答)
        {
            Exception 错误 = null;
            // A Windows Forms timer ticks through the message loop that the modal box inside 调用
            // keeps running, so the tick fires while 调用 is blocked.
            Forms.Timer timer = new Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Forms.Form form in Forms.Application.OpenForms)
                {
                    if (form.Visible)
                    {
                        timer.Stop();
                        try
                        {
                            应答(form);
                        }
                        catch (Exception ex)
                        {
                            // Closed, so that the test fails instead of hanging.
                            错误 = ex;
                            form.Close();
                        }
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                T 结果 = 调用();
                // A failed answer is rethrown only after the box is closed and 调用 has returned.
                if (错误 != null)
                    throw 错误;
                return 结果;
            }
            finally
            {
                timer.Dispose();
            }
        }

        public static T Do查找<T>(Forms.Control 父, Func<T, Boolean> 条件) where T : Forms.Control
        {
            foreach (Forms.Control 子 in 父.Controls)
            {
                if (子 is T && 条件((T)子))
                    return (T)子;
            }
            throw new InvalidOperationException("没有找到控件：" + typeof(T).Name);
        }

        public static void Do点击(Forms.Form form, String 按钮)
        {
            Do查找<Forms.Button>(form, b => b.Text == 按钮).PerformClick();
        }
    }
}
