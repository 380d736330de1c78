/*
 * Checks the Spring.NET sample programs, both as separate processes and in-process: greeting,
 * permission checks through AOP proxies, and throws advice logging through log4net.
 * PermissionLogic.Instance is a shared singleton, so these tests only add permissions to new User
 * objects and never remove any.
 */
using System;
using System.IO;
using System.Linq;
using log4net;
using log4net.Appender;
using log4net.Config;
using Org.Company.BusinessLogic;
using Org.Company.BusinessLogic.DataObjects;
using Org.Company.BusinessLogic.PermissionManagement;
using Spring.Aop.Framework;
using TestThrowAdvice;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class SpringTests
    {
        /// <summary>
        /// Splits on '\n', strips '\r' and drops blank lines, so comparisons ignore line endings
        /// and empty lines.
        /// </summary>
        static string[] Lines(string output) =>
            output.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l != "").ToArray();

        [Fact]
        public void HelloExampleGreetsTheFriend()
        {
            Assert.Equal("Hello Friend!", ProgramRunner.Run(ProgramRunner.Exe("SpringDotNETExample", "SpringDotNETExample.exe")).Trim());
        }

        [Fact]
        public void ApplicationExampleDeniesBobTwiceAndLetsAliceThrough()
        {
            using (var p = ProgramRunner.Start(ProgramRunner.Exe("ApplicationExample", "ApplicationExample.exe")))
            {
                // Both streams are read to the end before waiting, so the exit code is read only
                // after the output is complete.
                var output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.Equal(new[] { "Missing permission for Bob.", "Missing permission for Bob." }, Lines(output));
                Assert.Equal(0, p.ExitCode);
            }
        }

        [Fact]
        public void ThrowAdviceLogsTheExceptionThenTheProgramCatchesIt()
        {
            var lines = Lines(ProgramRunner.Run(ProgramRunner.Exe("TestThrowAdvice", "TestThrowAdvice.exe")));
            Assert.Equal("Hello, Taylor", lines[0]);
            // Only the end of the log line is compared, since its layout puts other text in front
            // of the message; the last line is the program's own catch output.
            Assert.EndsWith("INFO  TestThrowAdvice.SomeThrowAdvice - 记录异常", lines[1]);
            Assert.Equal("System.Exception: 发生异常...", lines[2]);
            Assert.Equal("发生异常...", lines.Last());
        }

        [Theory]
        [InlineData("ReadCustomer, WriteCustomer", "ReadCustomer|WriteCustomer")]
        [InlineData("ReadCustomer,", "ReadCustomer|")]
        [InlineData("", "")]
        public void PermissionAttributeSplitsOnCommasAndTrims(string text, string expected)
        {
            Assert.Equal(expected, string.Join("|", new PermissionAttribute(text).GetNeededPermissions()));
        }

        /// <summary>
        /// Cases: a different letter case still passes, a permission nobody holds is denied, a
        /// trailing empty entry is denied, and a permission held only by another user does not
        /// count.
        /// </summary>
        [Theory]
        [InlineData("SpringTestRead", "springtestread", false)]
        [InlineData("SpringTestRead", "SpringTestRead, SpringTestUnknown", true)]
        [InlineData("SpringTestRead", "SpringTestRead,", true)]
        [InlineData("SpringTestRead", "SpringTestRead, SpringTestWrite", true)]
        public void PermissionLogicGrantsOnlyWhatTheUserHolds(string granted, string needed, bool denied)
        {
            var user = new User { Name = "U" };
            PermissionLogic.Instance.AddPermission(user, granted);
            PermissionLogic.Instance.AddPermission(new User { Name = "Other" }, "SpringTestWrite");
            var check = Record.Exception(() =>
                PermissionLogic.Instance.CheckPermissionsForUser(user, new PermissionAttribute(needed).GetNeededPermissions()));
            if (denied)
                Assert.IsType<MissingPermissionException>(check);
            else
                Assert.Null(check);
        }

        [Fact]
        public void ProxyChecksTheClassMethodsPermissionsAndPassesExceptionsUnwrapped()
        {
            // The reader holds only ReadCustomer, so the read passes and returns null while
            // CreateNewCustomer is denied. With no current user, the ArgumentNullException reaches
            // the caller as it is.
            var logic = new BusinessLogicFactory().CreateCustomerBusinessLogic();
            var reader = new User { Name = "Reader" };
            PermissionLogic.Instance.AddPermission(reader, "ReadCustomer");
            UserProvider.CurrentUser = reader;
            Assert.Null(logic.ReadCustomer(Guid.NewGuid()));
            Assert.Throws<MissingPermissionException>(() => logic.CreateNewCustomer());
            UserProvider.CurrentUser = null;
            Assert.Throws<ArgumentNullException>(() => logic.ReadCustomer(Guid.NewGuid()));
        }

        /// <summary>
        /// Target that throws the exact exception instance configured, so the test can check that
        /// the advice rethrows that same object.
        /// </summary>
        class Thrower : IHello
        {
            public Exception Error;
            public void Hello(string name) { throw Error; }
        }

        [Theory]
        [InlineData(typeof(FileNotFoundException), "文件没有找到...")]
        [InlineData(typeof(InvalidOperationException), "记录异常")]
        public void ThrowsAdviceTakesTheClosestOverloadAndRethrows(Type errorType, string logged)
        {
            var memory = new MemoryAppender();
            // A memory appender on the advice assembly's log4net repository collects the advice's
            // log events for this test.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(SomeThrowAdvice).Assembly), memory);
            var error = (Exception)Activator.CreateInstance(errorType);
            var factory = new ProxyFactory(new Thrower { Error = error });
            factory.AddAdvice(new SomeThrowAdvice());
            var caught = Record.Exception(() => ((IHello)factory.GetProxy()).Hello("x"));
            Assert.Same(error, caught);
            var events = memory.GetEvents();
            // FileNotFoundException selects the more specific advice overload, with its own
            // message; other exceptions get the general message. Either way, exactly one event is
            // logged, and it carries the exception.
            Assert.Equal(logged, Assert.Single(events).RenderedMessage);
            Assert.Same(error, events[0].ExceptionObject);
        }
    }
}
