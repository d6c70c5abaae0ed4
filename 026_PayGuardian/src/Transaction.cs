/*
 * Fetches transaction history by HTTPS GET, either parsed into TxnData rows or as raw JSON, and
 * can send a DELETE to the same history endpoint. Both fetch methods take the host from the
 * filter, build the query string with buildQuery and block on the HttpUtil task through Result.
 * Each PaylinkException raised inside, whether for an empty reply or a JSON error, is rewrapped as
 * "Could not connect to server." with the original as inner exception.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PayGuardian
{
    public class Transaction
    {
        public List<TxnData> GetTransactions(TransactionFilter filter)
        {
            string paylinkHost = null;
            string transHistoryUrl = Constanst.PAYLINK_TRANSACTION_HISTORY;
            ResponseDTO rs = null;
            if (filter.PaylinkHostName != null && filter.PaylinkHostName.Length > 1)
            {
                paylinkHost = filter.PaylinkHostName.Contains("https") ? filter.PaylinkHostName : "https://" + filter.PaylinkHostName;
            }
            else
            {
                paylinkHost = "https://pg.gateway.example:8443";
            }

            try
            {
                string querystring = buildQuery(transHistoryUrl, filter);

                // Exceptions surfacing from Result arrive as AggregateException, not
                // PaylinkException, so they pass the catch below unwrapped.
                string result = HttpUtil.Instance.invokeGetService(paylinkHost, querystring).Result;
                if (string.IsNullOrEmpty(result))
                {
                    throw new PaylinkException("Could not connect to server.");
                }
                else {
                    try
                    {
                        rs = JsonConvert.DeserializeObject<ResponseDTO>(result);

                    }
                    catch (JsonSerializationException ex)
                    {
                        throw new PaylinkException("Could not parse response.", ex);
                    }
                    catch (JsonException ex)
                    {
                        throw new PaylinkException("Could not parse response.", ex);
                    }
                }
               
            }
            catch (PaylinkException ex)
            {
                throw new PaylinkException("Could not connect to server.", ex);
            }

            // Returns the rows list of the nested history object; a missing "rows" member leaves
            // it null.
            return rs.historyResponse.TxnDatas;
        }

        /// <summary>
        /// Same host choice and query as GetTransactions, but the response body is returned without
        /// parsing.
        /// </summary>
        public string GetTransactionsWithJson(TransactionFilter filter)
        {
            string paylinkHost = null;
            string transHistoryUrl = Constanst.PAYLINK_TRANSACTION_HISTORY;
            string result = "";
            if (filter.PaylinkHostName != null && filter.PaylinkHostName.Length > 1)
            {
                paylinkHost = filter.PaylinkHostName.Contains("https") ? filter.PaylinkHostName : "https://" + filter.PaylinkHostName;
            }
            else
            {
                paylinkHost = "https://pg.gateway.example:8443";
            }
            try
            {
                string querystring = buildQuery(transHistoryUrl, filter);

                result = HttpUtil.Instance.invokeGetService(paylinkHost, querystring).Result;
                if (string.IsNullOrEmpty(result))
                {
                    throw new PaylinkException("Could not connect to server.");
                }
                
            }
            catch (PaylinkException ex)
            {
                throw new PaylinkException("Could not connect to server.", ex);
            }

            return result;
        }

        /// <summary>
        ///    Use this method at your own risk. Please be certain when calling method.<br>
        /// </summary>
        public void DeleteAll()
        {
            // Always targets the fixed default host with no filter; a false result from the delete
            // call becomes a PaylinkException.
            string paylinkHost = "https://pg.gateway.example:8443";

            string transHistoryUrl = Constanst.PAYLINK_TRANSACTION_HISTORY;

            try
            {
                bool value = HttpUtil.Instance.invokeDeleteService(paylinkHost, transHistoryUrl).Result;
                if (!value)
                {
                    throw new PaylinkException("Could not connect to server.");
                }
            }
            catch (PaylinkException ex)
            {
                throw new PaylinkException("Could not connect to server.", ex);
            }
        }

        /// <summary>
        /// Every parameter is always present, with an empty value when its filter field is null,
        /// and methodName is prefixed with no separator added. Example: TenderType "credit" with
        /// all else null gives methodName +
        /// "tenderType=CREDIT&amp;transactionType=&amp;transFromDate=&amp;transToDate=&amp;gatewayTransID=&amp;authCode=&amp;invoiceNumber=".
        /// </summary>
        private string buildQuery(string methodName, TransactionFilter filter)
        {
            string tenderType = filter.TenderType != null ? "tenderType=" + filter.TenderType.ToUpper() : "tenderType=";
            string transType = filter.TransType != null ? "&transactionType=" + filter.TransType.ToUpper() : "&transactionType=";
            // Every '-' in the date strings is replaced by '/'.
            string transStartDate = filter.TxnDateStart != null ? "&transFromDate=" + filter.TxnDateStart.Replace("-", "/") : "&transFromDate=";
            string transEndDate = filter.TxnDateEnd != null ? "&transToDate=" + filter.TxnDateEnd.Replace("-", "/") : "&transToDate=";
            string gatewayTransID = filter.RefNo != null ? "&gatewayTransID=" + filter.RefNo : "&gatewayTransID=";
            string authCode = filter.AuthCode != null ? "&authCode=" + filter.AuthCode : "&authCode=";
            string invoiceNo = filter.InvoiceNo != null ? "&invoiceNumber=" + filter.InvoiceNo : "&invoiceNumber=";

            return methodName + tenderType + transType + transStartDate + transEndDate + gatewayTransID + authCode + invoiceNo;
        }
    }
}
