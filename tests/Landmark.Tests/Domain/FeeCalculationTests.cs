using System;
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    [Collection("FeesAndPayments")]
    public class FeeCalculationTests
    {
        [Fact]
        public void ACurrentInterestRateWithNoEndDate_CountsInTheInterestSums()
        {
            var saved = new object[] { FeeCalculation.Rates, FeeCalculation.Settings };
            try
            {
                FeeCalculation.Rates = new List<Rate> { new Rate { RateType = "interest", StartEffectiveDate = new DateTime(2020, 1, 1), RateValue = 1.5m } };
                FeeCalculation.Settings = new List<Setting>
                {
                    new Setting { SettingKey = "JurisdictionRateDate", SettingValue = "RecordDate" },
                    new Setting { SettingKey = "DocumentPaymentDate", SettingValue = "FilingDate" },
                };
                var doc = new Document { RecordDate = new DateTime(2024, 1, 15), FilingDate = new DateTime(2024, 6, 15) };

                Assert.Equal(7.5m, FeeCalculation.GetTotalInterestRate(doc));
                Assert.Equal(7.5m, FeeCalculation.GetTotalInterestRate(doc, "RecordDate", "FilingDate", "interest"));
                Assert.Equal(4.5m, FeeCalculation.GetTotalInterestRateRolling30Days(doc, "RecordDate", "FilingDate", "interest"));
            }
            finally
            {
                FeeCalculation.Rates = (List<Rate>)saved[0];
                FeeCalculation.Settings = (List<Setting>)saved[1];
            }
        }

        [Fact]
        public void AFeeVariableNamingItsOwnFee_TakesTheFeesTotal()
        {
            var saved = FeeCalculation.Fees;
            try
            {
                FeeCalculation.Fees = new List<Fee>();
                var fee = DocumentFee.CreateNew();
                fee.ProgramControl = "REC";
                var baseLine = DocumentFeeDisbursement.CreateNew();
                baseLine.VariableName = "Base";
                baseLine.Overriden = true;
                baseLine.OverridenAmount = 10m;
                baseLine.AddToTotal = true;
                var ownTotal = DocumentFeeDisbursement.CreateNew();
                ownTotal.VariableName = "Fee:REC";
                ownTotal.DisplayOrder = 1;
                fee.DocumentFeeDisbursements.Add(baseLine);
                fee.DocumentFeeDisbursements.Add(ownTotal);
                var doc = new Document();
                doc.DocumentFees.Add(fee);

                FeeCalculation.UpdateFeeVariables(doc, fee);

                Assert.Equal(10m, ownTotal.BaseValue);
            }
            finally
            {
                FeeCalculation.Fees = saved;
            }
        }
    }
}
