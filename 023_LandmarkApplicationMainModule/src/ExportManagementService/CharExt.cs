namespace Landmark.Application.MainModule.ExportManagementService
{
    /// <summary>
    /// Character tests for the Talnofen export's legal fields.
    /// </summary>
    public static class CharExt
    {
        public static bool IsAllLettersOrDigitsOrAmpersign(char c)
        {
            return char.IsLetterOrDigit(c) || c == '&';
        }
    }
}
