/*
 * Pairs a UTC timestamp with a LatLong and exposes its coordinates as flat properties that read
 * and write through to that nested object. The nested LatLong is kept out of XML, so the
 * serialized form carries Date, Latitude and Longitude as sibling elements.
 */
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model;

[System.Serializable]
public class LatLongTime : DomainObject
{
    private System.DateTime mTimeUTC;

    private LatLong mLatLong = new LatLong();
    /// <summary>
    /// Replacing the whole object raises "LatLong" here only when a different reference is
    /// assigned.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public LatLong LatLong
    {
        get { return mLatLong; }
        set
        {
            if (value != mLatLong)
            {
                mLatLong = value;
                OnPropertyChanged("LatLong");
            }
        }
    }

    [System.Xml.Serialization.XmlElement("Date")]
    public System.DateTime TimeUTC
    {
        get { return mTimeUTC; }
        set
        {
            if (value != mTimeUTC)
            {
                mTimeUTC = value;
                OnPropertyChanged("TimeUTC");
            }
        }
    }

    /// <summary>
    /// Writes go into the nested LatLong, so the change notification comes from that object's
    /// PropertyChanged event, not from this one. Subscribers to this object hear only TimeUTC and
    /// LatLong changes.
    /// </summary>
    [System.Xml.Serialization.XmlElement("Latitude")]
    public double LatitudeDegrees
    {
        get { return mLatLong.LatitudeDegrees; }
        set
        {
            if (value != mLatLong.LatitudeDegrees)
            {
                mLatLong.LatitudeDegrees = value;
            }
        }
    }

    public string LatitudeString
    {
        get { return mLatLong.LatitudeString; }
    }

    [System.Xml.Serialization.XmlElement("Longitude")]
    public double LongitudeDegrees
    {
        get { return mLatLong.LongitudeDegrees; }
        set
        {
            if (value != mLatLong.LongitudeDegrees)
            {
                mLatLong.LongitudeDegrees = value;
            }
        }
    }

    public string LongitudeString
    {
        get { return mLatLong.LongitudeString; }
    }

    public bool LatLonChangedByUser
    {
        get { return mLatLong.LatLonChangedByUser; }
        set
        {
            if (value != mLatLong.LatLonChangedByUser)
            {
                mLatLong.LatLonChangedByUser = value;
            }
        }
    }
}
