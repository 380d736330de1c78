/*
 * Setters store a version, base URL, directory and log file name, and the getters combine them
 * into update details. GetUpdateInfos bundles these as four strings, with the file names of the
 * directory under the web application's root joined by commas. Paths are built by plain
 * concatenation, so the directory must include its own separators.
 */
using System;
using System.Text;
using System.Web;
using AldeRix.AutoUpdate.IBLL;
using System.IO;
namespace AldeRix.AutoUpdate.BLLImpl
{
    public class LoadInfoServiceImpl : ILoadInfoService
    {
        private string version;
        public string Version
        {
            set { this.version = value; }
        }
        private string url;
        public string Url
        {
            set { this.url = value; }
        }
        private string directory;
        public string Directory
        {
            set { this.directory = value; }
        }
        private string updateLog;
        public string UpdateLog
        {
            set { this.updateLog = value; }
        }
        public string GetVersion()
        {
            return this.version;
        }
        public string GetUrl()
        {
            return this.url + this.directory;
        }
        /// <summary>
        /// 得到目录下的文件名
        /// </summary>
        public string[] GetZips()
        {
            string dir = HttpRuntime.AppDomainAppPath + this.directory;
            // Subdirectories are listed along with files.
            string[] entries = System.IO.Directory.GetFileSystemEntries(dir);
            for (int i = 0; i < entries.Length; i++)
            {
                // Drops the path so only names such as "a.zip" remain.
                entries[i] = Path.GetFileName(entries[i]);
            }
            return entries;
        }
        /// <summary>
        /// 得到客户端升级日志
        /// </summary>

        public string GetUpdateLog()
        {
            StringBuilder builder = new StringBuilder();
            string fileName = HttpRuntime.AppDomainAppPath + this.directory + this.updateLog;
            // When the log file is missing, an empty string is returned instead of an error.
            if (File.Exists(fileName))
            {

                StreamReader read = new StreamReader(fileName, Encoding.Default);
                string line;
                while ((line = read.ReadLine()) != null)
                {
                    builder.AppendLine(line);
                }
                read.Close();
            }
            return builder.ToString();
        }
        public string[] GetUpdateInfos()
        {
            // Order is version, URL, file names, then log text.
            return new string[] { this.GetVersion(), this.GetUrl(), string.Join(",", this.GetZips()), this.GetUpdateLog() };
        }
    }
}
