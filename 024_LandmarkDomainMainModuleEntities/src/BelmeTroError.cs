using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class BelmeTroError : IBelmeTroError
    {
        public string ErrorDescription { get; set; }
    }
}
