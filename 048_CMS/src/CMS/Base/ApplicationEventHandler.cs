using System;

namespace CMS.Base
{
    /// <summary>
    /// Handler of an application event.
    /// </summary>
    public class ApplicationEventHandler : SimpleHandler<ApplicationEventHandler, EventArgs>
    {
    }
}
