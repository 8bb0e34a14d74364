/*
 * Produces an image caption for the current site when recognition is enabled and configured. Each
 * call checks the per-site settings, shrinks the image until it fits the size limit, then asks the
 * analyzer for a description under a timeout linked to the caller's token. Failures and
 * cancellations are written to the event log and yield null rather than propagating; only a null
 * stream throws. The default constructor reads key, endpoint and confidence once, while the
 * enabled flag and the configuration checks read settings on every call.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

using CMS.Base;
using CMS.Core;
using CMS.Helpers;

[assembly: CMS.RegisterWrapper(typeof(CMS.ComputerVision.Azure.Internal.IImageRecognitionService), typeof(CMS.ComputerVision.Azure.Internal.ImageRecognitionService))]

namespace CMS.ComputerVision.Azure.Internal
{
    public class ImageRecognitionService : IImageRecognitionService
    {
        /// <summary>
        /// Size limit in bytes, compared against the stream length; larger images are resized
        /// first.
        /// </summary>
        internal const int MAX_IMAGE_SIZE = 4194304; // 4 MB
        /// <summary>
        /// Each resize pass scales the width to half.
        /// </summary>
        private const float DEFAULT_RESIZE_COEFFICIENT = 0.5f;

        private const string EVENT_SOURCE = nameof(ImageRecognitionService);
        private const string EVENT_CODE = nameof(GetImageDescriptionAsync);

        private readonly IImageAnalyzer imageAnalyzer;
        private readonly ISiteService siteService;
        private readonly ISettingsService settingsService;
        private readonly IEventLogService eventLogService;
        private readonly IImageResizer imageResizer;

        /// <summary>
        /// Every setting below is looked up under the current site, so results change with the site
        /// in context.
        /// </summary>
        private string CurrentSiteName => siteService.CurrentSite.SiteName;

        private bool IsEnabled => ValidationHelper.GetBoolean(settingsService[CurrentSiteName + "." + ImageRecognitionConstants.ENABLE_IMAGE_RECOGNITION_SETTING_KEY], false);
        private string APIEndpoint => settingsService[CurrentSiteName + "." + ImageRecognitionConstants.IMAGE_RECOGNITION_API_ENDPOINT_SETTING_KEY];
        private string APIKey => settingsService[CurrentSiteName + "." + ImageRecognitionConstants.IMAGE_RECOGNITION_API_KEY_SETTING_KEY];
        /// <summary>
        /// Falls back to 0.25 when the setting is missing or cannot be converted.
        /// </summary>
        private double Confidence => ValidationHelper.GetDoubleSystem(settingsService[CurrentSiteName + "." + ImageRecognitionConstants.IMAGE_RECOGNITION_CONFIDENCE_SETTING_KEY], 0.25);

        /// <summary>
        /// Used to build the cancellation timeout for each analyzer request.
        /// </summary>
        public virtual int TimeoutInterval => 3000; // In miliseconds.
        public virtual string Language { get; set; }

        #region "Constructors"

        public ImageRecognitionService() : this(Service.Resolve<ISiteService>(), Service.Resolve<ISettingsService>(), Service.Resolve<IEventLogService>(), new ImageResizer())
        {
            // Runs after the chained constructor has set settingsService, which the key, endpoint
            // and confidence getters need; these values stay fixed for the lifetime of this
            // instance.
            imageAnalyzer = new ImageAnalyzer(APIKey, APIEndpoint, Confidence);
        }

        internal ImageRecognitionService(IImageAnalyzer imageAnalyzer, ISiteService siteService, ISettingsService settingsService, IEventLogService eventLogService, IImageResizer imageResizer) : this(siteService, settingsService, eventLogService, imageResizer)
        {
            this.imageAnalyzer = imageAnalyzer ?? throw new ArgumentNullException("imageAnalyzer");
        }

        /// <summary>
        /// Shared by both other constructors; it leaves imageAnalyzer for the calling constructor
        /// to set.
        /// </summary>
        private ImageRecognitionService(ISiteService siteService, ISettingsService settingsService, IEventLogService eventLogService, IImageResizer imageResizer)
        {
            this.siteService = siteService ?? throw new ArgumentNullException("siteService");
            this.eventLogService = eventLogService ?? throw new ArgumentNullException("eventLogService");
            this.imageResizer = imageResizer ?? throw new ArgumentNullException("imageResizer");
            this.settingsService = settingsService ?? throw new ArgumentNullException("settingsService");
        }

        #endregion

        public async Task<string> GetImageDescriptionAsync(Stream stream, CancellationToken cancellationToken = default)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            // Disabled or incomplete settings return null without calling the service.
            if (!CheckSettingsConfiguration())
            {
                return null;
            }

            var imageStream = await ResizeImage(stream).ConfigureAwait(false);

            // The linked source cancels when either the TimeoutInterval elapses or the caller's
            // token fires, and both sources are disposed when the call ends.
            using (var timeoutCancellationTokenSource = new CancellationTokenSource(TimeoutInterval))
            {
                using (var combinedCancellation = CancellationTokenSource.CreateLinkedTokenSource(timeoutCancellationTokenSource.Token, cancellationToken))
                {
                    string description = null;

                    try
                    {
                        description = await imageAnalyzer.GetDescriptionForImageAsync(imageStream, Language, combinedCancellation.Token).ConfigureAwait(false);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation from either source lands here and is logged as information,
                        // leaving description null.
                        eventLogService.LogInformation(EVENT_SOURCE, EVENT_CODE, "The request for the image description retrieval has timed out.", siteService.CurrentSite.SiteID);
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged as an exception with no message, and null is
                        // returned.
                        LogError(null, ex);
                    }

                    return description;
                }
            }            
        }

        private async Task<Stream> ResizeImage(Stream stream)
        {
            var imageStream = stream;
            // Needs a stream that reports Length. For example, a 10 MB image is resized repeatedly
            // while it is still above 4 MB.
            while (imageStream.Length > MAX_IMAGE_SIZE)
            {
                imageStream = await imageResizer.Resize(imageStream, DEFAULT_RESIZE_COEFFICIENT).ConfigureAwait(false);
            }

            return imageStream;
        }

        private bool CheckSettingsConfiguration()
        {
            // The endpoint is checked before the key, so when both are missing only the endpoint
            // error is logged.
            if (IsEnabled)
            {
                if (String.IsNullOrEmpty(APIEndpoint))
                {
                    LogError("The Computer Vision API Endpoint is not configured.");
                    return false;
                }

                if (String.IsNullOrEmpty(APIKey))
                {
                    LogError("The Computer Vision API Key is not configured.");
                    return false;
                }

                return true;
            }

            return false;
        }

        private void LogError(string message, Exception exception = null)
        {
            // Reads the site ID at logging time, so a current site must be available.
            int siteID = siteService.CurrentSite.SiteID;

            if (exception != null)
            {
                eventLogService.LogException(EVENT_SOURCE, EVENT_CODE, exception, siteID, message);
            }
            else
            {
                eventLogService.LogError(EVENT_SOURCE, EVENT_CODE, message, siteID);
            }
        }
    }
}
