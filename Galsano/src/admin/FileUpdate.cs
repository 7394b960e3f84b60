/*
 * Static file-system helpers built on System.IO for listing, creating, appending to, renaming,
 * moving, copying and deleting files and folders. The move and copy methods run their work through
 * Operate, which turns any exception into a failure message instead of throwing. The other methods
 * let IO exceptions reach the caller. The listing marks each entry with FolderIcon or FileIcon,
 * and callers compare against these constants to tell folders from files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GalsanoModel;

namespace Galsano.admin
{
    /// <summary>
    /// 文件操作（文件管理、相册、音乐、安装检测共用）
    /// </summary>
    public class FileUpdate : admin
    {
        /// <summary>
        /// index.zhaopian compares Help.Icon with this constant to skip folders, so the icon path
        /// also serves as the type marker.
        /// </summary>
        public const string FolderIcon = "images/gif/folderbig.gif";
        public const string FileIcon = "images/gif/filebig.gif";

        /// <summary>
        /// 列出文件夹下的子文件夹和文件，b为1时只列文件夹
        /// </summary>
        public static IList<Help> getFold(string path, int a, int b)
        {
            // Folders are listed before files. A path that does not exist makes GetDirectories
            // throw DirectoryNotFoundException.
            IList<Help> list = new List<Help>();
            DirectoryInfo dir = new DirectoryInfo(path);
            foreach (DirectoryInfo d in dir.GetDirectories())
            {
                list.Add(new Help { Name = d.Name, Icon = FolderIcon });
            }
            if (b != 1)
            {
                foreach (FileInfo f in dir.GetFiles())
                {
                    list.Add(new Help { Name = f.Name, Icon = FileIcon });
                }
            }
            return list;
        }

        //创建文件
        public static void FileCreate(string path)
        {
            // File.Create truncates an existing file to empty and returns an open stream. Closing
            // that stream releases the handle so the file can be used afterwards.
            File.Create(path).Close();
        }

        //追加文件内容
        public static void FileAdd(string path, string text)
        {
            // Creates the file if it does not exist yet.
            File.AppendAllText(path, text);
        }

        //创建文件夹
        public static void FolderCreate(string path)
        {
            // Missing parent folders are created too, and an existing folder is not an error.
            Directory.CreateDirectory(path);
        }

        //重命名文件或文件夹
        public static void GetName(string oldname, string newname)
        {
            // Directories are checked first because they need Directory.Move. Anything else goes
            // to File.Move, which throws if no such file exists.
            if (Directory.Exists(oldname))
            {
                Directory.Move(oldname, newname);
            }
            else
            {
                File.Move(oldname, newname);
            }
        }

        //文件属性
        public static string GetFileAttibe(string path)
        {
            // A path that is not an existing folder, including one that does not exist at all, is
            // reported as a file.
            return Directory.Exists(path) ? "此乃文件夹" : "此乃文件";
        }

        //移动文件
        public static string FileMove(string path, string target)
        {
            return Operate(delegate { File.Move(path, target); });
        }

        //移动文件夹
        public static string FileMove(string path, string target, int a)
        {
            // The int argument only selects this folder overload.
            return Operate(delegate { Directory.Move(path, target); });
        }

        //复制文件
        public static string FileCoppy(string path, string target)
        {
            // Without the overwrite flag, an existing target makes File.Copy throw, which Operate
            // reports as a failure.
            return Operate(delegate { File.Copy(path, target); });
        }

        //复制文件夹
        public static string FileCoppy(string path, string target, int a)
        {
            return Operate(delegate { CopyFolder(path, target); });
        }

        private static void CopyFolder(string path, string target)
        {
            if (Directory.Exists(target))
            {
                // Refusing an existing target means a copy never merges into another folder.
                throw new IOException("目标文件夹已存在");
            }
            Directory.CreateDirectory(target);
            foreach (string f in Directory.GetFiles(path))
            {
                // For example, copying A, which holds file x and subfolder S, to B creates B and
                // B/x, then recurses with A/S and B/S.
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)));
            }
            foreach (string d in Directory.GetDirectories(path))
            {
                CopyFolder(d, Path.Combine(target, Path.GetFileName(d)));
            }
        }

        /// <summary>
        /// Returns a success text or the failure text with the exception message, so callers get a
        /// status string instead of an exception.
        /// </summary>
        private static string Operate(Action action)
        {
            try
            {
                action();
                return "操作成功";
            }
            catch (Exception ex)
            {
                return "操作失败:" + ex.Message;
            }
        }

        //删除文件
        public static void FileDel(string path)
        {
            File.Delete(path);
        }

        //删除文件夹
        public static void DeleteFolder(string path)
        {
            // The recursive flag removes the folder's contents as well; without it a non-empty
            // folder would throw.
            Directory.Delete(path, true);
        }
    }
}
