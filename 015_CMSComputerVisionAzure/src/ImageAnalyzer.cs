/*
 * Sends an image stream to the Azure Computer Vision service, requesting only the Description
 * feature, then picks one caption from the result. The minimum confidence is set and validated at
 * construction. Each call drops captions below it and returns the text of the most confident
 * remaining caption, or null when none qualifies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using CMS.Base;

using Microsoft.Azure.CognitiveServices.Vision.ComputerVision;
using Microsoft.Azure.CognitiveServices.Vision.ComputerVision.Models;
using Microsoft.Rest;

namespace CMS.ComputerVision.Azure
{
    internal class ImageAnalyzer : IImageAnalyzer
    {
        private readonly IComputerVisionClient computerVisionClient;
        private readonly double confidence;


        /// <summary>
        /// Builds a real service client from the key and endpoint with no extra HTTP handlers, then
        /// defers to the validating constructor.
        /// </summary>
        public ImageAnalyzer(string key, string endpoint, double confidence = 0) : this(new ComputerVisionClient(new ApiKeyServiceClientCredentials(key), Array.Empty<DelegatingHandler>()) { Endpoint = endpoint }, confidence)
        {
        }


        internal ImageAnalyzer(IComputerVisionClient computerVisionClient, double confidence = 0)
        {
            this.computerVisionClient = computerVisionClient ?? throw new ArgumentNullException("computerVisionClient");

            // Both bounds are inclusive, so 0 keeps every caption and 1 keeps only captions with
            // full confidence.
            if ((confidence < 0) || (confidence > 1))
            {
                throw new ArgumentOutOfRangeException("confidence", "Value should be between 0 and 1.");
            }

            this.confidence = confidence;
        }


        public async Task<string> GetDescriptionForImageAsync(Stream image, string language = null, CancellationToken cancellationToken = default)
        {
            var imageAnalysis = await computerVisionClient
                .AnalyzeImageInStreamWithHttpMessagesAsync(image,
                                           new List<VisualFeatureTypes?> { VisualFeatureTypes.Description },
                                           null,
                                           language,
                                           null,
                                           "latest",
                                           null,
                                           cancellationToken)
                .ConfigureAwait(false);

            // Example with threshold 0.25: captions at 0.2 and 0.6 leave only 0.6, whose text is
            // returned, while captions only at 0.1 give null.
            var caption = imageAnalysis?.Body?.Description.Captions
                .Where(x => x.Confidence >= confidence)
                .OrderByDescending(x => x.Confidence)
                .FirstOrDefault();
            return caption?.Text;
        }
    }
}
