using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

using Azure.AI.TextAnalytics;

using CMS.ComputerVision.Azure.Internal;
using CMS.Core;
using CMS.TextAnalytics.Azure;

using ComputerVisionService;

using NUnit.Framework;

using TextAnalyticsService;

namespace CMS.Modules002to015.Tests
{
    [TestFixture]
    public class AzureServicesTests
    {
        private TextAnalyticsServer mTextAnalytics;
        private ComputerVisionServer mComputerVision;


        [OneTimeSetUp]
        public void StartServices()
        {
            mTextAnalytics = new TextAnalyticsServer("http://127.0.0.1:8193/", "text-key");
            mTextAnalytics.Start();
            mComputerVision = new ComputerVisionServer("http://127.0.0.1:8194/", "vision-key");
            mComputerVision.Start();

            ModulesTestSetup.SetSetting("CMSAzureTextAnalyticsAPIEndpoint", "http://127.0.0.1:8193/");
            ModulesTestSetup.SetSetting("CMSAzureTextAnalyticsAPIKey", "text-key");
            ModulesTestSetup.SetSetting("CMSEnableImageRecognition", "True");
            ModulesTestSetup.SetSetting("CMSAzureComputerVisionAPIEndpoint", "http://127.0.0.1:8194/");
            ModulesTestSetup.SetSetting("CMSAzureComputerVisionAPIKey", "vision-key");
        }


        [OneTimeTearDown]
        public void StopServices()
        {
            mTextAnalytics.Dispose();
            mComputerVision.Dispose();
            ModulesTestSetup.SetRequest(null);
        }


        [Test]
        public void Text_GetsItsSentimentFromTheService()
        {
            var service = Service.Resolve<ISentimentAnalysisService>();

            Assert.AreEqual(TextSentiment.Positive, service.AnalyzeText("I love this. Great work!", "en-US", ModulesTestSetup.SITE_NAME).Sentiment);
            Assert.AreEqual(TextSentiment.Negative, service.AnalyzeText("Det er dårlig.", "nb-NO", ModulesTestSetup.SITE_NAME).Sentiment);
            Assert.Throws<ArgumentException>(() => service.AnalyzeText("Dobrý den.", "cs-CZ", ModulesTestSetup.SITE_NAME));
        }


        [Test]
        public void LongText_IsSentInBatchesAndAveragedByLength()
        {
            string good = String.Concat(Enumerable.Repeat("This is good. ", 300));
            string bad = String.Concat(Enumerable.Repeat("That was bad! ", 100));

            var sentiment = Service.Resolve<ISentimentAnalysisService>().AnalyzeText(good + bad, "en", ModulesTestSetup.SITE_NAME);

            Assert.AreEqual(TextSentiment.Mixed, sentiment.Sentiment);
            Assert.AreEqual(400, sentiment.Sentences.Count);
            Assert.Greater(sentiment.ConfidenceScores.Positive, sentiment.ConfidenceScores.Negative);
        }


        [Test]
        public void Image_GetsADescriptionFromTheService()
        {
            ModulesTestSetup.SetRequest("http://test.local/media/upload");
            var image = new MemoryStream();
            using (var bitmap = new Bitmap(40, 30))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.FromArgb(220, 30, 30));
                }
                bitmap.Save(image, ImageFormat.Png);
            }
            image.Position = 0;

            var service = Service.Resolve<IImageRecognitionService>();

            Assert.AreEqual("a red image", service.GetImageDescriptionAsync(image).Result);
            Assert.IsNull(service.GetImageDescriptionAsync(new MemoryStream(new byte[] { 1, 2, 3 })).Result, "not an image");
        }
    }
}
