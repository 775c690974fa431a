using System;
using System.IO;

namespace Gardanor
{
    /// <summary>
    /// Return codes: 0 success, 1 source folder missing, 2 destination could not be created, 3 a
    /// file copy failed.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Set on every copyDir entry and read by copyFile. All calls share it, including calls on
        /// other threads.
        /// </summary>
        private static DateTime mLastAcess = System.DateTime.MinValue;

        /// <summary>
        /// 递归复制文件夹及其下子目录,只复制最后访问时间不早于指定时间的文件
        /// </summary>
        /// <param name="strSourceDir">源文件夹</param>
        /// <param name="strDestDir">目标文件夹</param>
        /// <param name="lastAcess">在我之前最后执行更新的时间</param>
        public static int copyDir(string strSourceDir, string strDestDir, DateTime lastAcess)
        {
            mLastAcess = lastAcess;

            if (!Directory.Exists(strSourceDir)) return 1;  //源文件夹没有找到
            if (!Directory.Exists(strDestDir))
            {
                int iRtn = createDir(strDestDir);
                if (0 != iRtn) return iRtn;
            }

            ////复制目录下的文件
            string[] files = Directory.GetFiles(strSourceDir);
            foreach (string file in files)
            {
                FileInfo fileInfo = new FileInfo(file);
                string _DestFileName = strDestDir + "//";
                _DestFileName += fileInfo.Name;
                int iRtn = copyFile(file, _DestFileName);
                // The first failed file stops the whole copy with 3; files copied before it
                // remain.
                if (0 != iRtn) return 3;
            }
            ////复制目录下的子目录
            string[] dirs = Directory.GetDirectories(strSourceDir);
            foreach (string dir in dirs)
            {
                // ".svn" folders are skipped at every level, matched by exact name.
                if (Path.GetFileName(dir) == ".svn") continue;
                DirectoryInfo diSource = new DirectoryInfo(dir);
                DirectoryInfo diDest = new DirectoryInfo(strDestDir);
                string strDestName = strDestDir + "/";
                // A subfolder that is itself the destination is skipped, so copying into a direct
                // subfolder of the source does not copy into itself.
                if (diSource.FullName != diDest.FullName)
                {
                    strDestName += diSource.Name;
                    int iRtn = copyDir(dir, strDestName, mLastAcess);            //以复制的目录名建立目标目录
                    if (0 != iRtn) return iRtn;
                }
            }
            return 0;
        }

        public static int copyDir(string strSourceDir, string strDestDir)
        {
            // MinValue as threshold lets every file pass the access-time check.
            return copyDir(strSourceDir, strDestDir, System.DateTime.MinValue);
        }

        /// <summary>
        /// 建立文件夹
        /// </summary>
        public static int createDir(string strDir)
        {
            try
            {
                Directory.CreateDirectory(strDir);
            }
            catch (System.Exception) { return 2; }
            return 0;
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        public static int copyFile(string strSrcFileName, string strDesFileName)
        {
            try
            {
                // Files last accessed before the threshold are skipped yet count as success.
                // Existing destination files are overwritten.
                if (File.GetLastAccessTime(strSrcFileName) >= mLastAcess)
                    File.Copy(strSrcFileName, strDesFileName, true);
            }
            catch (System.Exception)
            {
                return 3;
            }
            return 0;
        }

    }
}
