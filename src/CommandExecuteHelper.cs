using System;
using System.Diagnostics;

namespace ClassHelper
{
    public class CommandExecuteHelper : ICommandExecuteHelper
    {
        /// <summary>
        /// Execute commandLine
        /// </summary>
        /// <param name="command">OnlyArguments</param>
        /// <param name="exception">Console was exception!</param>
        /// <param name="waitMilliseconds">default Infinite</param>
        /// <param name="pathFileExecute">Default cmd.exe</param>
        /// <returns></returns>
        public string Execute(string command, out Exception exception, int waitMilliseconds = 0, string pathFileExecute = "cmd.exe")
        {
            exception = null;
            try
            {
                // UseShellExecute must be false for output and error to be redirected and read
                // below.
                var processInfo = new ProcessStartInfo
                {
                    WindowStyle = ProcessWindowStyle.Hidden,
                    UseShellExecute = false,
                    FileName = pathFileExecute,
                    Arguments = command,
                    Verb = "runas",
                    CreateNoWindow = true,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };

                using (var process = new Process() { StartInfo = processInfo })
                {
                    process.Start();
                    // Standard error is read in the background while standard output is read, so a
                    // full pipe never blocks the command. ReadToEnd returns only once the process
                    // closes the stream, so the timeout limits just the wait that follows.
                    var errorTask = process.StandardError.ReadToEndAsync();
                    string result = process.StandardOutput.ReadToEnd().Trim();
                    string error = errorTask.Result?.Trim();
                    // Zero or negative waits without a limit.
                    if (waitMilliseconds > 0)
                        process.WaitForExit(waitMilliseconds);
                    else
                        process.WaitForExit();

                    // Any text on standard error becomes the out exception, with the command inside an
                    // ArgumentException; the output is still returned.
                    if (!string.IsNullOrWhiteSpace(error))
                        exception = new Exception(error, new ArgumentException(command));
                    return result;
                }
            }
            catch (Exception ex)
            {
                // On failure the exception is logged and handed back through out, and the result
                // is null.
                exception = ex;
                ex.Log();
            }
            return null;
        }

        /// <summary>
        /// Execute commandLine
        /// </summary>
        /// <param name="command">Exclude cmd.exe</param>
        /// <param name="exception">Console was exception!</param>
        /// <param name="waitMilliseconds">default Infinite</param>
        /// <returns></returns>
        public string Execute(string command, out Exception exception, int waitMilliseconds = 0)
        {
            // "/C" makes cmd.exe run the command and then exit, e.g. "dir" becomes "/C dir".
            string commandLine = "/C " + command;
            // The named argument selects the four-parameter overload, which passes the arguments
            // through unchanged.
            return Execute(commandLine, out exception, waitMilliseconds, pathFileExecute: "cmd.exe");
        }
    }
}
