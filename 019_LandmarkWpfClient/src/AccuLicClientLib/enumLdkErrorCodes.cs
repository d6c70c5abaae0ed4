/*
 * Result codes reported by the AccuLicClientLib licensing component: zero means success, and 1
 * through 19 each name a distinct failure.
 */
namespace AccuLicClientLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier marks this as an embedded interop type, so the runtime treats it as
    /// equivalent to the COM type with the same GUID and name. The numeric values must match that
    /// type's values.
    /// </summary>
    [TypeIdentifier("a21ec635-4ce9-4f08-b712-8d18649c11d9", "AccuLicClientLib.enumLdkErrorCodes")]
    public enum enumLdkErrorCodes
    {
        LDK_SUCCESS = 0,
        LDK_ERR_GENERAL = 1,
        LDK_ERR_INET_CONN_BROKEN = 2,
        LDK_ERR_REGISTRY_ACCESS = 3,
        LDK_ERR_LOCKOUT = 4,
        LDK_ERR_HDW_INCOMPATIBLE = 5,
        LDK_ERR_HDW_ID_QUERY = 6,
        LDK_ERR_HDW_ID_RELEASE = 7,
        LDK_ERR_NO_LICENSE_KEY = 8,
        LDK_ERR_INVALID_LICENSE_KEY = 9,
        LDK_ERR_NO_ACCESS_KEY = 10,
        LDK_ERR_INVALID_ACCESS_KEY = 11,
        LDK_ERR_INVALID_SOLUTION_NAME = 12,
        LDK_ERR_NO_CONFIG_FILE = 13,
        LDK_ERR_INVALID_CONFIG_FILE = 14,
        LDK_ERR_NOT_INITIALIZED = 15,
        /// <summary>
        /// The hex literals continue the same sequence: 0x10 is 16, up to 0x13, which is 19.
        /// </summary>
        LDK_ERR_NO_LICENSE_INFO = 0x10,
        LDK_ERR_INVALID_LICENSE_INFO = 0x11,
        LDK_ERR_INCOMPATIBLE_LICENSE = 0x12,
        LDK_ERR_OBTAINIG_LICENSE = 0x13
    }
}
