/*
 * Declares the WCF REST contract for pan-tilt-zoom control, mapping each HTTP verb and relative
 * URI template to a method, with every response formatted as JSON. Commands return nothing, while
 * the GET operations return lock state, patterns, position and presets. Path and query values
 * arrive as strings, and the implementing class parses and validates them.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using VxConnect.Config;

namespace Rest.Ptz
{
    [ServiceContract]
    public interface IService
    {
        /// <summary>
        /// The wildcard template lets this one operation answer OPTIONS for every path, so the
        /// implementation must read the path itself to choose which verbs to advertise.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "OPTIONS", UriTemplate = "*", ResponseFormat = WebMessageFormat.Json)]
        void Options();

        #region Focus

        /// <summary>
        /// Focus and iris operations take no arguments; the direction is carried only by the last
        /// path segment, and each pair has its own stop route to end continuous motion.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "focus/near", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousFocusNear();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "focus/far", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousFocusFar();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "focus/stop", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousFocusStop();

        #endregion

        #region Iris

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "iris/open", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousIrisOpen();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "iris/close", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousIrisClose();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "iris/stop", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousIrisStop();

        #endregion

        #region Lock

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, UriTemplate = "lock")]
        PtzLockInfo GetLockInfo();

        #endregion

        #region Move

        /// <summary>
        /// The query values are bound as strings and parsed in the implementation, so an omitted or
        /// non-numeric value is handled there rather than rejected by the framework.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "move?speedX={speedX}&speedY={speedY}&zoom={inOut}", ResponseFormat = WebMessageFormat.Json)]
        void ContinuousMove(string speedX, string speedY, string inOut);

        #endregion

        #region Patterns

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, UriTemplate = "patterns")]
        List<PtzPattern> GetPatterns();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "patterns/{name}", ResponseFormat = WebMessageFormat.Json)]
        void TriggerPattern(string name);

        #endregion

        #region Position

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, UriTemplate = "position")]
        PtzPosition GetPosition();

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "position?x={x}&y={y}&z={z}", ResponseFormat = WebMessageFormat.Json)]
        void AbsoluteMove(string x, string y, string z);

        #endregion

        #region Presets

        [OperationContract]
        [WebGet(ResponseFormat = WebMessageFormat.Json, UriTemplate = "presets")]
        List<PtzPreset> GetPresets();

        /// <summary>
        /// PUT, DELETE, PATCH and POST share the presets/{...} shape and are told apart only by
        /// HTTP method; the PUT segment is named index because the implementation requires an
        /// integer.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "presets/{index}", ResponseFormat = WebMessageFormat.Json)]
        void AddPreset(string index);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "presets/{name}", ResponseFormat = WebMessageFormat.Json)]
        void DeletePreset(string name);

        [OperationContract]
        [WebInvoke(Method = "PATCH", UriTemplate = "presets/{name}", ResponseFormat = WebMessageFormat.Json)]
        void RepositionPreset(string name);

        /// <summary>
        /// The one segment may hold either a preset index or a name, and the implementation decides
        /// which by whether it parses as an integer.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "presets/{nameOrIndex}", ResponseFormat = WebMessageFormat.Json)]
        void TriggerPreset(string nameOrIndex);

        #endregion

        #region Refresh

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "refresh", ResponseFormat = WebMessageFormat.Json)]
        void TriggerRefresh();

        #endregion

        #region Stop

        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "stop", ResponseFormat = WebMessageFormat.Json)]
        void Stop();

        #endregion

        #region View

        /// <summary>
        /// Clients must use the query names percentX, percentY and percentZ, which bind to the
        /// parameters x, y and z.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "view?percentX={x}&percentY={y}&percentZ={z}", ResponseFormat = WebMessageFormat.Json)]
        void RelativePercentageMove(string x, string y, string z);

        #endregion
    }
}
