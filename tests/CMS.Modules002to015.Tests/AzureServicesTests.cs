using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;

using Azure.AI.TextAnalytics;

using CMS.ComputerVision.Azure.Internal;
using CMS.Core;
using CMS.DataEngine;
using CMS.TextAnalytics.Azure;

using ComputerVisionService;

using Microsoft.Azure.CognitiveServices.Vision.ComputerVision;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;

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
        public void Image_GetsTheMostConfidentCaptionOfTheAnswerAboveTheThreshold()
        {
            ModulesTestSetup.SetRequest("http://test.local/media/upload");
            var service = Service.Resolve<IImageRecognitionService>();
            var oneColour = Png(Color.FromArgb(220, 30, 30));
            var stripes = Png(Color.FromArgb(220, 30, 30), Color.FromArgb(30, 160, 30), Color.FromArgb(30, 60, 220), Color.Gray, Color.FromArgb(240, 140, 20));

            var captions = Answer(oneColour);
            Assert.AreEqual(captions.OrderByDescending(caption => caption.Confidence).First().Text, service.GetImageDescriptionAsync(new MemoryStream(oneColour)).Result);

            // No caption reaches the default confidence 0.25
            Assert.IsNull(service.GetImageDescriptionAsync(new MemoryStream(stripes)).Result);
        }


        [Test]
        public void NotAnImage_IsLoggedForTheSiteOfTheRequestAfterTheAwaitedCall()
        {
            ModulesTestSetup.SetRequest("http://test.local/media/upload");
            ModulesTestSetup.ClearTables("CMS_EventLog");

            Assert.IsNull(Service.Resolve<IImageRecognitionService>().GetImageDescriptionAsync(new MemoryStream(new byte[] { 1, 2, 3 })).Result);

            var events = ConnectionHelper.ExecuteQuery("SELECT EventType, SiteID FROM CMS_EventLog WHERE Source = 'ImageRecognitionService'", null).Tables[0].Rows;
            Assert.AreEqual(1, events.Count);
            Assert.AreEqual("E", events[0]["EventType"]);
            Assert.AreEqual(ConnectionHelper.ExecuteScalar("SELECT SiteID FROM CMS_Site WHERE SiteName = 'TestSite'", null), events[0]["SiteID"]);
        }


        /// <summary>PNG image of vertical stripes of the colours.</summary>
        private static byte[] Png(params Color[] colours)
        {
            var image = new MemoryStream();
            using (var bitmap = new Bitmap(10 * colours.Length, 30))
            {
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    for (int i = 0; i < colours.Length; i++)
                    {
                        graphics.FillRectangle(new SolidBrush(colours[i]), 10 * i, 0, 10, 30);
                    }
                }
                bitmap.Save(image, ImageFormat.Png);
            }

            return image.ToArray();
        }


        /// <summary>Captions of the service's answer for the image.</summary>
        private static IList<ImageCaption> Answer(byte[] image)
        {
            var client = new ComputerVisionClient(new ApiKeyServiceClientCredentials("vision-key"), Array.Empty<DelegatingHandler>()) { Endpoint = "http://127.0.0.1:8194/" };

            return client.AnalyzeImageInStreamAsync(new MemoryStream(image), new List<VisualFeatureTypes?> { VisualFeatureTypes.Description }).Result.Description.Captions;
        }
    }
}
