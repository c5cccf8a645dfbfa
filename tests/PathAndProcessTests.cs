/*
 * Checks that PathIOBuilder creates each folder as it is combined but only builds the file path,
 * and that CloseProcessByName ends the processes of a given name.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ClassHelper.Tests
{
    public class PathAndProcessTests
    {
        [Fact]
        public void PathIOBuilder_CreatesFoldersInTurnAndCombinesFile()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

            var file = PathIOBuilder.Start(root).CombineDirectory("a", "b").CombineFile("f.txt");

            Assert.True(Directory.Exists(Path.Combine(root, "a", "b")));
            Assert.Equal(Path.Combine(root, "a", "b", "f.txt"), file);
            // CombineFile only builds the path, and no file is created.
            Assert.False(File.Exists(file));
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), PathIOBuilder.GetFolderPath(Environment.SpecialFolder.UserProfile).FullPath);
            Directory.Delete(root, true);
        }

        [Fact]
        public void CloseProcessByName_KillsOwnProcesses()
        {
            // A copy of sleep under a random name means only the processes started here match the
            // name.
            var name = "chs" + Guid.NewGuid().ToString("N").Substring(0, 10);
            var program = Path.Combine(Path.GetTempPath(), name);
            File.Copy("/bin/sleep", program);
            var first = Process.Start(program, "300");
            var second = Process.Start(program, "300");

            Assert.Equal(2, Process.GetProcessesByName(name).Length);
            Assert.Equal(0, ProcessHelper.CloseProcessByName(name));
            // Waiting up to five seconds for each process confirms that both really ended.
            Assert.True(first.WaitForExit(5000) && second.WaitForExit(5000));
            File.Delete(program);
        }
    }
}
