/*
 * Three page outcomes, OK 0, CANCEL 1, ERROR 2, under a fixed COM GUID.
 */
using System;
using PayGuardian;
using System.Runtime.InteropServices;

namespace PayGuardian
{
     [Guid("1F131DDB-AF9F-40c1-A228-E3E5208AF91C")]
     [Serializable]
    public enum ShowPageResultCode
    {
        OK = 0,
        CANCEL = 1,
        ERROR = 2
    }
}
