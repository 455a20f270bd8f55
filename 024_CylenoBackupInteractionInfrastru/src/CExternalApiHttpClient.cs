/*
 * Wraps one HttpClient for a JSON REST API that needs a login first. The constructor posts
 * credentials to the login route under the given base address and keeps the returned token. Each
 * request method then adds the token and a no-cache header to the client's default headers on
 * first use and blocks on the task result. Each reads the body as text before checking the status,
 * so the body can go into the error trace, and uses Newtonsoft for JSON. On failure each passes
 * the URI and body to CExceptionUtil.RegenTraceExc and rethrows.
 */
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using ExternalInfrastructureApi.Swagger.Model;
using System.Net;
using Cyleno.Backup.Common;

namespace Cyleno.Backup.Interaction.InfrastructureServer
{
    public class CExternalApiHttpClient : IDisposable
    {
        public Uri BaseAddress { get; private set; }

        /// <summary>
        /// Created in the constructor and reused by every request. It sits in _disposableObjects so
        /// that a failed login can release it.
        /// </summary>
        private readonly HttpClient _client;
        private readonly string _bearerToken;
        /// <summary>
        /// DefaultRequestHeaders.Add appends rather than replaces. Without this flag, each request
        /// would add another Authorization and Cache-Control value to the shared client.
        /// </summary>
        private bool _appended;
        private readonly CDisposableList _disposableObjects = new CDisposableList();

        public CExternalApiHttpClient(string apiUri, string username, string password)
        {
            try
            {
                // A malformed or relative apiUri throws UriFormatException here, which lands in
                // the catch below.
                BaseAddress = new Uri(apiUri);
                var requestBody = new LoginParams(username, password).ToJson();
                var content = new StringContent(requestBody, Encoding.UTF8, "application/json");
                // The login template has no placeholders, so it is bound to the base address with
                // no positional values.
                var uri = CExternalApiUrls.Login.BindByPosition(BaseAddress);
                _client = _disposableObjects.Add(new HttpClient());
                // .Result blocks until the request finishes. A faulted task surfaces as an
                // AggregateException.
                var response = _client.PostAsync(uri, content).Result;
                var resultString = response.Content.ReadAsStringAsync().Result;
                // The body is deserialized as a BearerToken whatever the status. Its Token becomes
                // the exact Authorization header value, with no scheme prefix added.
                _bearerToken = JsonConvert.DeserializeObject<BearerToken>(resultString).Token;
                _appended = false;
            }
            catch (Exception)
            {
                // The half-built object is never returned, so its Dispose cannot run. This call
                // releases the HttpClient in the list, and the bare throw keeps the original
                // stack.
                _disposableObjects.Dispose();
                throw;
            }
        }

        private void AppendHeaders()
        {
            if (!_appended)
            {
                _client.DefaultRequestHeaders.Add("Authorization", _bearerToken);
                _client.DefaultRequestHeaders.Add("Cache-Control", "no-cache");
                _appended = true;
            }
        }

