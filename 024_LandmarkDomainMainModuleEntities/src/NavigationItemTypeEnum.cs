/*
 * Unit of navigation: Book, Page or CFN, numbered 0 to 2.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum NavigationItemTypeEnum
    {
        Book,
        Page,
        CFN
    }
}
