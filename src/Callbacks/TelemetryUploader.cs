using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Callbacks
{
    /// <summary>
    /// Sends one usage report in the background to the server that the environment variable
    /// DSIS_URL names; where it is not set, no report is sent. A failed send is dropped.
    /// </summary>
    public class TelemetryUploader : IDisposable
    {
        #region Members

        private HttpClient client;
        private Task report;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts the report as a form-encoded POST of product, version and os, and returns at once.
        /// </summary>
        public TelemetryUploader(string product, string productVersion, string hostOS)
        {
            string url = Environment.GetEnvironmentVariable("DSIS_URL");

            this.client = new HttpClient();

            if (string.IsNullOrEmpty(url))
            {
                this.report = Task.CompletedTask;

                return;
            }

            FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "product", product },
                { "version", productVersion },
                { "os", hostOS }
            });

            this.report = Task.Run(() => this.Send(url, content));
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Lets a report still under way finish, for 5 seconds at most, then releases the client.
        /// </summary>
        public void Dispose()
        {
            this.report.Wait(TimeSpan.FromSeconds(5));
            this.client.Dispose();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Any failure is dropped: reports never break the program that sends them.
        /// </summary>
        private async Task Send(string url, HttpContent content)
        {
            try
            {
                using (HttpResponseMessage response = await this.client.PostAsync(url, content))
                {
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
