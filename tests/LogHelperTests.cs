/*
 * Checks that the Log and Info extensions write lines through NLog to a date-named file in the
 * logs folder under the base directory. Also checks that LogDebugOnly writes a time-stamped line
 * to the Debug listeners.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ClassHelper.Tests
{
    public class LogHelperTests
    {
        private class CaptureListener : TraceListener
        {
            public string Text = "";

            public override void Write(string message) => Text += message;

            public override void WriteLine(string message) => Text += message + "\n";
        }

        [Fact]
        public void Log_WritesLinesToTheFileTarget()
        {
            // A fresh id marks this run's lines, so earlier content in the shared daily file
            // cannot satisfy the checks.
            var id = Guid.NewGuid().ToString("N");

            ("info " + id).Log();
            ("plain " + id).Info();
            new InvalidOperationException("error " + id).Log();
            // Flushing first puts buffered entries into the file before it is read.
            NLog.LogManager.Flush();

            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
            var text = File.ReadAllText(file);
            Assert.Contains("|INFO|ClassHelper.LogHelper|info " + id, text);
            Assert.Contains("|INFO|ClassHelper.LogHelper|plain " + id, text);
            Assert.Contains("|ERROR|ClassHelper.LogHelper|System.InvalidOperationException: error " + id, text);
        }

        [Fact]
        public void LogDebugOnly_WritesToDebugListeners()
        {
            var listener = new CaptureListener();
            Debug.Listeners.Add(listener);
            try
            {
                "debug text".LogDebugOnly();
            }
            finally
            {
                // Removing the listener in finally keeps it from collecting output from other
                // tests.
                Debug.Listeners.Remove(listener);
            }

            // The expected line is hours:minutes:seconds.milliseconds, then >>, then the message.
            Assert.Matches(@"^\d\d:\d\d:\d\d\.\d{3}>> debug text\n$", listener.Text);
        }
    }
}
