// Stand-in for the Google+ API client that part 017 names (not served by any package registry): authentication and the
// Plus service. The API is reached at the address of the GooglePlusApiUrl app setting (or environment variable).
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;

using DotNetOpenAuth.OAuth2;

using Kentico.Google.Apis.Authentication;
using Kentico.Google.Apis.Plus.v1.Data;
using Kentico.Google.Apis.Util;

namespace Kentico.Google.Apis.Util
{
    /// <summary>Text of an enum value.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public string Text { get; private set; }


        public StringValueAttribute(string text)
        {
            Text = text;
        }
    }


    public static class Utilities
    {
        public static string GetStringValue(Enum value)
        {
            var attribute = (StringValueAttribute)Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()), typeof(StringValueAttribute));

            return (attribute != null) ? attribute.Text : value.ToString();
        }


        internal static Uri ApiUrl(string path)
        {
            return new Uri(new Uri(ConfigurationManager.AppSettings["GooglePlusApiUrl"] ?? Environment.GetEnvironmentVariable("GooglePlusApiUrl") ?? "https://www.googleapis.com/"), path);
        }
    }
}


namespace Kentico.Google.Apis.Authentication
{
    /// <summary>Adds the authentication to the API requests.</summary>
    public interface IAuthenticator
    {
        void ApplyAuthenticationToRequest(HttpWebRequest request);
    }
}


namespace Kentico.Google.Apis.Authentication.OAuth2
{
    /// <summary>Authorization server of the API.</summary>
    public static class GoogleAuthenticationServer
    {
        public static AuthorizationServerDescription Description
        {
            get
            {
                return new AuthorizationServerDescription { AuthorizationEndpoint = Utilities.ApiUrl("o/oauth2/auth"), TokenEndpoint = Utilities.ApiUrl("o/oauth2/token") };
            }
        }
    }


    /// <summary>Authenticates the requests with the access token of the state that the authorization function gives.</summary>
    public class OAuth2Authenticator<TClient> : IAuthenticator
        where TClient : WebServerClient
    {
        private readonly TClient mClient;
        private readonly Func<TClient, IAuthorizationState> mAuthorize;
        private IAuthorizationState mState;

        public bool NoCaching { get; set; }


        public OAuth2Authenticator(TClient client, Func<TClient, IAuthorizationState> authorize)
        {
            mClient = client;
            mAuthorize = authorize;
        }


        public void LoadAccessToken()
        {
            mState = mAuthorize(mClient);
        }


        public void ApplyAuthenticationToRequest(HttpWebRequest request)
        {
            if (NoCaching || (mState == null))
            {
                LoadAccessToken();
            }
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + mState?.AccessToken;
        }
    }
}


namespace Kentico.Google.Apis.Plus.v1
{
    /// <summary>Google+ API.</summary>
    public class PlusService
    {
        public enum Scopes
        {
            [StringValue("https://www.googleapis.com/auth/plus.me")]
            PlusMe
        }


        private readonly IAuthenticator mAuthenticator;

        public ActivitiesResource Activities { get; private set; }

        public PeopleResource People { get; private set; }


        public PlusService(IAuthenticator authenticator)
        {
            mAuthenticator = authenticator;
            Activities = new ActivitiesResource(this);
            People = new PeopleResource(this);
        }


        internal T Get<T>(string path)
        {
            var request = (HttpWebRequest)WebRequest.Create(Utilities.ApiUrl(path));
            mAuthenticator.ApplyAuthenticationToRequest(request);
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return new JavaScriptSerializer().Deserialize<T>(reader.ReadToEnd());
            }
        }
    }


    /// <summary>Request of the API whose result <see cref="Fetch"/> reads.</summary>
    public class ServiceRequest<T>
    {
        private readonly PlusService mService;
        private readonly string mPath;


        internal ServiceRequest(PlusService service, string path)
        {
            mService = service;
            mPath = path;
        }


        public T Fetch()
        {
            return mService.Get<T>(mPath);
        }
    }


    public class ActivitiesResource
    {
        public enum Collection
        {
            [StringValue("public")]
            Public
        }


        private readonly PlusService mService;


        internal ActivitiesResource(PlusService service)
        {
            mService = service;
        }


        public ServiceRequest<ActivityFeed> List(string userId, Collection collection)
        {
            return new ServiceRequest<ActivityFeed>(mService, "plus/v1/people/" + Uri.EscapeDataString(userId) + "/activities/" + Utilities.GetStringValue(collection));
        }
    }


    public class PeopleResource
    {
        private readonly PlusService mService;


        internal PeopleResource(PlusService service)
        {
            mService = service;
        }


        public ServiceRequest<PeopleFeed> Search(string query)
        {
            return new ServiceRequest<PeopleFeed>(mService, "plus/v1/people?query=" + Uri.EscapeDataString(query));
        }


        public ServiceRequest<Person> Get(string userId)
        {
            return new ServiceRequest<Person>(mService, "plus/v1/people/" + Uri.EscapeDataString(userId));
        }
    }
}


namespace Kentico.Google.Apis.Plus.v1.Data
{
    public class ActivityFeed
    {
        public IList<Activity> Items { get; set; }
    }


    public class Activity
    {
        public string Published { get; set; }

        public ActivityObject Object { get; set; }
    }


    public class ActivityObject
    {
        public string Content { get; set; }
    }


    public class PeopleFeed
    {
        public IList<Person> Items { get; set; }
    }


    public class Person
    {
        public string Id { get; set; }

        public string DisplayName { get; set; }

        public string Url { get; set; }

        public PersonImage Image { get; set; }
    }


    public class PersonImage
    {
        public string Url { get; set; }
    }
}
