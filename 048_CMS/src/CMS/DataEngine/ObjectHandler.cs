using CMS.Base;

namespace CMS.DataEngine
{
    /// <summary>
    /// Handler of an event of the info objects of a type.
    /// </summary>
    public class ObjectHandler : AdvancedHandler<ObjectHandler, ObjectEventArgs>
    {
    }
}
