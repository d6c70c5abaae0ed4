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

        [Fact]
        public void ANullCounter_AdvancesFromZeroLikeTheOtherGetters()
        {
            var book = new SequenceNumber { SequenceNumber1 = null };
            Assert.Equal("1", book.GetAndAdvanceBookSequenceNumber());

            var pages = new SequenceNumber { SequenceNumber1 = null };
            Assert.Equal("0", pages.GetAndAdvanceSequenceNumber(3));
            Assert.Equal("3", pages.GetAndAdvanceSequenceNumber(2));
        }
    }
}
