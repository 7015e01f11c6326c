/*
 * Runs the library's jobs in turn as one console session. It picks a folder, stores it in the
 * settings and lists every file beneath it. Then it picks a file, reads its lines and writes them
 * back under a new name beside it. Each step that can come back null ends the run through Do结束, so
 * no later step gets a null path or line array.
 */
using System;
using System.IO;
using 类;

namespace 示例
{
    /// <summary>
    /// Goes through the library's jobs the way a desktop program would, printing each result.
    /// </summary>
    class Program
    {
        [STAThread]
        static void Main()
        {
            Class我的配制 配制 = new Class我的配制();

            String 目录 = Class目录文件操作.Do打开目录();
            if (目录 == null)
            {
                Do结束("没有选择目录。");
                return;
            }
            配制.试保存("上次目录", 目录);
            配制.保存配制();
            Class_Log.Add("选择目录：" + 目录, Class_Log.时间格式.日期与时间);
            foreach (FileInfo 文件 in Class文件操作.GetAllFile(目录))
            {
                Console.WriteLine(文件.FullName);
            }

            String 文件名 = Class目录文件操作.Do打开文件();
            if (文件名 == null)
            {
                Do结束("没有选择文件。");
                return;
            }
            String[] 行组 = Class目录文件操作.Do读取文件(文件名);
            if (行组 == null)
            {
                Do结束("读取文件失败：" + 文件名);
                return;
            }
            Console.WriteLine("读取了 " + 行组.Length + " 行：" + 文件名);
            Class_Log.Add("读取文件：" + 文件名, Class_Log.时间格式.运行时间);

            // For /a/字幕.srt the copy is /a/字幕_副本.srt; the suffix goes before the extension so the
            // copy keeps its type.
            String 新文件名 = Path.Combine(Path.GetDirectoryName(文件名), Path.GetFileNameWithoutExtension(文件名) + "_副本" + Path.GetExtension(文件名));
            Boolean 已保存 = Class目录文件操作.Do保存文件(新文件名, String.Join(Environment.NewLine, 行组));
            String 结果 = (已保存 ? "已保存：" : "没有保存：") + 新文件名;
            Console.WriteLine(结果);
            Class_Log.Add(结果, Class_Log.时间格式.运行时间);
        }

        static void Do结束(String 消息)
        {
            Console.WriteLine(消息);
            Class_Log.Add(消息, Class_Log.时间格式.日期与时间);
        }
    }
}
