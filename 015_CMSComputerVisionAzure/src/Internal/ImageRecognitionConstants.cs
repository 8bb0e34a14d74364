/*
 * Holds the settings key names for image recognition; the service prefixes each with the current
 * site name and a dot to read per-site values.
 */
namespace CMS.ComputerVision.Azure.Internal
{
    public static class ImageRecognitionConstants
    {
        public const string ENABLE_IMAGE_RECOGNITION_SETTING_KEY = "CMSEnableImageRecognition";
        public const string IMAGE_RECOGNITION_API_ENDPOINT_SETTING_KEY = "CMSAzureComputerVisionAPIEndpoint";
        public const string IMAGE_RECOGNITION_API_KEY_SETTING_KEY = "CMSAzureComputerVisionAPIKey";
        public const string IMAGE_RECOGNITION_CONFIDENCE_SETTING_KEY = "CMSAzureComputerVisionConfidence";
    }
}
