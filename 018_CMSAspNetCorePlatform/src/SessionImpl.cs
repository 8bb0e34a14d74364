using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Session;

using CMS.Base.Internal;

namespace CMS.AspNetCore.Platform;

/// <summary>
/// ASP.NET Core base sessions implementation
/// </summary>
internal class SessionImpl : CMS.Base.Internal.ISession
{
    /// <summary>
    /// HttpContext
    /// </summary>
    private readonly HttpContext mContext;


    /// <summary>
    /// Constructor
    /// </summary>
    public SessionImpl(HttpContext context)
    {
        mContext = context;
    }


    /// <summary>
    /// Gets an enumeration of Session keys
    /// </summary>
    public IEnumerable<string> Keys => mContext.Session.Keys;


    /// <summary>
    /// Gets session ID
    /// </summary>
    public string SessionID => mContext.Session.Id;


    /// <summary>
    /// Gets a value indicating whether session is read only
    /// </summary>
    public bool IsReadOnly => false;


    /// <summary>
    /// Gets or sets the indexer
    /// </summary>
    /// <param name="name">Variable name</param>
    public object this[string name]
    {
        get => mContext.Session.GetString(name);
        set
        {
            string val = (value as string) ?? Convert.ToString(value);
            mContext.Session.SetString(name, val);
        }
    }


    /// <summary>
    /// Clears and deletes the current session
    /// </summary>
    public void Clear()
    {
        mContext.Session.Clear();
    }


    /// <summary>
    /// Removes a session value
    /// </summary>
    /// <param name="name">Variable name</param>
    public void Remove(string name)
    {
        mContext.Session.Remove(name);
    }


    /// <summary>
    /// Abandons and deletes the current user session
    /// </summary>
    public void Abandon()
    {
        mContext.Session.Clear();
        mContext.Response.Cookies.Delete(SessionDefaults.CookieName);
    }
}
