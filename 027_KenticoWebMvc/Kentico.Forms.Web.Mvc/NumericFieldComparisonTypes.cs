namespace Kentico.Forms.Web.Mvc
{
    /// <summary>
    /// Comparisons of a numeric field with a value.
    /// </summary>
    public enum NumericFieldComparisonTypes
    {
        IsEqualTo,
        IsNotEqualTo,
        IsLessThan,
        IsLessThanOrEqualTo,
        IsGreaterThan,
        IsGreaterThanOrEqualTo
    }
}
