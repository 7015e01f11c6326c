/*
 * Lists the files under a directory as FileInfo objects. GetAllFile descends through every
 * subdirectory, while GetFile returns only the top level. No errors are caught, so access or path
 * exceptions reach the caller.
 */
using System.IO;
using System.Collections.Generic;

namespace 类
{
    class Class文件操作
    {
        public static List<FileInfo> GetAllFile(string path)
        {
            List<FileInfo> list = new List<FileInfo>();
            DirectoryInfo theFolder = new DirectoryInfo(path);
            // A folder's own files come before those of its subfolders, and subfolders are added
            // depth-first in the order GetDirectories returns them.
            list.AddRange(theFolder.GetFiles());

            DirectoryInfo[] dirInfo = theFolder.GetDirectories();
            foreach (DirectoryInfo NextFolder in dirInfo)
            {
                list.AddRange(GetAllFile(NextFolder.FullName));
            }
            return list;
        }
        public static List<FileInfo> GetFile(string path)
        {
            List<FileInfo> list = new List<FileInfo>();
            DirectoryInfo theFolder = new DirectoryInfo(path);
            list.AddRange(theFolder.GetFiles());
            return list;
        }
    }
}
