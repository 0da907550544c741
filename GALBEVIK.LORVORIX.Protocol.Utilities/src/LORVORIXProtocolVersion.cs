/*
 * Protocol versions are compared by their underlying values, so the numeric order matters.
 */
namespace BELNETEC.LORVORIX.Protocol
{
    public enum LORVORIXProtocolVersion
    {
        E0=0,
        E1=1,
        E2=2,
        E4=3
    };
}
