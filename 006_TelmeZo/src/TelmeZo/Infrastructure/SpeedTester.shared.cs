using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;

namespace TelmeZo.Infrastructure
{
    /// <summary>
    /// Estimates connection speed in bytes per second by timing one GET request. The result is null
    /// when the URL is blank, the response has no Content-Length, or the stopwatch was not running.
    /// </summary>
    public class SpeedTester
    {
        Stopwatch stopWatch;
        long? totalBytes;

        string defaultUrl;
        HttpMessageHandler httpMessageHandler;

        public SpeedTester(HttpMessageHandler messageHandler, string defaultUrl = null)
        {
            this.defaultUrl = defaultUrl;
            httpMessageHandler = messageHandler;
        }

        //Main method to calculate the speed
        public async Task<long?> Test()
        {
            return await Test(defaultUrl);
        }

        public async Task<long?> Test(string url)
        {
            // A null or blank URL, including an unset default URL, returns null before any request
            // is made.
            if (String.IsNullOrWhiteSpace(url))
                return null;

            long? speed = null;
            using (var client = new HttpClient(httpMessageHandler, false))
            {
                using (var requestMesssage = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    //add additional cache control header to make sure no cache is used

                    requestMesssage.Headers.CacheControl = new System.Net.Http.Headers.CacheControlHeaderValue
                    {
                        NoCache = true
                    };

                    // Start the Stopwatch
                    BeginSpeedTest();

                    //Make the Http request. This includes the time take for the DNS lookup to happen and apply to find the locations.
                    // Note: Some endpoints may not return the content length. 
                    //       You may need to implement your own logic for determining total bytes sent/received. 
                    var response = await client.SendAsync(requestMesssage);
                    // Note bytes total for usage in calculation in case of multiple calls overriding the same SpeedTester instance
                    totalBytes = response.Content.Headers.ContentLength;

                    //Stop the stopwatch and calculate the transfer rate
                    speed = FinishSpeedTest();

                    //Clean up and release the response
                    response.Dispose();

                }
            }

            return speed;
        }

        // Optionally call to begin the speed test.
        public void BeginSpeedTest(long? totalBytes = null)
        {
            // A null argument keeps the byte count already stored, so a value from an earlier test
            // stays in use.
            if (totalBytes != null)
            {
                this.totalBytes = totalBytes;
            }

            stopWatch = new Stopwatch();
            stopWatch.Start();
        }

        // Optionally call to end the speed test.
        public long? FinishSpeedTest(long? totalBytes = null)
        {
            long? speed = null;

            if (totalBytes != null)
            {
                this.totalBytes = totalBytes;
            }

            // Calling this without a prior BeginSpeedTest, or a second time, returns null because
            // the stopwatch is absent or already stopped.
            if (stopWatch != null && stopWatch.IsRunning)
            {
                stopWatch.Stop();
                // Elapsed time is taken in whole milliseconds, so the timing has a resolution of 1
                // ms.
                speed = calculateDataTransferRate((double)stopWatch.ElapsedMilliseconds / 1000.0);
            }

            return speed;
        }

        // Calculate data transfer rate
        long? calculateDataTransferRate(double elapsedTimeSeconds)
        {
            long? speed = null;

            if (totalBytes != null)
            {
                double? temp = (double?)totalBytes;
                double time = elapsedTimeSeconds;
                // For example, 2,000,000 bytes over 0.5 s gives 4,000,000 bytes per second. Any
                // fraction is truncated.
                speed = (long)(temp / time);
            }

            return speed;
        }
    }
}
