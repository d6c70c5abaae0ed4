/*
 * Holds one page of transaction history read by Json.NET: the "rows" list plus the "page" number
 * and "total" count, none of them required.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace PayGuardian
{
    public class HistoryResponse
    {
        [JsonProperty(PropertyName = "rows",Required = Required.Default)]
        public List<TxnData> TxnDatas { get; set; }

        [JsonProperty(PropertyName = "page", Required = Required.Default)]
        public int Page { get; set; }

        [JsonProperty(PropertyName = "total", Required = Required.Default)]
        public int Total { get; set; }
    }
}
