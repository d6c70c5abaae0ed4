namespace Landmark.Infrastructure.CrossCutting.Utility.Content
{
    public static class ApplicationConstants
    {
        /// <summary>
        /// The PDF library's redistribution licence key. No key ships with the source: the
        /// licence is installed with the product.
        /// </summary>
        public static readonly string abcLicense11 = string.Empty;
    }
}
