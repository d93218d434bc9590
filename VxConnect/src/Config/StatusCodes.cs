/*
 * Codes sent through ICallback.StreamStatusCallback and serialized by member name. Success is
 * listed first, so it is value zero and the default.
 */
using System;
using System.Runtime.Serialization;

namespace VxConnect.Config
{
    [Serializable]
    [DataContract]
    public enum StatusCodes
    {
        [EnumMember]
        Success,
        [EnumMember]
        RedirectFailed,
        [EnumMember]
        DescribeFailed,
        [EnumMember]
        SetupFailed,
        [EnumMember]
        PlayFailed,
        [EnumMember]
        ConnectionLost,
        [EnumMember]
        ConnectionFailed,
        [EnumMember]
        LicenseExpired,
        [EnumMember]
        GraceSuccess
    }
}
