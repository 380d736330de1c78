/*
 * Exercises the SpringSample layers directly, wired by hand without a container, and compares what
 * they print. Carriage returns are removed so the expected text uses "\n" on any platform.
 */
using System;
using SpringSample.BusinessLayer;
using SpringSample.DataLayer;
using SpringSample.FacadeLayer;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    [Collection("Console")]
    public class SpringSampleTests
    {
        static string Run(Action action) => ProgramRunner.Capture(action).Replace("\r", "");

        [Theory]
        [InlineData(10, "Adding new customer ID\nAdded new Customer Id :10\n")]
        [InlineData(9, "Customer Id should be greater than 10\n")]
        public void DoProcessingWorkAddsOnlyIdsFromTen(int id, string expected)
        {
            // The nested dependencies, Search and Customer, must be set by hand, because no
            // container fills them in here.
            var work = new DoWork(new CustomerValidate { Search = new Search() },
                                  new CustomerProcessor { Customer = new Customer() });
            Assert.Equal(expected, Run(() => work.DoProcessingWork(id)));
        }

        [Fact]
        public void CustomerProcessorRejectsIdUnderOne()
        {
            var processor = new CustomerProcessor { Customer = new Customer() };
            Exception e = null;
            // Record.Exception keeps the throw inside the captured action, so the console is
            // restored and the test can show that nothing was printed before the rejection.
            var output = Run(() => e = Record.Exception(() => processor.Add(0)));
            Assert.Equal("Customer Id can't be less 1", e.Message);
            Assert.Equal("", output);
        }
    }
}
