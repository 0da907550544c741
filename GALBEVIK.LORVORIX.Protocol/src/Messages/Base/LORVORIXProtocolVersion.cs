/*
 * Protocol versions; each name's first two ASCII characters become the message tag.
 */
namespace GALBEVIK.LORVORIX.Protocol.Messages.Base
{
    public enum LORVORIXProtocolVersion
    {
        E0,
        E1,
        E2,
        E3,
        E4
    }
}
