namespace CMS.Base
{
    /// <summary>
    /// Base class of the helper <typeparamref name="THelper"/>, whose static methods call <see cref="HelperObject"/>.
    /// </summary>
    /// <typeparam name="THelper">Helper type</typeparam>
    public abstract class AbstractHelper<THelper> : AbstractHelper
        where THelper : AbstractHelper<THelper>, new()
    {
        #region "Variables"

        private static THelper mHelperObject;

        #endregion


        #region "Properties"

        /// <summary>
        /// Implementation of the helper.
        /// </summary>
        protected static THelper HelperObject
        {
            get
            {
                return mHelperObject ?? (mHelperObject = new THelper());
            }
        }

        #endregion


        #region "Methods"

        /// <summary>
        /// Sets this object as the implementation of the helper.
        /// </summary>
        public override void SetAsDefaultHelper()
        {
            mHelperObject = (THelper)this;
        }

        #endregion
    }
}
