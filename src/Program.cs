/*
 * Walks a directory tree breadth-first from a root given on the command line and prints the path
 * of each file whose name matches a pattern. Main checks both arguments and the root, then calls
 * SearchFiles. SearchFiles keeps a queue of directories still to visit, and a failure in one
 * directory does not stop the walk.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace FileSearchApp
{
    class Program
    {
        static void Main(string[] args)
        {
            // Both a root path and a pattern are required, and any extra arguments are ignored.
            if (args.Length < 2)
            {
                Console.WriteLine("用法: FileSearchApp.exe [磁盘路径] [文件名或文件后缀]");
                return;
            }

            string path = args[0];
            string searchPattern = args[1];

            if (!Directory.Exists(path))
            {
                Console.WriteLine($"提供的路径 {path} 不存在。");
                return;
            }

            try
            {
                SearchFiles(path, searchPattern);
            }
            catch (Exception ex)
            {
                Console.WriteLine($"发生错误：{ex.Message}");
            }
        }

        private static void SearchFiles(string startDirectory, string searchPattern)
        {
            // A queue rather than recursion gives breadth-first order, so all direct children of
            // the root print before anything deeper.
            Queue<string> queue = new Queue<string>();
            queue.Enqueue(startDirectory);

            while (queue.Count > 0)
            {
                string currentDirectory = queue.Dequeue();

                // Listing subdirectories has its own try block, so if it fails, this directory's
                // files are still searched.
                try
                {
                    // 先搜索当前目录下的所有子目录并加入队列
                    string[] subDirectories = Directory.GetDirectories(currentDirectory);
                    foreach (string directory in subDirectories)
                    {
                        queue.Enqueue(directory);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // 忽略无权限访问的目录
                }
                catch (Exception ex)
                {
                    // 处理其他可能的异常
                    Console.WriteLine($"读取目录时发生错误: {ex.Message}");
                }

                try
                {
                    // 然后在当前目录下搜索匹配的文件
                    string[] files = Directory.GetFiles(currentDirectory, searchPattern);
                    foreach (string file in files)
                    {
                        Console.WriteLine(file);
                    }
                }
                catch (UnauthorizedAccessException)
                {
                    // 忽略无权限访问的文件
                }
                catch (Exception ex)
                {
                    // 处理其他可能的异常
                    Console.WriteLine($"读取文件时发生错误: {ex.Message}");
                }
            }
        }
    }
}
