namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Units of an email type's SendInterval: a number followed by one character, "3d" is three days.
    /// </summary>
    public static class DateInterval
    {
        public const string Day = "d";
        public const string Month = "m";
        public const string Year = "y";
    }

    /// <summary>
    /// Document.Category values the data layer filters on (the same numbers as DocumentCategory).
    /// </summary>
    public static class DocumentCategoryType
    {
        public const int Misc = (int)DocumentCategory.Misc;
        public const int MarriageApplication = (int)DocumentCategory.Marriage;
    }
}

namespace Landmark.Domain.MainModule.Entities.Spec
{
    /// <summary>
    /// Document.RedactStatus: 2 is suppressed (the document is skipped by redaction).
    /// </summary>
    public enum RedactStatusType
    {
        Unstarted = 0,
        Submitted = 1,
        Suppressed = 2
    }
}
