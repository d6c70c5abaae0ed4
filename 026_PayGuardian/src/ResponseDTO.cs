/*
 * Outer JSON envelope whose "transactionHistoryResponseDTO" member carries the paged history.
 */
using Newtonsoft.Json;

namespace PayGuardian {
    public class ResponseDTO {
        [JsonProperty(PropertyName = "transactionHistoryResponseDTO")]
        public HistoryResponse historyResponse { get; set; }
    }
}
