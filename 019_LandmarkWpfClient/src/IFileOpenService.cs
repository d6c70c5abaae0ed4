/*
 * Hides file-open prompts behind an interface; each method returns the chosen path as a string.
 */
namespace Landmark.Wpf.Client
{
    public interface IFileOpenService
    {
        string OpenFile();
        string OpenTifFile();
    }
}
