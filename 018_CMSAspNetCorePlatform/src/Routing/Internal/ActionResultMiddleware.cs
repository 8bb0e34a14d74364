using CMS.Base;
using CMS.Base.Routing;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;

namespace CMS.AspNetCore.Platform.Routing.Internal;

/// <summary>
/// Produces the response according to the action result provided by the routing service.
/// </summary>
public class ActionResultMiddleware
{
    private readonly Type mServiceType;
    private readonly IActionResultExecutor[] mExecutors;


    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="next">The next middleware in the pipeline.</param>
    /// <param name="actionResultServiceType">The type of <see cref="IActionResultService"/> (Can be changed via <see cref="Service"/>)</param>
    /// <param name="executors">Provides processing of results according to their type.</param>
    public ActionResultMiddleware(RequestDelegate next, Type actionResultServiceType, IEnumerable<IActionResultExecutor> executors)
    {
        mExecutors = executors?.ToArray() ?? throw new ArgumentNullException(nameof(executors));

        if (actionResultServiceType == null)
        {
            throw new ArgumentNullException(nameof(actionResultServiceType));
        }

        if (typeof(IActionResultService).IsAssignableFrom(actionResultServiceType))
        {
            mServiceType = actionResultServiceType;
        }
        else
        {
            throw new ArgumentException($"The \"{actionResultServiceType.FullName}\" cannot be used as type for routing service.");
        }
    }


    /// <summary>
    /// Processes the request.
    /// </summary>
    /// <param name="context">The HTTP context.</param>
    public Task InvokeAsync(HttpContext context)
    {
        var service = (IActionResultService)context.RequestServices.GetRequiredService(mServiceType);

        using (new DebugContextScope("COREMVC:" + service.GetType().Name))
        {
            CMSActionResult actionResult;

            actionResult = service.GetActionResult();


            var executor = mExecutors.Last(x => x.CanExecute(actionResult));

            return executor.ExecuteAsync(context, actionResult);
        }
   }
}
