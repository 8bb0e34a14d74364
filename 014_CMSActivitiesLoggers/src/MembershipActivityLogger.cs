/*
 * Logs login and registration activities for a named user, skipping users that can't be found or
 * whose settings turn activity logging off. Both paths look up the user, resolve a contact ID
 * through ModuleCommands, wrap user, document and contact in an activity initializer, and pass it
 * to the activity log service. The shorter overloads forward to the fullest one with a null
 * document, and registration defaults the view model check to true. The assembly attribute
 * registers this class as the implementation of the interface.
 */
using System;

using CMS.Base;
using CMS.DataEngine;
using CMS.Membership;

[assembly: CMS.RegisterWrapper(typeof(CMS.Activities.Loggers.IMembershipActivityLogger), typeof(CMS.Activities.Loggers.MembershipActivityLogger))]

namespace CMS.Activities.Loggers
{
    /// <summary>
    /// Service for logging membership activities.
    /// </summary>
    public class MembershipActivityLogger : IMembershipActivityLogger
    {
        private readonly IActivityLogService activityLogService;
        private readonly IUserInfoProvider userInfoProvider;


        /// <summary>
        /// Creates a new instance of <see cref="MembershipActivityLogger"/>
        /// </summary>
        public MembershipActivityLogger(IActivityLogService activityLogService, IUserInfoProvider userInfoProvider)
        {
            // Null dependencies are rejected here, so a bad registration fails at construction
            // rather than on the first logging call.
            this.activityLogService = activityLogService ?? throw new ArgumentNullException(nameof(activityLogService));
            this.userInfoProvider = userInfoProvider ?? throw new ArgumentNullException(nameof(userInfoProvider));
        }


        /// <inheritdoc />
        void IMembershipActivityLogger.LogLogin(string userName)
        {
            ((IMembershipActivityLogger)this).LogLogin(userName, null);
        }


        /// <inheritdoc />
        void IMembershipActivityLogger.LogLogin(string userName, ITreeNode currentDocument)
        {
            var userInfo = userInfoProvider.Get(userName);
            // An unknown user name or a user who opted out of activity logging ends the call
            // silently, with no activity and no exception.
            if ((userInfo == null) || !userInfo.UserSettings.UserLogActivities)
            {
                return;
            }

            var contactId = ModuleCommands.OnlineMarketingGetUserLoginContactID(userInfo);

            var initializer = new UserLoginActivityInitializer(userInfo, currentDocument, contactId);

            // Login always asks the service to run the view model check, unlike registration.
            activityLogService.Log(initializer, true);
        }


        /// <inheritdoc />
        void IMembershipActivityLogger.LogRegistration(string userName)
        {
            ((IMembershipActivityLogger)this).LogRegistration(userName, null);
        }


        /// <inheritdoc />
        void IMembershipActivityLogger.LogRegistration(string userName, ITreeNode currentDocument)
        {
            ((IMembershipActivityLogger)this).LogRegistration(userName, currentDocument, true);
        }


        /// <inheritdoc />
        void IMembershipActivityLogger.LogRegistration(string userName, ITreeNode currentDocument, bool checkViewModel)
        {
            var userInfo = userInfoProvider.Get(userName);
            if ((userInfo == null) || !userInfo.UserSettings.UserLogActivities)
            {
                return;
            }

            var contactId = ModuleCommands.OnlineMarketingGetUserLoginContactID(userInfo);

            var initializer = new RegistrationActivityInitializer(userInfo, currentDocument, contactId);

            // The check flag comes from the caller, and both shorter registration overloads pass
            // true.
            activityLogService.Log(initializer, checkViewModel);
        }
    }
}
