using CMS.Helpers;

namespace CMS.Base
{
    /// <summary>
    /// Base class of the contexts whose instance is kept for the current request.
    /// </summary>
    /// <typeparam name="TContext">Context type</typeparam>
    public abstract class AbstractContext<TContext>
        where TContext : AbstractContext<TContext>, new()
    {
        /// <summary>
        /// Context of the current request.
        /// </summary>
        public static TContext Current
        {
            get
            {
                string key = typeof(TContext).FullName;

                var context = RequestStockHelper.GetItem(key) as TContext;
                if (context == null)
                {
                    context = new TContext();
                    RequestStockHelper.Add(key, context);
                }

                return context;
            }
        }
    }
}
