/*
 * Checks DirectDependence: the console output of DoWork on either side of the id-10 threshold, and
 * the exception CustomerProcessor throws for an id below one.
 */
using System;
using DirectDependence.BusinessLayer;
using DirectDependence.FacadeLayer;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    [Collection("Console")]
    public class DirectDependenceTests
    {
        [Theory]
        [InlineData(9, "Customer Id should be greater than 10\n")]
        [InlineData(10, "Adding new customer ID\nAdded new Customer Id :10\n")]
        public void DoProcessingWorkAddsOnlyIdsFromTen(int id, string expected)
        {
            var output = ProgramRunner.Capture(() => new DoWork().DoProcessingWork(id));
            // The expected texts use \n so that they match on any platform's newline.
            Assert.Equal(expected.Replace("\n", Environment.NewLine), output);
        }

        [Fact]
        public void ProcessorRefusesIdsBelowOne()
        {
            var e = Assert.Throws<Exception>(() => new CustomerProcessor().Add(0));
            Assert.Equal("Customer Id can't be less 1", e.Message);
        }
    }
}
