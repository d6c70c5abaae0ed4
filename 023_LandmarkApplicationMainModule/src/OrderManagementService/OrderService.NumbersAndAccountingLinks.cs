/*
 * Assigns sequence numbers to fees, receipts and check requests, extends a web user's paid-to date
 * when an order carries a subscription fee, and drives processing of unprocessed accounting links.
 * Numbering comes in two forms: the FromMemory methods take a SequenceNumber from
 * GetSequenceNumber and keep it in memory, while the others reload the sequence through
 * ByIdWithTransaction, retry up to TimeDelay.DefaultNumberofRetries times, and save it through the
 * global sequence repository. Receipt and check request numbering first run a check that stops a
 * number from being assigned twice. Mail-number sequences also fill certified or registered mail
 * barcode fields on the fee. Accounting link runs log each step through a logger that settings can
 * silence.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using AutoMapper;

using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using FENRIZA.Domain.Core;

namespace Landmark.Application.MainModule.OrderManagementService;

public partial class OrderService : IOrderService, IInitLandmarkConnection
{
    /// <summary>
    /// Passes the fee disbursement straight to the order repository, which computes the GL amount.
    /// </summary>
    public decimal GetGLAmount(DocumentFeeDisbursement fd)
    {
        return _orderRepository.GetGLAmount(fd);
    }

    /// <summary>
    /// Clears the order's Bin in memory only when the repository reports that clearing the stored
    /// bin worked, so a failed clear leaves the order still pointing at its bin.
    /// </summary>
    private void ClearBin(Order order)
    {
        if (_recentOrderRepository.ClearBin(order.Bin))
        {
            order.Bin = null;
        }
    }

    /// <summary>
    /// Extends the order's web user's PaidToDate by the quantity of the subscriber payment fee
    /// found on the order's document fees. It quietly does nothing if the order has no positive
    /// WebUserId, if the fee code setting is empty or matches no fee, or if the web user cannot be
    /// loaded.
    /// </summary>
    public void CheckToUpdateWebUserSubscriptionMonths(ReceiptPostParams entity)
    {
        if (entity.Order.WebUserId.GetValueOrDefault() <= 0)
        {
            return;
        }
        long subscripptionFeeId = 0;
        // The fee code is matched without regard to case, and fees with a null Code never match.
        if (!Setting.GetSubscriberPaymentFeeCode().IsEmpty())
        {
            Fee subFee = _feeRepository.GetAll().FirstOrDefault(t =>
                t.Code?.ToUpper() == Setting.GetSubscriberPaymentFeeCode().ToUpper());
            if (subFee != null)
            {
                subscripptionFeeId = subFee.Id;
            }
        }

        // An Id of zero means no subscription fee was resolved, so there is nothing to count.
        if (subscripptionFeeId == 0)
        {
            return;
        }

        var webUser = _webUserRepository.ById((int)entity.Order.WebUserId);
        if (webUser == null)
        {
            return;
        }

        foreach (var doc in entity.Order.Documents)
        {
            foreach (var docFee in doc.DocumentFees)
            {
                // The break below ends only this document's fee loop, so each document that holds
                // the fee extends the date again.
                if (docFee.FeeId == subscripptionFeeId)
                {
                    var numMonths = 0;
                    // The quantity is formatted with no decimal places and then parsed; if parsing
                    // fails, numMonths stays 0 and the date is left where it is.
                    int.TryParse($"{docFee.Quantity:0}", out numMonths);

                    // Months are added from today when no paid date exists or it has already
                    // passed. For example, a date that expired last month plus a quantity of 3
                    // gives today plus 3 months, not expiry plus 3.
                    var paidToDate = webUser.PaidToDate ?? DateTime.Now;
                    if (paidToDate < DateTime.Now)
                    {
                        paidToDate = DateTime.Now;
                    }

                    paidToDate = paidToDate.AddMonths(numMonths);

                    webUser.PaidToDate = paidToDate;
                    // A user with no level or level 0 is raised to level 1; any higher level is
                    // kept.
                    if ((webUser.SubscriberLevel ?? 0) == 0)
                    {
                        webUser.SubscriberLevel = 1;
                    }

                    // The change is saved here only for external payments; otherwise webUser is
                    // just changed in memory and no save happens in this method.
                    if (entity.ExternalPayment)
                    {
                        _webUserRepository.Modify(webUser);
                        _webUserRepository.UnitOfWork.CommitAndRefreshChanges();
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Works like CheckToUpdateWebUserSubscriptionMonths, step for step, except that it looks up
    /// the fee through the sub-subscriber payment fee code setting. It extends the same PaidToDate
    /// and sets the same SubscriberLevel fields.
    /// </summary>
    public void CheckToUpdateWebUserSubSubscriptionMonths(ReceiptPostParams entity)
    {
        if (entity.Order.WebUserId.GetValueOrDefault() <= 0)
        {
            return;
        }
        long subSubscripptionFeeId = 0;
        if (!Setting.GetSubSubscriberPaymentFeeCode().IsEmpty())
        {
            Fee fee = _feeRepository.GetAll().FirstOrDefault(t =>
                t.Code?.ToUpper() == Setting.GetSubSubscriberPaymentFeeCode().ToUpper());
            if (fee != null)
            {
                subSubscripptionFeeId = fee.Id;
            }
        }

        if (subSubscripptionFeeId == 0)
        {
            return;
        }

        var webUser = _webUserRepository.ById((int)entity.Order.WebUserId);
        if (webUser == null)
        {
            return;
        }

        foreach (var doc in entity.Order.Documents)
        {
            foreach (var docFee in doc.DocumentFees)
            {
                // As in the subscription method, break leaves only the current document's fees, so
                // a later document with the same fee adds more months.
                if (docFee.FeeId == subSubscripptionFeeId)
                {
                    int numMonths = 0;
                    int.TryParse($"{docFee.Quantity:0}", out numMonths);

                    var paidToDate = webUser.PaidToDate ?? DateTime.Now;
                    if (paidToDate < DateTime.Now)
                    {
                        paidToDate = DateTime.Now;
                    }

                    paidToDate = paidToDate.AddMonths(numMonths);

                    webUser.PaidToDate = paidToDate;
                    if ((webUser.SubscriberLevel ?? 0) == 0)
                    {
                        webUser.SubscriberLevel = 1;
                    }

                    if (entity.ExternalPayment)
                    {
                        _webUserRepository.Modify(webUser);
                        _webUserRepository.UnitOfWork.CommitAndRefreshChanges();
                    }

                    break;
                }
            }
        }
    }

    /// <summary>
    /// Web postings are recorded against the shared web cashier account, and all other postings
    /// against the connected user.
    /// </summary>
    private long GetUserIDForCashiering(ReceiptPostParams entity)
    {
        return entity.ComingFromWeb ? WebCashierID : _connection.UserID;
    }

    /// <summary>
    /// Looks up the web cashier's Id once and caches it in _webCashierID. The user name is trimmed
    /// and compared without case against web_cashier.
    /// </summary>
    private long WebCashierID
    {
        get
        {
            if (_webCashierID == 0)
            {
                var user = Users.FirstOrDefault(t => t.UserName.NullSafeTrim().ToLower() == "web_cashier".ToLower());
                if (user != null)
                {
                    _webCashierID = user.Id;
                }
            }

            // Posting cannot go on without a cashier, so a missing user throws here. Because
            // nothing was cached, every later call searches Users again.
            if (_webCashierID == 0)
            {
                throw new Exception("Missing Web_Cashier User - cannot post");
            }

            return _webCashierID;
        }
    }

    /// <summary>
    /// Adds amount to the agent's escrow balance in memory; nothing is saved here. A zero amount or
    /// a null agent changes nothing, and a null balance counts as 0, so null plus 25 gives 25.
    /// Negative amounts reduce the balance.
    /// </summary>
    private void AddToEscrowBalance(Agent agent, decimal amount)
    {
        if (amount == 0M)
        {
            return;
        }

        if (agent == null)
        {
            return;
        }

        if (agent.EscrowBalance == null)
        {
            agent.EscrowBalance = 0;
        }

        agent.EscrowBalance += amount;
    }

    /// <summary>
    /// Numbers each document fee that has a FeeId but no FeeSequenceNumber yet, using the fee
    /// definitions in FeeCalculation.Fees and sequences from GetSequenceNumber. Nothing is saved
    /// here. Fees with no sequence, or whose fee or sequence cannot be found, are skipped and stay
    /// unnumbered.
    /// </summary>
    private void AssignFeeSequenceNumbersFromMemory(Order order)
    {
        TraceLogging.LogInfo("AssignFeeSequenceNumbersFromMemory");
        Fee fee = null;
        SequenceNumber seq = null;

        foreach (var doc in order.Documents)
        {
            foreach (var docFee in doc.DocumentFees)
            {
                // Fees that already carry a number keep it, so running this twice does not use up
                // new numbers.
                if (docFee.FeeId.GetValueOrDefault(0) > 0 && docFee.FeeSequenceNumber.IsEmpty())
                {
                    fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == (long)docFee.FeeId);
                    if (fee != null)
                        if (fee.Id == docFee.FeeId)
                        {
                            if (fee.FeeSequenceId.GetValueOrDefault(0) > 0)
                            {
                                seq = GetSequenceNumber(fee.FeeSequenceId.Value);
                                if (seq != null)
                                {
                                    if (seq.Id == fee.FeeSequenceId)
                                    {
                                        Exception ExitException = null;
                                        bool NotGood = true;
                                        try
                                        {
                                            // If a mail-number sequence is used, the string just
                                            // stored is parsed by CheckToUpdateFeeMailNumbers, so
                                            // the number has to be set before that call.
                                            docFee.FeeSequenceNumber = seq.GetAndAdvanceSequenceNumber().ToString();
                                            CheckToUpdateFeeMailNumbers(docFee, seq);
                                            TraceLogging.LogInfo("AssignFeeSequenceNumbersFromMemory: Fee=" +
                                                                 fee.Description + " Seq #=" +
                                                                 docFee.FeeSequenceNumber);
                                            NotGood = false;
                                            // This continue moves on to the next fee in the same
                                            // document, so every fee with a sequence is numbered.
                                            continue;
                                        }
                                        catch (Exception ex)
                                        {
                                            ExitException = ex;
                                        }

                                        // This point is reached only through the catch, since
                                        // success continues past it. One failure stops the whole
                                        // order, and fees numbered before it keep their numbers.
                                        if (NotGood)
                                        {
                                            if (ExitException != null)
                                            {
                                                throw new Exception(
                                                    "AssignFeeSequenceNumbersFromMemory: Could not assign fee sequence number. For this reason : " +
                                                    ExitException
                                                        .ToString(),
                                                    ExitException);
                                            }
                                            throw new Exception(
                                                "AssignFeeSequenceNumbersFromMemory: Could not assign fee sequence number.");
                                        }
                                    }
                                }
                            }
                        }
                }
            }
        }
    }

    /// <summary>
    /// Same numbering rules as AssignFeeSequenceNumbersFromMemory, but each sequence is reloaded
    /// from the repository, advanced, and marked modified. Saves are held back with PauseUOW until
    /// the finally block.
    /// </summary>
    private void AssignFeeSequenceNumbers(Order order)
    {
        // The caller's PauseUOW value is kept so the finally block can restore it instead of
        // forcing it to false.
        var PauseUOW = _globalSequencNumberRepository.PauseUOW;
        _globalSequencNumberRepository.PauseUOW = true;
        try
        {
            TraceLogging.LogInfo("AssignFeeSequenceNumbers");
            // This list is used only to find the fee's sequence Id. The value that is advanced is
            // always the copy reloaded inside the retry loop.
            List<SequenceNumber> seqs = _globalSequencNumberRepository.GetAll().ToList();
            Fee fee = null;
            SequenceNumber seq = null;

            foreach (var docFee in order.Documents.SelectMany(x => x.DocumentFees))
            {
                if (docFee.FeeId.GetValueOrDefault() > 0 && docFee.FeeSequenceNumber.IsEmpty())
                {
                    fee = FeeCalculation.Fees.Find(t => t.Id == docFee.FeeId);
                    if (fee != null)
                        if (fee.Id == docFee.FeeId)
                        {
                            if (fee.FeeSequenceId.GetValueOrDefault() > 0)
                            {
                                seq = seqs.Find(t => t.Id == (long)fee.FeeSequenceId);
                                if (seq != null)
                                {
                                    if (seq.Id == fee.FeeSequenceId)
                                    {
                                        // need to use retry because we don't have a while loop around save settings
                                        for (var i = 0; i < TimeDelay.DefaultNumberofRetries; i++)
                                        {
                                            try
                                            {
                                                // Each attempt reloads the sequence inside a
                                                // transaction, so a retry starts from the stored
                                                // value rather than from a copy that may have
                                                // advanced in memory.
                                                seq = _globalSequencNumberRepository.ByIdWithTransaction(seq.Id);
                                                docFee.FeeSequenceNumber = seq.GetAndAdvanceSequenceNumber().ToString();
                                                CheckToUpdateFeeMailNumbers(docFee, seq);
                                                TraceLogging.LogInfo("AssignReceiptNumber: Fee=" + fee.Description +
                                                                     " Seq #=" + docFee.FeeSequenceNumber);
                                                _globalSequencNumberRepository.Modify(seq);
                                                break;
                                            }
                                            catch (Exception ex)
                                            {
                                                // Only the last attempt's failure is rethrown;
                                                // earlier failures are dropped and the loop tries
                                                // again. If the retry count is zero or less, the
                                                // loop never runs and the fee stays unnumbered.
                                                if (i == TimeDelay.DefaultNumberofRetries - 1)
                                                {
                                                    throw new Exception(
                                                        "Could not assign fee sequence number. For this reason : " +
                                                        ex
                                                            .ToString(),
                                                        ex);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                }
            }
        }
        finally
        {
            // The commit runs even when an exception is on its way out, so sequences modified
            // before the failure are still saved.
            _globalSequencNumberRepository.PauseUOW = PauseUOW;
            _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
        }
    }

    /// <summary>
    /// Fills the mail barcode fields of a document fee when its sequence code, trimmed and
    /// lowercased, contains mailnumber. A code that also contains certif fills the certified
    /// fields, and any other fills the registered fields.
    /// </summary>
    private void CheckToUpdateFeeMailNumbers(DocumentFee fee, SequenceNumber seq)
    {
        if (seq == null || !seq.Code.NullSafeTrimToLower().Contains("mailnumber"))
        {
            return;
        }

        int seqID = 0;
        int dunsNumber = 0;
        var seqNumber = 0M;
        var isCert = seq.Code.NullSafeTrimToLower().Contains("certif");
        // Failed parses leave 0. A FeeSequenceNumber of 1234 gives seqID 1234 and seqNumber 1234,
        // and these go to BarCodeNumber.CreateNew with the DUNS number setting.
        int.TryParse(Setting.DUNSNumber, out dunsNumber);
        int.TryParse(fee.FeeSequenceNumber, out seqID);
        decimal.TryParse(fee.FeeSequenceNumber, out seqNumber);
        
        var barCodeNumber = BarCodeNumber.CreateNew(isCert, dunsNumber, seqID);
            
        if (isCert)
        {
            fee.CertifiedMailSeq = seqNumber;
            fee.CertifiedMailNumber = barCodeNumber.HumanNumber;
            fee.CertifiedBarCodeNumber = barCodeNumber.BarCode;
        }
        else
        {
            fee.RegisteredMailSeq = seqNumber;
            fee.RegisteredMailNumber = barCodeNumber.HumanNumber;
            fee.RegisteredBarCodeNumber = barCodeNumber.BarCode;
        }
    }

    /// <summary>
    /// Throws if the stored receipt number for this receipt Id is above zero, which guards against
    /// numbering the same receipt twice. A null receipt is looked up as Id 0.
    /// </summary>
    public void ReceiptNumberCheck(Receipt receipt)
    {
        TraceLogging.LogInfo("ReceiptNumberCheck");

        var nextReceiptNum = _recentOrderRepository.GetReceiptNumber(receipt?.Id ?? 0);
        if (nextReceiptNum > 0)
        {
            TraceLogging.LogInfo(string.Format("Attempting to Assign Receipt Number when it is not Zero: {0}",
                nextReceiptNum));
            throw new Exception("Attempting to Assign Receipt Number when it is not Zero.");
        }
    }

    /// <summary>
    /// Takes the receipt sequence through GetSequenceNumber without saving it. The sequence Id is
    /// found lazily by InitGetReceiptSeqID the first time, and a missing sequence leaves the
    /// receipt unnumbered without an error.
    /// </summary>
    public void AssignReceiptNumberFromMemory(Receipt receipt)
    {
        TraceLogging.LogInfo("AssignReceiptNumber");

        ReceiptNumberCheck(receipt);

        if (_recSEQID == 0)
        {
            InitGetReceiptSeqID();
        }

        var seq = GetSequenceNumber(_recSEQID);
        if (seq != null)
        {
            Exception ExitException = null;
            bool NotGood = true;
            try
            {
                receipt.ReceiptNumber = seq.GetAndAdvanceSequenceNumber();
                TraceLogging.LogInfo($"ReceiptNumber Assigned = {receipt.ReceiptNumber}");
                NotGood = false;
            }
            catch (Exception ex)
            {
                ExitException = ex;
            }

            // Reached with NotGood still true only when the assignment threw, and the original
            // exception is kept as the inner exception.
            if (NotGood)
            {
                if (ExitException != null)
                {
                    throw new Exception(
                        "Could not assign receipt number. For this reason : " + ExitException.ToString(),
                        ExitException);
                }

                throw new Exception("Could not assign receipt number.");
            }
        }
    }

    /// <summary>
    /// Finds the sequence whose code, trimmed and without case, is receipt, then reloads, advances,
    /// and commits it within the retry loop. If no such sequence exists, the receipt is left
    /// unnumbered and no exception is raised.
    /// </summary>
    public void AssignReceiptNumber(Receipt receipt)
    {
        TraceLogging.LogInfo("AssignReceiptNumber");

        ReceiptNumberCheck(receipt);

        List<SequenceNumber> seqs = _globalSequencNumberRepository.GetAll().ToList();
        SequenceNumber seq = null;

        foreach (var item in seqs)
        {
            // The interpolation turns a null Code into an empty string, so NullSafeTrim and
            // ToLower never see null.
            if ($"{item.Code}".NullSafeTrim().ToLower() == "receipt")
            {
                seq = item;
                break;
            }
        }

        if (seq == null)
        {
            return;
        }

        // need to use retry because we don't have a while loop around save settings
        for (var i = 0; i < TimeDelay.DefaultNumberofRetries; i++)
        {
            try
            {
                seq = _globalSequencNumberRepository.ByIdWithTransaction(seq.Id);
                receipt.ReceiptNumber = seq.GetAndAdvanceSequenceNumber();
                TraceLogging.LogInfo($"ReceiptNumber Assigned = {receipt.ReceiptNumber}");
                _globalSequencNumberRepository.Modify(seq);
                // Each successful attempt commits right away, so the new number is saved before
                // this method returns.
                _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
                break;
            }
            catch (Exception ex)
            {
                if (i == TimeDelay.DefaultNumberofRetries - 1)
                {
                    throw new Exception(
                        "Could not assign receipt number. For this reason : " + ex.ToString(),
                        ex);
                }
            }
        }
    }

    /// <summary>
    /// Check request version of AssignReceiptNumberFromMemory. CheckRequestNumberCheck runs first,
    /// _CRSEQID is filled lazily by InitGetCheckRequestSeqID, and a missing sequence leaves the
    /// number unset without an error.
    /// </summary>
    public void AssignCheckRequestNumberFromMemory(CheckRequest cr)
    {
        TraceLogging.LogInfo("AssignCheckRequestNumberFromMemory");

        CheckRequestNumberCheck(cr);

        if (_CRSEQID == 0)
        {
            InitGetCheckRequestSeqID();
        }

        var seq = GetSequenceNumber(_CRSEQID);
        if (seq != null)
        {
            Exception ExitException = null;
            bool NotGood = true;
            try
            {
                cr.CheckRequestNumber = seq.GetAndAdvanceSequenceNumber();
                TraceLogging.LogInfo($"Check Request Assigned = {cr.CheckRequestNumber}");
                NotGood = false;
            }
            catch (Exception ex)
            {
                ExitException = ex;
            }

            if (NotGood)
            {
                if (ExitException != null)
                {
                    throw new Exception(
                        "Could not assign check request number. For this reason : " + ExitException.ToString(),
                        ExitException);
                }

                throw new Exception("Could not assign check request number.");
            }
        }
    }

    /// <summary>
    /// Finds the sequence coded checkrequest and assigns from it with the same reload, advance, and
    /// commit steps as AssignReceiptNumber. Errors are handled by tracking state rather than
    /// rethrowing inside the loop.
    /// </summary>
    public void AssignCheckRequestNumber(CheckRequest cr)
    {
        TraceLogging.LogInfo("AssignCheckRequestNumber");

        CheckRequestNumberCheck(cr);

        List<SequenceNumber> seqs = _globalSequencNumberRepository.GetAll().ToList();
        SequenceNumber seq = null;

        foreach (var item in seqs)
        {
            if ($"{item.Code}".NullSafeTrim().ToLower() == "checkrequest")
            {
                seq = item;
                break;
            }
        }

        if (seq != null)
        {
            Exception ExitException = null;
            bool NotGood = true;
            // A failure moves on to the next attempt and success breaks out. After the loop,
            // NotGood shows whether any attempt worked. If the retry count is zero, no attempt
            // runs and the generic exception without an inner exception is thrown.
            for (var i = 0; i < TimeDelay.DefaultNumberofRetries; i++)
            {
                try
                {
                    seq = _globalSequencNumberRepository.ByIdWithTransaction(seq.Id);
                    cr.CheckRequestNumber = seq.GetAndAdvanceSequenceNumber();
                    TraceLogging.LogInfo($"CheckRequest Assigned = {cr.CheckRequestNumber}");
                    _globalSequencNumberRepository.Modify(seq);
                    _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
                    NotGood = false;
                }
                catch (Exception ex)
                {
                    ExitException = ex;
                    continue;
                }

                break;
            }

            if (NotGood)
            {
                if (ExitException != null)
                {
                    throw new Exception(
                        "Could not assign check request number. For this reason : " + ExitException.ToString(),
                        ExitException);
                }

                throw new Exception("Could not assign check request number.");
            }
        }
    }

    /// <summary>
    /// Loads GL lines and accounting links into each of the order's check requests, in place.
    /// </summary>
    public void LoadCheckRequests(Order order)
    {
        foreach (var cr in order.CheckRequests)
        {
            LoadCheckRequest(cr);
        }
    }

    /// <summary>
    /// Overwrites both collections on the given instance with fresh repository data and returns
    /// that same instance.
    /// </summary>
    public CheckRequest LoadCheckRequest(CheckRequest cr)
    {
        cr.ReceiptGLs = _recentOrderRepository.GetCheckRequestGLs(cr.Id);
        cr.AccountingLinks = _receiptsForOrderRepository.GetCheckRequestAccountingLinks(cr.Id);
        return cr;
    }

    public List<AccountingLink> GetUnProcessedAccountingLinks()
    {
        return _receiptsForOrderRepository.GetUnProcessedAccountingLinks();
    }

    /// <summary>
    /// Writes one Accounting log entry and commits it at once, so each message costs a separate
    /// save. NoLogging silences everything, and ImportantLogging lets through only important or
    /// error messages.
    /// </summary>
    private void WriteToAccountingLinkLog(string message, bool important = false, bool error = false)
    {
        if (Setting.NoLogging)
        {
            return;
        }

        if (!error && !important && Setting.ImportantLogging)
        {
            return;
        }

        var log = LogInfo.CreateNew(message, "Accounting");
        // Errors are marked with the ERROR category so they can be told apart from normal
        // Accounting entries.
        if (error)
        {
            log.LogCategory = "ERROR";
        }

        _logInfoRepository.Add(log);
        _logInfoRepository.UnitOfWork.CommitAndRefreshChanges();
    }

    /// <summary>
    /// Processes every unprocessed accounting link in order, logging the start, the count, each
    /// link and the end. Every path returns true, including when the online service is off and when
    /// an exception occurs.
    /// </summary>
    public bool CheckToProcessAccountingLinks()
    {
        try
        {
            if (!Setting.OnLineAccountingServiceActive)
            {
                return true;
            }

            WriteToAccountingLinkLog("CheckToProcessAccountingLinks: Start", false, false);

            var links = GetUnProcessedAccountingLinks();
            // The count is computed only for the progress messages, for example Processing 2 of 5.
            var totalCount = links?.Count ?? 0;
            var count = 0;

            WriteToAccountingLinkLog(string.Format("CheckToProcessAccountingLinks: Link Count = {0}", totalCount), false,
                false);
            foreach (var link in links)
            {
                count++;
                WriteToAccountingLinkLog(
                    string.Format(
                        "CheckToProcessAccountingLinks: Processing {0} of {1} - (LinkID={2}, CheckID={3}, VoidFlag={4}, Action={5})",
                        count,
                        totalCount,
                        link.Id, link.CheckId, link.VoidFlag.NullSafeTrim(), link.LinkType), false, false);
                ProcessAccountingLink(link);
            }

            WriteToAccountingLinkLog("CheckToProcessAccountingLinks: End", false, false);

            return true;
        }
        catch (Exception ex)
        {
            WriteToAccountingLinkLog(ex.ToString(), true, true);
            return true;
        }
    }
}
