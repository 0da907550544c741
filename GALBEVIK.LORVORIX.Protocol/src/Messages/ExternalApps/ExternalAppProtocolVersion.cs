/*
 * The single external-app protocol version, written as the two-character tag X0.
 */
namespace GALBEVIK.LORVORIX.Protocol.Messages.ExternalApps
{
    public enum ExternalAppProtocolVersion
    {
        X0
    }
}
