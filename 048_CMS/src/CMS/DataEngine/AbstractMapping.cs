using System;

namespace CMS.DataEngine
{
    /// <summary>
    /// Base class of the serializable mappings between the objects of an outside system and the CMS objects.
    /// </summary>
    [Serializable]
    public abstract class AbstractMapping
    {
    }
}
