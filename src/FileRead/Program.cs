using System;
using System.IO;

namespace FileRead
{
    class Program
    {

        private static FileStream fs;

        static void Main(string[] args)
        {
            int leval = 0;
            string path = System.Console.ReadLine();
            path = path.Replace('\\', '/');
            listDirectory(path, leval);
        }

        //取得当前path下的子文件和文件夹,并打印到控制台
        private static void listDirectory(string path, int leval)
        {
            DirectoryInfo rootDir = new DirectoryInfo(path);
            leval++;

            foreach (FileInfo file in rootDir.GetFiles())
            {
                for (int i = 0; i < leval; i++)
                {
                    System.Console.WriteLine(file.Name);
                }

            }


            foreach (DirectoryInfo dir in rootDir.GetDirectories())
            {
                for (int i = 0; i < leval; i++)
                {
                    System.Console.WriteLine(dir.Name);
                }
            }
        }


    }
}
