/*
 * Checks the version and administrator helpers inside the test process. The entry-assembly
 * features are checked by running the example program under mono and comparing its whole standard
 * output.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ClassHelper.Tests
{
    public class ApplicationHelperTests
    {
        [Fact]
        public void GetVersion_ReportsEachAssembly()
        {
            Assert.Equal(new Version(13, 0, 0, 0), ApplicationHelper.GetVersion(typeof(Newtonsoft.Json.JsonConvert).Assembly));
            Assert.Equal(new Version(1, 0, 0, 0), ApplicationHelper.GetExecutingVersion());
            // The executing and calling versions differ, so each helper reports a different
            // assembly's version rather than one shared value.
            Assert.Equal(new Version(2, 3, 0, 0), ApplicationHelper.GetCallingVersion());
        }

        [Fact]
        public void IsRunAsAdministrator_IsTrueOnlyForRoot()
        {
            // Administrator means the process user name is root, and any other user must give
            // false.
            Assert.Equal(Environment.UserName == "root", ApplicationHelper.IsRunAsAdministrator());
        }

        /// <summary>
        /// The test host has no entry assembly, so mapping and the entry version run in the example.
        /// </summary>
        [Fact]
        public void Example_MapsThroughItsProfileAndReportsEntryVersion()
        {
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Example.exe"))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (var process = Process.Start(start))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();

                // Lines end with a bare \n, so this expectation holds only where the console
                // newline is \n.
                Assert.Equal("Mapped: Lan, 30\nCommand: hello\nEntry version: 1.0.0.0\n", output);
            }
        }
    }
}
