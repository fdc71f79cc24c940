/*
 * Sends HTTP requests through RestSharp to configured servers and unwraps JSON replies.
 * DownloadImageFile does a plain GET and hands back the raw bytes. The GET, POST and report
 * wrappers forward to SendRequest. The report and POST wrappers take the user name, and the
 * Comment field as password, from the current user of the security service. SendRequest builds the
 * request, serialises the body, and deserialises a ResponseDTO<T> envelope. It returns the
 * envelope's Data on success and throws on an HTTP or server failure.
 */
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Practices.EnterpriseLibrary.Common.Configuration;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Diagnostics;
using BriviRen.Framework;
using BriviRen.Security;

namespace BriviRen.Services {
    public static class ServiceBase {
        private static LogWriter logWriter = EnterpriseLibraryContainer.Current.GetInstance<LogWriter>();

        /// <summary>
        /// Returns the response bytes only when the call completes with HTTP 200; any other
        /// outcome, including errors and timeouts, yields null rather than an exception.
        /// </summary>
        public static byte[] DownloadImageFile(string url, Dictionary<string, string> requestParams, Dictionary<string, string> urlSegments, bool basicAuthen = true) {
            byte[] returnValue = null;
            var userName = string.Empty;
            var password = string.Empty;
            var token = string.Empty;
            var terminal = new Framework.Config.TerminalInfo(Framework.Config.GetInstance.Terminal);
            // With no current user, both credentials stay empty strings.
            var userInfo = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser;
            if (userInfo != null) {
                userName = userInfo.UserName;
                password = userInfo.Comment;
            }

            string requestBody = string.Empty;
            var dateConvert = new IsoDateTimeConverter();
            dateConvert.DateTimeFormat = "yyyyMMddHHmmss";

            var client = new RestClient(terminal.ServerURL);
            var request = new RestRequest(url, Method.GET);
            request.DateFormat = "yyyyMMddHHmmss";
            // Unlike SendRequest, this attaches basic authentication even when the user name is
            // empty.
            if (basicAuthen) {
                client.Authenticator = new HttpBasicAuthenticator(userName, password);
            }
            else {
                request.AddHeader("Authorization", "Bearer " + @token);
            }

            // Each segment fills a matching {name} placeholder in the url; the params that follow
            // go into the query string for this GET.
            if (urlSegments != null) {
                foreach (var key in urlSegments.Keys) {
                    request.AddParameter(key, urlSegments[key], ParameterType.UrlSegment);
                }
            }

            if (requestParams != null) {
                foreach (var key in requestParams.Keys) {
                    request.AddParameter(key, requestParams[key]);
                }
            }

            IRestResponse response = client.Execute(request);
            if (response != null) {
                var uri = client.BuildUri(request);
                if (response.ResponseStatus == ResponseStatus.Completed) {
                    if (response.StatusCode == HttpStatusCode.OK) {
                        returnValue = response.RawBytes;
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// The caller supplies the base URL and credentials itself; note that SendRequest takes
        /// segments before params, the reverse of this method's parameter order.
        /// </summary>
        public static T SendRequestGET<T>(string baseURL, string userName, string password, string url, Dictionary<string, string> requestParams, Dictionary<string, string> urlSegments, string token, bool basicAuthen = true) {
           return SendRequest<T, object>(baseURL, userName, password, url, Method.GET, urlSegments, requestParams, null, false, token, basicAuthen);
        }
        /// <summary>
        /// Always a POST to the terminal's report server. The timeout is 40 × 60 × 1000 = 2,400,000
        /// ms, or 40 minutes, against SendRequest's default of 60,000 ms, or one minute.
        /// </summary>
        public static T SendReportRequest<T, X>(string url, Dictionary<string, string> requestParams, Dictionary<string, string> urlSegments, X requestBody, bool jsonFlag = false, bool basicAuthen = true) {
            string userName = string.Empty;
            string password = string.Empty;
            // The token stays empty here, so with basicAuthen false SendRequest adds no
            // Authorization header at all.
            string token = string.Empty;
            var terminal = new Framework.Config.TerminalInfo(Framework.Config.GetInstance.Terminal);
            var userInfo = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser;
            if (userInfo != null)
            {
                userName = userInfo.UserName;
                password = userInfo.Comment;
            }
            return SendRequest<T, X>(terminal.ServerReportURL, userName, password, url, Method.POST, urlSegments, requestParams, requestBody, jsonFlag, token, basicAuthen, 40 * 60 * 1000);
        }

        /// <summary>
        /// The base URL comes from the caller, while the credentials come from the current user;
        /// the request uses the default one-minute timeout.
        /// </summary>
        public static T SendRequestPOST<T, X>(string baseURL, string url, Dictionary<string, string> requestParams, Dictionary<string, string> urlSegments, X requestBody, bool jsonFlag = false, bool basicAuthen = true) {
            string userName = string.Empty;
            string password = string.Empty;
            string token = string.Empty;
            var terminal = new Framework.Config.TerminalInfo(Framework.Config.GetInstance.Terminal);
            var userInfo = CALDAVIOUnityContainer.Current.GetInstance<CALDAVIOSecurityService>().CurrentUser;

            if (userInfo != null)
            {
                userName = userInfo.UserName;
                password = userInfo.Comment;
            }

            return SendRequest<T, X>(baseURL, userName, password, url, Method.POST, urlSegments, requestParams, requestBody, jsonFlag, token, basicAuthen);
        }

        /// <summary>
        /// Throws on a non-200 status, a FAIL envelope, a missing envelope status, or a transport
        /// error or timeout. It returns default(T) on SUCCESS with null Data, on an envelope status
        /// other than SUCCESS or FAIL, and on other transport outcomes.
        /// </summary>
        public static T SendRequest<T, X>(string baseURL, string userName, string password, string url, Method method, Dictionary<string, string> urlSegments, Dictionary<string, string> requestParams, X requestBody, bool jsonFlag, string token, bool basicAuth, int timeout = 60000) {
            string requestBodyContent = string.Empty;
            T result = default(T);

            // Dates are written in a fixed 14-digit layout with no separators: year, month, day,
            // hour, minute, second. The same converters are reused to read the reply.
            var dateConvert = new IsoDateTimeConverter();
            dateConvert.DateTimeFormat = "yyyyMMddHHmmss";

            var boolConvert = new BoolJsonConverter();

            var client = new RestClient(baseURL);
            var request = new RestRequest(url, method);
            request.DateFormat = "yyyyMMddHHmmss";
            if (basicAuth) {
                // Basic authentication is attached only when the user name is not blank; otherwise
                // no credentials are sent.
                if (!string.IsNullOrWhiteSpace(userName) && !string.IsNullOrWhiteSpace(userName)) {
                    client.Authenticator = new HttpBasicAuthenticator(userName, password);
                }
            }
            else {
                // A bearer header is added only for a non-blank token.
                if (!string.IsNullOrWhiteSpace(token)) {
                    request.AddHeader("Authorization", "Bearer " + @token);
                }
            }

            if (urlSegments != null) {
                foreach (var key in urlSegments.Keys) {
                    request.AddParameter(key, urlSegments[key], ParameterType.UrlSegment);
                }
            }

            if (requestParams != null) {
                foreach (var key in requestParams.Keys) {
                    request.AddParameter(key, requestParams[key]);
                }
            }

            if (requestBody != null)
            {
                // With jsonFlag set, the body's ToString() is sent unchanged, so the caller must
                // pass text that is already JSON.
                if (jsonFlag)
                {
                    requestBodyContent = requestBody.ToString();
                }
                else
                {
                    requestBodyContent = JsonConvert.SerializeObject(requestBody, dateConvert, boolConvert);
                }
                // RestSharp uses the name of a RequestBody parameter as its content type, which is
                // why the media type stands in the name slot.
                request.AddParameter("application/json; charset=utf-8", requestBodyContent, ParameterType.RequestBody);
            }

            // Timeout is in milliseconds and covers the whole Execute call.
            request.Timeout = timeout;

            IRestResponse response = client.Execute(request);
            if (response != null) {
                var uri = client.BuildUri(request);
                if (response.ResponseStatus == ResponseStatus.Completed) {
                    // A completed call with any other status throws with the enum name, e.g. "HTTP
                    // STATUS: NotFound".
                    if (response.StatusCode == HttpStatusCode.OK) {
                        
                        var responseObject = JsonConvert.DeserializeObject<ResponseDTO<T>>(response.Content, dateConvert, boolConvert);

                        // After this check the envelope and its status are known to be non-null,
                        // so the null tests below always pass.
                        if (responseObject == null || responseObject.Status == null)
                            throw new Exception("Server response error!");

                        if (responseObject != null && responseObject.Status == ResponseStatusDTO.SUCCESS)
                        {
                            // A SUCCESS envelope with null Data leaves result at default(T), null
                            // for reference types and zero for numbers.
                            if (responseObject.Data != null)
                            {
                                result = responseObject.Data;
                            }
                        }
                        else if (responseObject != null && responseObject.Status == ResponseStatusDTO.FAIL)
                        {
                            // The server's message becomes the exception text, so callers can show
                            // it directly.
                            throw new Exception(responseObject.Message);
                        }
                    }
                    else {
                        throw new Exception("HTTP STATUS: " + response.StatusCode.ToString());
                    }
                }
                else {
                    // Transport errors are logged with RestSharp's error message before being
                    // rethrown as a generic message.
                    if (response.ResponseStatus == ResponseStatus.Error) {
                        LogUtil.WriteLog(response.ErrorMessage, LogCategory.General, TraceEventType.Error);
                        throw new Exception("Server response error!");
                    }
                    else if (response.ResponseStatus == ResponseStatus.TimedOut) {
                        LogUtil.WriteLog("Request Time Out!", LogCategory.General, TraceEventType.Error);
                        throw new Exception("Request Time Out!");
                    }
                    else {
                        // Other statuses, such as an aborted request, are only logged, and the
                        // method falls through to return default(T).
                        LogUtil.WriteLog("Server response" + response.ToString(), LogCategory.General, TraceEventType.Error);
                    }
                }
            }
            return result;
        }
    }
}
