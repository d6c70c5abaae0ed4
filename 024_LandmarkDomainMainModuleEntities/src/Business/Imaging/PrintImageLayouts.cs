/*
 * Portrait or Landscape for printed images; Portrait is zero, the default.
 */
namespace Landmark.Domain.MainModule.Entities.Business.Imaging
{

    public enum PrintImageLayouts
    {
        Portrait,
        Landscape
    }
}
