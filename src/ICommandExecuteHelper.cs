/*
 * Contract for running a command line, returning its output and reporting errors through an out
 * exception.
 */
using System;

namespace ClassHelper
{
    public interface ICommandExecuteHelper
    {
        string Execute(string command, out Exception exception, int waitMilliseconds = 0);

        string Execute(string command, out Exception exception, int waitMilliseconds = 0, string pathFileExecute = "cmd.exe");
    }
}
