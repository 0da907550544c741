/*
 * Names three notations for a coordinate written in degrees, minutes and seconds.
 */
using BELNETEC.Utilities.UIControls;
namespace BELNETEC.LORVORIX.UIControls
{
    public enum LatLonFormat
    {
        DegreesDecimal,
        DegreesMinutesDecimal,
        DegreesMinutesSeconds
    }
}
