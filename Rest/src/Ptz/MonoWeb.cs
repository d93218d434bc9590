extern alias vx;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Threading;
using NLog;
using VxConnect.Config;
using WebFault = vx::System.ServiceModel.Web.WebFaultException<VxConnect.Config.ErrorResponse>;

namespace Rest.Ptz
{
    /// <summary>
    /// What Mono 6.8's web hosting lacks, so that every endpoint of IService answers: its HTTP channel
    /// turns only GET/POST/PUT/DELETE/OPTIONS into messages (PATCH is never answered) and dies on a
    /// POST/PUT without Content-Type, its WebServiceHost adds a catch-all endpoint at the base address,
    /// and its WebHttpBehavior does not turn a WebFaultException into its status code. The Relay takes
    /// the requests on http://{ip}:{Port}/{prefix}/{stream}/ and passes them to the WebServiceHost on a
    /// loopback port; the contract and its URLs stay as they are.
    /// </summary>
    internal static class MonoWeb
    {
        private static readonly Logger Log = LogManager.GetLogger("Plugin.Rest.Service");
        private const string MethodHeader = "X-HTTP-Method-Override";

        /// <summary>No operation takes a body, so none is parsed (an empty JSON or XML body would fail).</summary>
        internal class RawMapper : WebContentTypeMapper
        {
            public override WebContentFormat GetMessageFormatForContentType(string contentType)
            {
                return WebContentFormat.Raw;
            }
        }

        /// <summary>WebHttpBehavior that answers a WebFaultException with its status code and detail as
        /// JSON, and selects by the method the Relay carried over (PATCH).</summary>
        internal class Behavior : WebHttpBehavior
        {
            protected override WebHttpDispatchOperationSelector GetOperationSelector(ServiceEndpoint endpoint)
            {
                return new Selector(endpoint);
            }

            protected override IDispatchMessageFormatter GetRequestDispatchFormatter(OperationDescription operationDescription, ServiceEndpoint endpoint)
            {
                return new UriFormatter(base.GetRequestDispatchFormatter(operationDescription, endpoint), operationDescription);
            }

            protected override void AddServerErrorHandlers(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            {
                base.AddServerErrorHandlers(endpoint, endpointDispatcher);
                endpointDispatcher.ChannelDispatcher.ErrorHandlers.Add(new FaultHandler());
            }
        }

        private class Selector : WebHttpDispatchOperationSelector
        {
            public Selector(ServiceEndpoint endpoint) : base(endpoint)
            {
            }

            protected override string SelectOperation(ref Message message, out bool uriMatched)
            {
                object property;
                var http = message.Properties.TryGetValue(HttpRequestMessageProperty.Name, out property) ? property as HttpRequestMessageProperty : null;
                if (http?.Headers[MethodHeader] != null)
                    http.Method = http.Headers[MethodHeader];
                return base.SelectOperation(ref message, out uriMatched);
            }
        }

        /// <summary>Mono reads a parameter that the URI leaves out (an omitted query value) from the
        /// body, which no operation has; here it is null, as on .NET. Mono also leaves RelativePathSegments
        /// empty for the "*" template (Options reads them); they are the wildcard segments there.</summary>
        private class UriFormatter : IDispatchMessageFormatter
        {
            private readonly IDispatchMessageFormatter _inner;
            private readonly List<string> _names = new List<string>();

            public UriFormatter(IDispatchMessageFormatter inner, OperationDescription operation)
            {
                _inner = inner;
                foreach (var part in operation.Messages[0].Body.Parts)
                    _names.Add(part.Name);
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                try
                {
                    _inner.DeserializeRequest(message, parameters);
                }
                catch (Exception)
                {
                    var match = WebOperationContext.Current?.IncomingRequest.UriTemplateMatch;
                    if (match == null)
                        throw;
                    for (var i = 0; i < parameters.Length; i++)
                        parameters[i] = match.BoundVariables[_names[i]];
                }

                var uri = WebOperationContext.Current?.IncomingRequest.UriTemplateMatch;
                if (uri != null && uri.RelativePathSegments.Count == 0)
                    foreach (var segment in uri.WildcardPathSegments)
                        uri.RelativePathSegments.Add(segment);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                return _inner.SerializeReply(messageVersion, parameters, result);
            }
        }

