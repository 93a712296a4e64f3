/*
 * Defines an exception type that adds nothing to the base Exception.
 */
using System;

namespace DYMO.Application.AllPlatforms.Interfaces
{
    public class UnableToFixAddressException : Exception
    {
        public UnableToFixAddressException()
            : base()
        {
        }
    }
}
