/*
 * Empty marker attribute that carries no data, only its presence.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class DoNotSerialize : Attribute{}
}
