using System.Web.UI;

namespace CMS.Base.Web.UI
{
    /// <summary>
    /// Extends a control: the extender is initialized with the control and adds its handlers in <see cref="OnInit"/>.
    /// </summary>
    /// <typeparam name="TControl">Type of the extended control</typeparam>
    public abstract class ControlExtender<TControl>
        where TControl : Control
    {
        /// <summary>
        /// Extended control.
        /// </summary>
        public TControl Control
        {
            get;
            private set;
        }


        /// <summary>
        /// Initializes the extender with the control.
        /// </summary>
        /// <param name="control">Extended control</param>
        public void Init(TControl control)
        {
            Control = control;
            OnInit();
        }


        /// <summary>
        /// Initializes the extender.
        /// </summary>
        public abstract void OnInit();
    }
}
