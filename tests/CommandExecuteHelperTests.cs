/*
 * Checks that CommandExecuteHelper returns a command's standard output and copes with large
 * output. Standard error text and start failures come back through the out exception.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace ClassHelper.Tests
{
    public class CommandExecuteHelperTests
    {
        [Fact]
        public void Execute_RunsCommandThroughCmd()
        {
            ICommandExecuteHelper helper = new CommandExecuteHelper();
            var result = helper.Execute("echo one && echo two", out Exception exception, 0);

            // Output lines are joined with \n and carry no trailing newline.
            Assert.Equal("one\ntwo", result);
            Assert.Null(exception);
        }

        [Fact]
        public async Task Execute_ReturnsOutputLargerThanPipe()
        {
            // The call runs on a worker so a hang shows up: if reading stalls, the twenty-second
            // delay wins WhenAny.
            var task = Task.Run(() => new CommandExecuteHelper().Execute("yes x | head -n 100000", out _, 0));

            Assert.Same(task, await Task.WhenAny(task, Task.Delay(20000)));
            Assert.Equal(string.Join("\n", Enumerable.Repeat("x", 100000)), await task);
        }

        [Fact]
        public void Execute_ReportsErrorTextAndStartFailure()
        {
            var helper = new CommandExecuteHelper();

            var result = helper.Execute("echo out && echo bad 1>&2", out Exception exception, 0);
            Assert.Equal("out", result);
            Assert.Equal("bad", exception.Message);
            // Standard error text becomes the exception message, and the inner exception carries
            // the argument string given to the program.
            Assert.Equal("/C echo out && echo bad 1>&2", exception.InnerException.Message);

            // A program path that does not exist gives null and a non-null exception instead of
            // throwing.
            Assert.Null(helper.Execute("x", out exception, 0, "/no/such/program"));
            Assert.NotNull(exception);
        }
    }
}
