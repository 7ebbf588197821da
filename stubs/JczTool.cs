// Stand-in for JCZ's JczTool (JFileTool, JLangFile), which can't be had.
using System.IO;

namespace JczTool
{
    public static class JFileTool
    {
        // 程序以 "\\" 拼路径，在此当作路径分隔符
        internal static string LocalPath(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static void IsFolderExistOrCreate(string folder)
        {
            Directory.CreateDirectory(LocalPath(folder));
        }

        public static string[] GetAllFileInFolder(string folder, string searchPattern)
        {
            return Directory.Exists(LocalPath(folder)) ? Directory.GetFiles(LocalPath(folder), searchPattern) : null;
        }
    }

    public static class JLangFile
    {
        // 没有语言文件，返回原文
        public static string Str(string key, string text)
        {
            return text;
        }
    }
}
