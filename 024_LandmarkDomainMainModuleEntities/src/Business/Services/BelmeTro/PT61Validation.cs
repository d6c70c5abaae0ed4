namespace Landmark.Domain.MainModule.Entities.Business.Services.BelmeTro
{
    /// <summary>
    /// The state's answer on a PT-61 (transfer tax form) number, with the raw reply kept.
    /// </summary>
    public class PT61Validation
    {
        public string PT61Number { get; set; }
        public bool Valid { get; set; }
        public string CallStatus { get; set; }
        public string NewPT61Number { get; set; }
        public bool Active { get; set; }
        public string Book { get; set; }
        public string Page { get; set; }
        public string RawXML { get; set; }
    }
}
