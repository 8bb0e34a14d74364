namespace CMS.DataEngine
{
    /// <summary>
    /// Structure of a data class: its columns, primary key, etc.
    /// </summary>
    public class ClassStructureInfo
    {
    }
}
