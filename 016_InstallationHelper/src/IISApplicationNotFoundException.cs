/*
 * Declares two exception types that add no members to Exception, so callers can tell them apart
 * only by type.
 */
using System;

namespace InstallationHelper
{
    public class IISSiteNotFoundException : Exception
    {
    }


    public class IISApplicationNotFoundException : Exception
    {
    }
}
