// Stand-in for System.ServiceModel.Web.WebFaultException<T>, which Mono 6.8's System.ServiceModel.Web
// lacks (the reference assemblies have it): a FaultException<T> that carries the HTTP status code.
// Compiled into VxConnect.dll, whose PtzControl throws it; the compiler prefers this source type (CS0436).
using System.Net;

namespace System.ServiceModel.Web
{
    public class WebFaultException<T> : FaultException<T>
    {
        public WebFaultException(T detail, HttpStatusCode statusCode) : base(detail)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; }
    }
}
