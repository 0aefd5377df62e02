/*
 * Reads a directory path from the console, turns backslashes into forward slashes and prints the
 * names of that directory's files and then its subdirectories, without descending into them.
 */
using System;
using System.IO;

namespace FileRead
{
    class Program
    {

        private static FileStream fs;

        static void Main(string[] args)
        {
            int level = 0;
            string path = Console.ReadLine();
            path = path.Replace('\\', '/');
            listDirectory(path, level);
        }

        //取得当前path下的子文件和文件夹,并打印到控制台
        private static void listDirectory(string path, int level)
        {
            DirectoryInfo rootDir = new DirectoryInfo(path);
            // Main passes level 0, so level is 1 here and each inner loop prints each name once.
            level++;

            foreach (FileInfo file in rootDir.GetFiles())
            {
                for (int i = 0; i < level; i++)
                {
                    Console.WriteLine(file.Name);
                }

            }


            foreach (DirectoryInfo dir in rootDir.GetDirectories())
            {
                for (int i = 0; i < level; i++)
                {
                    Console.WriteLine(dir.Name);
                }
            }
        }


    }
}
