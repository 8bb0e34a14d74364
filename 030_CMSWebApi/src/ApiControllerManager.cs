using System;
using System.Collections.Generic;

namespace CMS.WebApi
{
    /// <summary>
    /// Keeps the Web API controller types that the application serves.
    /// </summary>
    public class ApiControllerManager
    {
        #region "Variables"

        private readonly HashSet<Type> mControllerTypes = new HashSet<Type>();

        #endregion


        #region "Properties"

        /// <summary>
        /// Manager of the application.
        /// </summary>
        public static ApiControllerManager Current
        {
            get;
        } = new ApiControllerManager();

        #endregion


        #region "Methods"

        /// <summary>
        /// Registers the controller type.
        /// </summary>
        /// <param name="controllerType">Controller type</param>
        public void RegisterController(Type controllerType)
        {
            lock (mControllerTypes)
            {
                mControllerTypes.Add(controllerType);
            }
        }


        /// <summary>
        /// Returns the registered controller types.
        /// </summary>
        public ICollection<Type> GetControllerTypes()
        {
            lock (mControllerTypes)
            {
                return new List<Type>(mControllerTypes);
            }
        }

        #endregion
    }
}