        private class FaultHandler : IErrorHandler
        {
            public bool HandleError(Exception error)
            {
                return false;
            }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                var web = error as WebFault;
                if (web == null)
                    return;
                fault = Message.CreateMessage(version, null, web.Detail, new DataContractJsonSerializer(typeof(ErrorResponse)));
                fault.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
                var response = new HttpResponseMessageProperty { StatusCode = web.StatusCode };
                response.Headers[HttpResponseHeader.ContentType] = "application/json";
                fault.Properties.Add(HttpResponseMessageProperty.Name, response);
            }
        }

        internal static int FreeLoopbackPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Passes each request on to the host: PATCH as POST with X-HTTP-Method-Override, a
        /// missing Content-Type as application/json. Paths under no stream answer 404.</summary>
        internal class Relay : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();
            private readonly string _target;

            private readonly List<string> _paths;

            public Relay(string ip, int port, int hostPort, List<string> paths)
            {
                _target = $"http://127.0.0.1:{hostPort}";
                _paths = paths;
                _listener.Prefixes.Add($"http://{(ip == "0.0.0.0" ? "+" : ip)}:{port}/");
                _listener.Start();
                new Thread(Serve) { IsBackground = true, Name = "Rest relay" }.Start();
            }

            private void Serve()
            {
                while (_listener.IsListening)
                {
                    try
                    {
                        var context = _listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Pass(context));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }

            private void Pass(HttpListenerContext context)
            {
                var request = context.Request;
                var response = context.Response;
                try
                {
                    // Mono answers a POST/PUT without length 411 Length Required itself, yet hands it over
                    // too, with its response already closed: it is not passed on.
                    try
                    {
                        response.StatusCode = 200;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }

                    var path = request.Url.AbsolutePath;
                    if (!_paths.Any(p => path.StartsWith(p + "/", StringComparison.Ordinal)))
                    {
                        response.StatusCode = 404;
                        return;
                    }

                    var forward = (HttpWebRequest)WebRequest.Create(_target + request.RawUrl);
                    forward.Proxy = null;
                    forward.Method = request.HttpMethod == "PATCH" ? "POST" : request.HttpMethod;
                    if (request.HttpMethod == "PATCH")
                        forward.Headers[MethodHeader] = "PATCH";
                    if (request.Headers["Authorization"] != null)
                        forward.Headers["Authorization"] = request.Headers["Authorization"];
                    if (forward.Method == "POST" || forward.Method == "PUT")
                    {
                        forward.ContentType = string.IsNullOrEmpty(request.ContentType) ? "application/json" : request.ContentType;
                        var body = new MemoryStream();
                        request.InputStream.CopyTo(body);
                        forward.ContentLength = body.Length;
                        using (var stream = forward.GetRequestStream())
                            body.WriteTo(stream);
                    }

                    HttpWebResponse answer;
                    try
                    {
                        answer = (HttpWebResponse)forward.GetResponse();
                    }
                    catch (WebException e) when (e.Response != null)
                    {
                        answer = (HttpWebResponse)e.Response;
                    }

                    using (answer)
                    {
                        response.StatusCode = (int)answer.StatusCode;
                        response.ContentType = answer.ContentType;
                        if (answer.Headers["Allow"] != null)
                            response.Headers["Allow"] = answer.Headers["Allow"];
                        answer.GetResponseStream()?.CopyTo(response.OutputStream);
                    }
                }
                catch (WebException e)
                {
                    Log.Error(e);
                    response.StatusCode = 502;
                }
                catch (Exception e)
                {
                    Log.Debug(e.Message);
                }
                finally
                {
                    try
                    {
                        response.Close();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                }
            }

            public void Dispose()
            {
                _listener.Close();
            }
        }
    }
}
