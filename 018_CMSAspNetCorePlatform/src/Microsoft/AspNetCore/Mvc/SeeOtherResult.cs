using System.Threading.Tasks;

using Microsoft.Net.Http.Headers;

namespace Microsoft.AspNetCore.Mvc
{
    /// <summary>
    /// Adds the Location header to the StatusCodeResult.
    /// </summary>
    internal class SeeOtherResult : StatusCodeResult
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeeOtherResult"/> class. The result will have status code 303 and no location.
        /// </summary>
        /// <remarks>This constructor sets the status code to 303 and does not specify a location.
        /// Use this when you need to perform a SeeOther redirect.</remarks>
        public SeeOtherResult()
            : base(303)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeeOtherResult"/> class with the provided location.
        /// </summary>
        /// <param name="location">The location URL to include in the result.</param>
        /// <remarks>This constructor initializes an HTTP SeeOther result, which is typically used to redirect the client to 
        /// a different resource. The status code is set to 303.
        /// </remarks>
        public SeeOtherResult(string location)
            : this()
        {
            Location = location;
        }

        /// <summary>
        /// Gets or sets the URL location associated with the current resource.
        /// </summary>
        /// <remarks>
        /// This property can be used to specify the address of a resource, such as a webpage or file.
        /// </remarks>
        public string Location
        {
            get;
            set;
        }

        /// <inheritdoc />
        public override Task ExecuteResultAsync(ActionContext context)
        {
            if (!string.IsNullOrWhiteSpace(Location))
            {
                // Add throws if a Location header is already set on the response.
                context.HttpContext.Response.Headers.Add(HeaderNames.Location, Location);
            }

            // The header is added before the base call so it is already present when the status
            // code is applied.
            return base.ExecuteResultAsync(context);
        }
    }
}
