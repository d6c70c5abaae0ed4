using System;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class SequenceNumberTests
    {
        [Fact]
        public void ADatedCounterStartedAtZero_AdvancesToTodaysFirstNumber()
        {
            var seq = SequenceNumber.CreateNew();
            seq.Format = "yymmddnnn";

            Assert.Equal(long.Parse(DateTime.Now.ToString("yyMMdd") + "001"), seq.GetAndAdvanceSequenceNumber());
        }
    }
}
