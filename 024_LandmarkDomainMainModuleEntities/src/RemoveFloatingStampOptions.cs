/*
 * Floating stamp choices; AlwaysKeep is zero, so unset values read AlwaysKeep.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum RemoveFloatingStampOptions
    {
        AlwaysKeep,
        AlwaysRemove,
        PromptEachTime
    }
}
