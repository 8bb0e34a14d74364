namespace CMS.DataCom
{
    /// <summary>
    /// Factory interface for creating <see cref="EntityAttributeMapperBase"/>.
    /// </summary>
    public interface IEntityAttributeMapperFactory
    {
        /// <summary>
        /// Creates attribute mapper for change data type.
        /// </summary>
        /// <param name="entityAttributeName">Name of attribute.</param>
        /// <param name="entityInfo"><see cref="EntityInfo"/> object.</param>
        EntityAttributeMapperBase CreateEntityAttributeMapper(string entityAttributeName, EntityInfo entityInfo);
    }
}
