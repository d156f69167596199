/*
 * Fetches a URL as text through a retrying loop, keeping each response's cookies for the next
 * request made on the same session object. The overloads all lead to one method, and passing no
 * encoding makes it use the response's character set. Each attempt builds a fresh request, seeds
 * it with the saved cookies, reads the body and saves the cookie header again. Failures are logged
 * and retried with growing waits, except HTTP errors other than 503, which end the call at once.
 */
using System;
using System.Drawing.Imaging;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;

namespace MPMovieCatalog.Util
{
    public class WebSession
    {
        /// <summary>
        /// Holds the cookies saved after the last successful response, in request header form.
        /// </summary>
        private string m_cookieHeader = String.Empty;

        public WebSession()
        {
        }

        public bool Retrieve(string requestUrl, System.Text.Encoding encoding, out string data)
        {
            string responseUrl = String.Empty;

            return Retrieve(requestUrl, encoding, out responseUrl, out data);    
        }

        public bool Retrieve(string requestUrl, out string data)
        {
            string responseUrl = String.Empty;

            return Retrieve(requestUrl, null, out responseUrl, out data);
        }

        public bool Retrieve(string requestUrl, out string responseUrl, out string data)
        {
            return Retrieve(requestUrl, null, out responseUrl, out data);
        }

        public bool Retrieve(string requestUrl, System.Text.Encoding encoding, out string responseUrl, out string data)
        {
            responseUrl = String.Empty;
            data = String.Empty;

            // The request timeout is 5000 + 2000 × 5 = 15000 ms; after failed attempt n the wait
            // is 5000 + 2000 × n, e.g. 7000 ms after the first.
            int TIMEOUT = 5000;
            int RETRY_INTERVAL = 2000;
            int RETRY_LIMIT = 5;

            int retryCount = 0;

            // An empty body also counts as a failure: the attempt repeats at once with no wait,
            // and after five such attempts the method returns false.
            while (data == String.Empty && retryCount < RETRY_LIMIT)
            {
                retryCount++;

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUrl);
                HttpWebResponse response = null;

                try
                {
                    request.UserAgent = @"Mozilla/5.0 (Windows; U; MSIE 7.0; Windows NT 6.0; en-US)";
                    request.Accept = @"text/xml,application/xml,application/xhtml+xml,text/html;q=0.9,text/plain;q=0.8,image/png,*/*;q=0.5";
                    request.Timeout = TIMEOUT + (RETRY_INTERVAL * RETRY_LIMIT);
                    request.CookieContainer = new CookieContainer();
                    
                    if (m_cookieHeader != null)
                    {
                        // The saved header is request style, "a=1; b=2"; SetCookies takes
                        // response style, with the cookies parted by commas.
                        request.CookieContainer.SetCookies(request.RequestUri, m_cookieHeader.Replace("; ", ","));
                    }

                    response = (HttpWebResponse)request.GetResponse();
                    // Saves every cookie the container holds for this URI, both the ones sent and
                    // any the response set.
                    m_cookieHeader = request.CookieContainer.GetCookieHeader(request.RequestUri);
                    
                    // The final address, after any redirects the request followed.
                    responseUrl = response.ResponseUri.AbsoluteUri;

                    Stream stream = response.GetResponseStream();

                    if (encoding == null)
                    {
                        try
                        {
                            // An empty or unknown character set throws, and the system default
                            // encoding is used instead.
                            encoding = System.Text.Encoding.GetEncoding(response.CharacterSet);
                        }
                        catch (System.Exception)
                        {
                            encoding = System.Text.Encoding.Default;
                        }
                    }

                    // A byte order mark in the body still overrides the chosen encoding.
                    StreamReader sr = new StreamReader(stream, encoding, true);
                    data = sr.ReadToEnd();

                    stream.Close();
                    sr.Close();
                    response.Close();
                }
                catch (WebException ex)
                {
                    response = ex.Response as HttpWebResponse;
                    // check error type
                    if (ex.Status == WebExceptionStatus.ProtocolError)
                    {
                        HttpStatusCode status = ((HttpWebResponse)ex.Response).StatusCode;

                        switch (status)
                        {
                            // A 503 falls through to the retry path; any other HTTP status is
                            // logged and ends the call with false.
                            case HttpStatusCode.ServiceUnavailable:
                                break;
                            default:
                                log.Error(string.Format("Connection failed: URL={0}, Status={1}, Description={2}.", requestUrl, status, ((HttpWebResponse)ex.Response).StatusDescription), ex);
                                return false;
                        }
                    }

                    if (retryCount == RETRY_LIMIT)
                    {
                        log.Error(string.Format("Connection failed: Reached retry limit of {0}. URL={1}", RETRY_LIMIT, requestUrl), ex);
                        return false;
                    }
                    else
                    {
                        log.Debug(string.Format("Connection retry ({0}): URL={1}, Status={2}. Exception: {3} ", retryCount.ToString(), requestUrl, ex.Status.ToString(), ex.Message), ex);

                        // A timed-out attempt has already waited the full request timeout, so it
                        // retries without sleeping.
                        if (ex.Status != WebExceptionStatus.Timeout)
                        {
                            System.Threading.Thread.Sleep(TIMEOUT + (RETRY_INTERVAL * retryCount));
                        }
                    }
                }
                finally
                {
                    // Closing the response also closes its stream and frees the connection.
                    if (response != null)
                    {
                        response.Close();
                    }
                }
            }

            return data != String.Empty;
        }

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(MPMovieCatalog.Util.WebSession));
    }

}
