/*
 * Declares result codes for store purchases and an enum of client platforms, with each member
 * pinned to an explicit number.
 */
using System.Xml.Serialization;
using GenericServer;

namespace GarbeRio.Extraordinaries.Server
{
    public enum StoreError
    {
        OK = 0,
        COULD_NOT_REACH_APPSTORE = 1,
        PURCHASE_EXISTS = 2,
        RECEIPT_INVALID = 3,
        TRANSACTION_FAILED = 4
    }
    public enum PLATFORM
    {
        UNDEFINED = 0,
        WEB = 1,
        ANDROID = 2,
        IOS = 3,
        WP7 = 4
    }
}
