/*
 * Holds an integer id alongside an AreaType value; being a struct, it is copied by value.
 */
namespace BELNETEC.Mobile.GIS
{
    public struct AreaInfo
    {
        public int id;
        public BELNETEC.LORVORIX.Model.GIS.AreaType type;
    }
}
