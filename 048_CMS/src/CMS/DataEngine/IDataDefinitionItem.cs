namespace CMS.DataEngine
{
    /// <summary>
    /// Item of a data definition (a field or a category of a form).
    /// </summary>
    public interface IDataDefinitionItem
    {
    }
}
