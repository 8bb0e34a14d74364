using System;
using System.Data;
using System.Net;

using CMS.Helpers;
using CMS.WorkflowEngine;


namespace CMS.DataCom
{
    public class StepCredentialProvider : ICredentialProvider
    {
        private const string DATACOMUSERNAME = "datacomusername";
        private const string DATACOMPASSWORD = "datacompassword";

        private readonly WorkflowStepInfo mStepInfo;


        public StepCredentialProvider(WorkflowStepInfo stepInfo)
        {
            if (stepInfo == null)
            {
                throw new ArgumentNullException(nameof(stepInfo));
            }

            mStepInfo = stepInfo;
        }


        public NetworkCredential GetCredential()
        {
            string username = ValidationHelper.GetString(mStepInfo.StepActionParameters.GetValue(DATACOMUSERNAME), "");
            string password = EncryptionHelper.DecryptData(ValidationHelper.GetString(mStepInfo.StepActionParameters.GetValue(DATACOMPASSWORD), ""));

            if (string.IsNullOrEmpty(username) || string.IsNullOrEmpty(password))
            {
                return null;
            }

            return new NetworkCredential()
            {
                UserName = username,
                Password = password
            };
        }


        public void SetCredential(NetworkCredential credential)
        {
            if (credential == null)
            {
                throw new ArgumentNullException(nameof(credential));
            }

            mStepInfo.StepActionParameters.SetValue(DATACOMUSERNAME, credential.UserName);
            mStepInfo.StepActionParameters.SetValue(DATACOMPASSWORD, EncryptionHelper.EncryptData(credential.Password));

            WorkflowStepInfoProvider.SetWorkflowStepInfo(mStepInfo);
        }
    }
}
