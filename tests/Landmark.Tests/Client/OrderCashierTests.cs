using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Client
{
    /// <summary>
    /// The order screen's fee and cashier steps: the fee tables the order screen now loads (as
    /// Main.DomainServiceCalls.InitFeeCalculationClass does) drive the fees of a document type,
    /// and the receipt's payments are balanced before the post.
    /// </summary>
    [Collection("OrderService")]
    public class OrderCashierTests
    {
        static Fee FlatFee(long id, string description, decimal amount)
        {
            var fee = new Fee { Id = id, Description = description, ProgramControl = description.ToLower(), Active = true };
            fee.FeeDisbursements.Add(new FeeDisbursement { Id = id * 10, VariableName = "amount", FormulaFunction = amount.ToString(), AddToTotal = true, Disburse = true, DisplayOrder = 1 });
            return fee;
        }

        // the fee tables, loaded as InitFeeCalculationClass loads them; restored afterwards, since
        // the application services keep theirs in the same statics
        static void WithFeeTables(System.Action test, params PaymentType[] paymentTypes)
        {
            var saved = new object[] { FeeCalculation.Fees, FeeCalculation.DocTypeFees, FeeCalculation.PaymentTypes, FeeCalculation.Settings };
            try
            {
                FeeCalculation.Fees = new List<Fee> { FlatFee(1, "Deed", 10), FlatFee(2, "Pages", 4), FlatFee(3, "Lien", 25) };
                FeeCalculation.DocTypeFees = new List<DocumentTypeFee>
                {
                    new DocumentTypeFee { Id = 1, DocumentTypeId = 100, FeeId = 1 },
                    new DocumentTypeFee { Id = 2, DocumentTypeId = 100, FeeId = 2 },
                    new DocumentTypeFee { Id = 3, DocumentTypeId = 200, FeeId = 3 },
                };
                FeeCalculation.PaymentTypes = paymentTypes.ToList();
                FeeCalculation.Settings = new List<Setting> { new Setting { Id = 1, SettingKey = "MaxOverageAmount", SettingValue = "100" } };
                test();
            }
            finally
            {
                FeeCalculation.Fees = (List<Fee>)saved[0];
                FeeCalculation.DocTypeFees = (List<DocumentTypeFee>)saved[1];
                FeeCalculation.PaymentTypes = (List<PaymentType>)saved[2];
                FeeCalculation.Settings = (List<Setting>)saved[3];
            }
        }

        static Order OrderOfType(long docTypeId)
        {
            var order = Order.CreateNew();
            order.Id = 7;
            var doc = order.AddDocument();
            doc.DocumentTypeId = docTypeId;
            FeeCalculation.DocumentTypeChanged(order, doc, 0, docTypeId);
            return order;
        }

        [Fact]
        public void ChangingTheDocumentType_SwapsItsFees_AndTheOrderTotalFollows()
        {
            WithFeeTables(() =>
            {
                var order = OrderOfType(200);
                var doc = order.Documents.Single();
                Assert.Equal(25m, order.TotalFees());

                doc.DocumentTypeId = 100;
                FeeCalculation.DocumentTypeChanged(order, doc, 200, 100);

                Assert.Equal(new[] { "Deed", "Pages" }, doc.DocumentFees.Select(f => f.Description).OrderBy(d => d));
                Assert.Equal(14m, order.TotalFees());
            });
        }

        static readonly PaymentType Cash = new PaymentType { Id = 5, Code = "CA", Description = "Cash", ProgramControl = "cash", Active = true };

        // the order screen's post: the order of a document type, its receipt paid in cash
        static ReceiptPostParams PostPaidInCash(decimal amount)
        {
            var order = OrderOfType(100);
            var post = new ReceiptPostParams { Orders = new List<Order> { order }, Receipt = Receipt.CreateNew(order), GLOperation = ReceiptGLOperation.Posting };
            post.Receipt.AddPayment(Cash, amount);
            return post;
        }

        [Fact]
        public void BeforeThePost_CashOverTheFeesIsGivenBackAsChange_SoTheReceiptBalances()
        {
            WithFeeTables(() =>
            {
                var post = PostPaidInCash(20m);
                Assert.False(FeeCalculation.DoesOutofRangeShortageExist(post));
                Assert.False(FeeCalculation.OverageAmountExceeded(post));

                FeeCalculation.PrePost(post);

                var payment = post.Receipt.ReceiptPayments.Single();
                Assert.Equal(0m, post.Balance());
                Assert.Equal(14m, payment.PaymentAmount);
                Assert.Equal(20m, payment.PaymentAmountTendered);
                Assert.Equal(6m, payment.Change);
            }, Cash);
        }

        [Fact]
        public void BeforeThePost_ShortPaymentsBeyondTheAllowedShortageStopIt()
        {
            WithFeeTables(() =>
            {
                var post = PostPaidInCash(10m);

                Assert.True(FeeCalculation.DoesOutofRangeShortageExist(post));
                Assert.Equal("Shortage Amount exceeds limit", Assert.Throws<System.Exception>(() => FeeCalculation.PrePost(post)).Message);
            }, Cash);
        }
    }
}
