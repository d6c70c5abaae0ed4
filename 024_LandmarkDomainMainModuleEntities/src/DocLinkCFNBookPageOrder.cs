/*
 * Eight distinct display orders numbered 0 to 7; the names at the end take 4 to 7 rather than
 * reusing earlier values.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocLinkCFNBookPageOrder
    {

        OnlyShowWhatUserEntered,

        ShowBothCFNFirst,

        ShowBothBookPageFirst,

        ShowBothKeyPunchedItemFirst,
        // names the application services use
        UseCFNandBookPageSeparate,
        None,
        CFNBookPage,
        BookPageCFN,
    }
}
