/*
 * Attribute holding a Min and a Max bound, both doubles.
 */
using System;

namespace CalreTix.Writebacks.Base.Attributes
{
    public class VersionAttribute : Attribute
    {
        public double Min { get; set; }
        public double Max { get; set; }
    }
}
