/*
 * Three pull rules numbered 0 to 2; No equals PullIfNoExisting and Replace equals Always.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum DocLinkPullRepeatingLegals
    {

        Never,

        PullIfNoExisting,

        Always,
        No = PullIfNoExisting,
        Replace = Always,
    }
}