        public T Get<T>(Uri requestUri)
        {
            // Starts empty so that the trace shows an empty body when the request fails before any
            // response arrives.
            var responseString = string.Empty;
            try
            {
                AppendHeaders();
                
                var response = _client.GetAsync(requestUri).Result;
                
                // The body is read before EnsureSuccessStatusCode so that, for example, a 404 with
                // a JSON error body is reported with that JSON rather than an empty string.
                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();
                
                return JsonConvert.DeserializeObject<T>(responseString);
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to GET resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// An HTTP error status is reported through isFailed and errorMessage, and the method
        /// returns default(T). Transport and deserialization errors still throw through the catch.
        /// </summary>
        public T TryGet<T>(Uri requestUri, out bool isFailed, out string errorMessage)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var response = _client.GetAsync(requestUri).Result;

                responseString = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                {
                    try
                    {
                        // Takes the raw text between the first "message" and the last
                        // "detailed_message". For {"message":"Disk full","detailed_message":"x"}
                        // the result is ":"Disk full"," with the JSON punctuation kept. If
                        // "detailed_message" is absent, endIndex is -1 and Substring throws, so
                        // the whole body is used instead.
                        int startIndex = responseString.IndexOf("message") + "message".Length;
                        int endIndex = responseString.LastIndexOf("detailed_message");
                        errorMessage = responseString.Substring(startIndex, endIndex - startIndex);
                    }
                    catch (Exception)
                    {
                        errorMessage = responseString;
                    }
                    
                    isFailed = true;
                    // The log prefix is fixed, whatever resource was requested.
                    Log.Error("Deploy external infrastructure failed. " + errorMessage);
                    return default(T);
                }
                response.EnsureSuccessStatusCode();

                isFailed = false;
                errorMessage = string.Empty;
                return JsonConvert.DeserializeObject<T>(responseString);
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to GET resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// Behaves like Get, except that 410 Gone yields default(T), which is null for reference
        /// types. Any other non-success status throws.
        /// </summary>
        public T Find<T>(Uri requestUri)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();
                var response = _client.GetAsync(requestUri).Result;
                responseString = response.Content.ReadAsStringAsync().Result;
                if (response.StatusCode == HttpStatusCode.Gone)
                {
                    return default(T);
                }
                response.EnsureSuccessStatusCode();
                return JsonConvert.DeserializeObject<T>(responseString);
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to GET resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// Serializes with default Json.NET settings. The response is returned undisposed, with its
        /// content already read once, for the caller to inspect.
        /// </summary>
        public HttpResponseMessage Post<T>(Uri requestUri, T resource)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var requestBody = JsonConvert.SerializeObject(resource);
                var content = new StringContent(requestBody, Encoding.UTF8, "application/json");

                var response = _client.PostAsync(requestUri, content).Result;
                
                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();
                
                return response;
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to POST resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }
        /// <summary>
        /// Sends the local file as one multipart form-data part whose filename is
        /// fileRelativePathAtServer, so the target path travels in the part header, not the URL.
        /// FileMode.Open throws if filePath does not exist.
        /// </summary>
        public HttpResponseMessage PostFile(Uri requestUri, string filePath, string fileRelativePathAtServer)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var fileStream = new FileStream(filePath, FileMode.Open);
                var streamContent = new StreamContent(fileStream);
                streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    FileName = fileRelativePathAtServer
                };
                var multipartContent = new MultipartFormDataContent { streamContent };

                var response = _client.PostAsync(requestUri, multipartContent).Result;

                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();

                return response;
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to POST resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// Post&lt;T&gt; supplies the headers, serialization and status check. This method then
        /// reads the body again and deserializes it as TResult. If Post&lt;T&gt; throws, this catch
        /// sees an empty responseString, so the body appears only in the inner trace.
        /// </summary>
        public TResult Post<T, TResult>(Uri requestUri, T resource)
        {
            var responseString = "";
            try
            {
                var response = Post<T>(requestUri, resource);

                responseString = response.Content.ReadAsStringAsync().Result;
                var result = JsonConvert.DeserializeObject<TResult>(responseString);
                
                return result;
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to POST resource. URI: {0}, Content: {1}", requestUri, responseString);
                throw;
            }
        }

        public HttpResponseMessage Put<T>(Uri requestUri, T resource)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var requestBody = JsonConvert.SerializeObject(resource);
                var content = new StringContent(requestBody, Encoding.UTF8, "application/json");

                var response = _client.PutAsync(requestUri, content).Result;
                
                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();
                
                return response;
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to PUT resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// Returns the DELETE response body deserialized as T.
        /// </summary>
        public T Delete<T>(Uri requestUri)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var response = _client.DeleteAsync(requestUri).Result;
                
                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();

                return JsonConvert.DeserializeObject<T>(responseString);
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to GET resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// The body is read only so that it can be included in the trace when the status is not a
        /// success.
        /// </summary>
        public void Delete(Uri requestUri)
        {
            var responseString = string.Empty;
            try
            {
                AppendHeaders();

                var response = _client.DeleteAsync(requestUri).Result;

                responseString = response.Content.ReadAsStringAsync().Result;
                response.EnsureSuccessStatusCode();
            }
            catch (Exception e)
            {
                CExceptionUtil.RegenTraceExc(e, "Failed to GET resource. URI: {0}, Body: {1}", requestUri, responseString);
                throw;
            }
        }

        /// <summary>
        /// Disposes the HttpClient directly, since it is the only object the constructor adds to
        /// _disposableObjects.
        /// </summary>
        public void Dispose()
        {
            _client.Dispose();
        }
    }
}
