using System.Web;

namespace Kentico.Web.Mvc
{
    /// <summary>
    /// HTML content which is written to the response as it is, without further encoding.
    /// </summary>
    public interface IHtmlContentProxy : IHtmlString
    {
    }
}
