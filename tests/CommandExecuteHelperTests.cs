using System;
using ClassHelper;
using Xunit;

namespace ClassHelper.Tests
{
    public class CommandExecuteHelperTests
    {
        [Fact]
        public void Execute_RunsCommandThroughCmd()
        {
            var result = new CommandExecuteHelper().Execute("echo one && echo two", out Exception exception, 0);

            Assert.Equal("one\ntwo", result);
            Assert.Null(exception);
        }
    }
}
