/*
 * Tests each library job in a fresh working folder, answering its boxes through Class应答. They
 * cover file listing with and without subfolders, the pickers returning a path or null on Cancel,
 * and GB2312 reading and writing with their error boxes and overwrite question. They also cover
 * log layouts by time format and the settings file's defaults, round trip, reset and bad-file
 * handling.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Forms = System.Windows.Forms;
using Xunit;
using static 类.Tests.Class应答;

namespace 类.Tests
{
    public class JobTests
    {
        [Fact]
        public void GetAllFile进入子目录_GetFile不进入()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                Directory.CreateDirectory(Path.Combine(目录.路径, "子", "孙"));
                File.WriteAllText("顶.txt", "");
                File.WriteAllText(Path.Combine("子", "孙", "深.txt"), "");

                // Sequence equality checks order too, so the top-level file is expected before the
                // nested one.
                Assert.Equal(new[] { "顶.txt", "深.txt" }, Class文件操作.GetAllFile(目录.路径).Select(f => f.Name));
                Assert.Equal(new[] { "顶.txt" }, Class文件操作.GetFile(目录.路径).Select(f => f.Name));
            }
        }

        [Fact]
        public void Do打开文件返回确认的路径_取消为null()
        {
            // Mono's file dialog starts in the folder used last, or in ~/Desktop when that is gone, and
            // can open nothing if neither exists: the file lies in the temp folder itself.
            String 文件名 = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".srt");
            File.WriteAllText(文件名, "");
            try
            {
                Assert.Equal(文件名, Do应答(Class目录文件操作.Do打开文件, form =>
                {
                    // The combo box whose text can be typed takes the full path, so Open picks the
                    // file without browsing the tree.
                    Do查找<Forms.ComboBox>(form, c => c.DropDownStyle == Forms.ComboBoxStyle.DropDown).Text = 文件名;
                    Do点击(form, "Open");
                }));
                Assert.Null(Do应答(Class目录文件操作.Do打开文件, form => Do点击(form, "Cancel")));
            }
            finally
            {
                File.Delete(文件名);
            }
        }

        [Fact]
        public void Do打开目录返回所选目录_取消为null()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                Assert.Equal(目录.路径, Do应答(Class目录文件操作.Do打开目录, form =>
                {
                    Forms.TreeView 树 = Do查找<Forms.TreeView>(form, t => true);
                    树.SelectedNode = Do找节点(树.Nodes, 目录.路径);
                    Do点击(form, "OK");
                }));
                Assert.Null(Do应答(Class目录文件操作.Do打开目录, form => Do点击(form, "Cancel")));
            }
        }

        // Mono's folder tree tags each node with its path, or a place such as "MyComputer://".
        private static Forms.TreeNode Do找节点(Forms.TreeNodeCollection 节点组, String 路径)
        {
            foreach (Forms.TreeNode 节点 in 节点组)
            {
                String 标记 = (String)节点.Tag;
                if (标记 == 路径)
                    return 节点;
                // A place node, or a node whose path is a parent of the target, is expanded and
                // searched. The slash is trimmed and then added back so that a node tagged /tmp/a
                // does not lead into /tmp/ab, while it does lead into /tmp/a/b.
                if (标记.Contains("://") || 路径.StartsWith(标记.TrimEnd('/') + "/"))
                {
                    节点.Expand();
                    Forms.TreeNode 找到 = Do找节点(节点.Nodes, 路径);
                    if (找到 != null)
                        return 找到;
                }
            }
            return null;
        }

        [Fact]
        public void Do读取文件按GB2312解码_失败时提示并返回null()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                String 文件名 = Path.Combine(目录.路径, "中文.txt");
                // The text ends with a line break, yet two elements are expected, so no empty
                // trailing line comes back.
                File.WriteAllText(文件名, "第一行\r\n第二行\r\n", Encoding.GetEncoding("GB2312"));
                Assert.Equal(new[] { "第一行", "第二行" }, Class目录文件操作.Do读取文件(文件名));

                String 标题 = null;
                // Reading a file that is not there fails; the box title is captured in the answer
                // and checked once Do应答 returns.
                Assert.Null(Do应答(() => Class目录文件操作.Do读取文件("缺少.txt"), form =>
                {
                    标题 = form.Text;
                    Do点击(form, "OK");
                }));
                Assert.Equal("读取文件【缺少.txt】数据失败", 标题);
            }
        }

        [Fact]
        public void Do保存文件写新文件_已存在时问是否覆盖_失败时提示()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                Assert.True(Class目录文件操作.Do保存文件("保存.txt", "第一版"));
                // Answering No gives false and leaves the first text in place.
                Assert.False(Do应答(() => Class目录文件操作.Do保存文件("保存.txt", "第二版"), form => Do点击(form, "No")));
                Assert.Equal("第一版", File.ReadAllText("保存.txt", Encoding.GetEncoding("GB2312")));
                Assert.True(Do应答(() => Class目录文件操作.Do保存文件("保存.txt", "第三版"), form => Do点击(form, "Yes")));
                Assert.Equal("第三版", File.ReadAllText("保存.txt", Encoding.GetEncoding("GB2312")));

                String 标题 = null;
                // No folder 无 exists in the fresh folder, so the save fails and a box titled
                // 保存数据失败 is answered with OK.
                Assert.False(Do应答(() => Class目录文件操作.Do保存文件(Path.Combine("无", "a.txt"), "x"), form =>
                {
                    标题 = form.Text;
                    Do点击(form, "OK");
                }));
                Assert.Equal("保存数据失败", 标题);
            }
        }

        [Fact]
        public void Class_Log按时间格式写头行_数组每个元素一行()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                Func<Action, String[]> 写 = 调用 =>
                {
                    // Deleted first so the lines read back come only from this call.
                    File.Delete("Log.txt");
                    调用();
                    return File.ReadAllLines("Log.txt");
                };

                Assert.Equal(new[] { "消息" }, 写(() => Class_Log.Add("消息", Class_Log.时间格式.无)));
                Assert.Equal(new[] { DateTime.Now.ToShortDateString(), "消息" }, 写(() => Class_Log.Add("消息", Class_Log.时间格式.日期)));
                // The date-and-time and time formats each give a header line and the message.
                Assert.Equal(new[] { 2, 2 }, new[] { Class_Log.时间格式.日期与时间, Class_Log.时间格式.时间 }.Select(格式 => 写(() => Class_Log.Add("消息", 格式)).Length));
                // The run-time format appends the elapsed time in brackets to the first line, as
                // hh:mm:ss with an optional fraction.
                Assert.Matches(@" 运行时间【\d\d:\d\d:\d\d(\.\d+)?】$", 写(() => Class_Log.Add("消息", Class_Log.时间格式.运行时间))[0]);

                Assert.Equal(new[] { "一", "二" }, 写(() => Class_Log.Add(new[] { "一", "二" })).Take(2));
                // With a date header the elements start on the second line.
                Assert.Equal(new[] { "一", "二" }, 写(() => Class_Log.Add(new[] { "一", "二" }, Class_Log.时间格式.日期)).Skip(1).Take(2));
            }
        }

        [Fact]
        public void Class我的配制创建默认文件_保存后可读回_重置丢弃其他键()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                Class我的配制 配制 = new Class我的配制();
                XElement 文件 = XElement.Load("Data.cfg");
                // With no Data.cfg present, constructing is expected to write one whose 程序目录 is
                // the working folder.
                Assert.Equal(目录.路径, 文件.Element("程序目录").Value);
                Assert.Equal(目录.路径 + "\\Data", 文件.Element("保存属性目录").Value);

                配制.试保存("窗体宽", "800");
                配制.保存配制();
                Class我的配制 读回 = new Class我的配制();
                Assert.Equal("800", 读回.试读取("窗体宽"));
                Assert.Null(读回.试读取("缺少"));
                Assert.Equal("", 读回.试读取("缺少"));

                读回.程序目录 = "别处";
                // 重置配制 is expected to bring 程序目录 back to the working folder and drop keys added by
                // 试保存.
                读回.重置配制();
                Assert.Equal(目录.路径, 读回.程序目录);
                Assert.Null(读回.试读取("窗体宽"));
            }
        }

        [Fact]
        public void Class我的配制读到坏文件时记日志并保留默认值()
        {
            using (Class临时目录 目录 = new Class临时目录())
            {
                // Truncated XML makes Data.cfg unreadable; the constructor is expected to log the
                // error and keep the default 程序目录 rather than throw.
                File.WriteAllText("Data.cfg", "<configuration><程序目录>坏");
                Class我的配制 配制 = new Class我的配制();
                Assert.StartsWith("读取配制错误：", File.ReadAllText("Log.txt"));
                Assert.Equal(目录.路径, 配制.程序目录);
            }
        }
    }
}
