/*
 * Records which map object was selected as a kind plus an integer ID. Both are set once in the
 * constructor and afterwards only read through the two getters.
 */
namespace BELNETEC.Mobile.GIS
{
    public class GISSelectedObject
    {
        public enum selectedObjectType { Point, Area, Port, Catch, StockOperation };
        private int selectedObjectID;
        private selectedObjectType selectedType;

        public GISSelectedObject(selectedObjectType type, int ID)
        {
            selectedType = type;
            selectedObjectID = ID;
        }

        public int GetObjectID()
        {
            return selectedObjectID;
        }

        public selectedObjectType GetObjectType()
        {
            return selectedType;
        }
    }

}
