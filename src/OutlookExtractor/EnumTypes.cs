/// <summary>
/// Attachment storage methods returned by IAttachment.Method, plus block-type and header-type codes
/// in the OutlookExtractor namespace.
/// </summary>
internal enum Method : int
{
    NoAttachement = 0,
    AttachByValue = 1,
    AttachByReference = 2,
    AttachByRefResolve = 3,
    AttachByRefOnly = 4,
    EmbeddedMessage = 5,
    OLE = 6
} ;

namespace OutlookExtractor
{
    enum BlockB5Type : int
    {
        b5_02B5 = 0x02B5,
        b5_04B5 = 0x04B5
    } ;

    enum HeaderType : int
    {
        header_7CEC = 0x7CEC,
        header_BCEC = 0xBCEC,
        header_0101 = 0x0101
    }
}
