/*
 * xUnit tests call the search program through its assembly entry point and compare the printed
 * lines. Run swaps in a StringWriter around each call. One test builds a temporary tree with files
 * at three depths and expects breadth-first order. The other checks the usage text and the
 * missing-folder message.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace FileSearchApp.Tests
{
    public class ProgramTests
    {
        // Runs the program through its real entry point and returns what it printed, line by line.
        private static string[] Run(params string[] args)
        {
            TextWriter original = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assembly.Load("FileSearchApp").EntryPoint!.Invoke(null, new object[] { args });
            }
            finally
            {
                // Restored in finally so that later tests write to the real console even if the
                // program throws.
                Console.SetOut(original);
            }
            // RemoveEmptyEntries drops the empty piece after the final newline, so blank lines are
            // never compared.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void PrintsMatchingFilesBreadthFirst()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string deep = Path.Combine(root, "a", "c");
            Directory.CreateDirectory(Path.Combine(root, "b"));
            Directory.CreateDirectory(deep);
            try
            {
                string top = Path.Combine(root, "top.txt");
                string middle = Path.Combine(root, "b", "middle.txt");
                string bottom = Path.Combine(deep, "bottom.txt");
                // Files are written deepest first, so the expected order cannot come from creation
                // order. other.log must be left out by the pattern.
                foreach (string file in new[] { bottom, middle, top, Path.Combine(root, "b", "other.log") })
                {
                    File.WriteAllText(file, "");
                }

                Assert.Equal(new[] { top, middle, bottom }, Run(root, "*.txt"));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void ReportsMissingArgumentsAndMissingFolder()
        {
            // A single argument should print only the usage line and not start a search.
            Assert.Equal(new[] { "用法: FileSearchApp.exe [磁盘路径] [文件名或文件后缀]" }, Run("only-one"));

            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Assert.Equal(new[] { $"提供的路径 {missing} 不存在。" }, Run(missing, "*.txt"));
        }
    }
}
