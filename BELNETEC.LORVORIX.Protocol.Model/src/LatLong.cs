/*
 * Stores a latitude and a longitude in decimal degrees and raises PropertyChanged only when either
 * value, or the user-edit flag, actually changes. Each coordinate is rendered as text through a
 * static converter when one is set. Otherwise it uses a built-in format of degrees and decimal
 * minutes with a hemisphere letter. Handlers can be detached in one call, and the event's backing
 * field is kept out of binary serialization, so subscribers are not stored with the object.
 */
using System.ComponentModel;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model;

[System.Serializable]
public class LatLong : INotifyPropertyChanged, IUnsubscribePropertyChangedEvent
{
    public delegate string LatLonToStringDelegate(double latlon);

    /// <summary>
    /// These converters are shared by every instance: assigning one changes the string output of
    /// all LatLong objects, and leaving it null selects the built-in format below.
    /// </summary>
    public static LatLonToStringDelegate LatitudeToString;
    public static LatLonToStringDelegate LongitudeToString;

    private double mLatitudeDegrees;
    private double mLongitudeDegrees;
    private bool mLatLonChangedByUser;

    [System.Xml.Serialization.XmlElement("Latitude")]
    public double LatitudeDegrees
    {
        get { return mLatitudeDegrees; }
        set
        {
            if (value != this.LatitudeDegrees)
            {
                mLatitudeDegrees = value;
                OnPropertyChanged("LatitudeDegrees");
            }
        }
    }

    public string LatitudeString
    {
        get
        {
            if (LatitudeToString != null)
            {
                return LatitudeToString(this.LatitudeDegrees);
            }

            // The built-in format gives whole degrees, then the fraction times 60 with four
            // decimals, zero-padded below 10, then N or S from the sign. For example, -38.5 gives
            // 38 and 0.5*60 = 30, so "38º 30.0000' S", and 9.1 gives "9º 06.0000' N".
            double m = System.Math.Abs(this.LatitudeDegrees);
            int maux = (int)m;
            m = (m - maux) * 60;
            double segundos = m;

            return maux.ToString() + "º" + " " + (segundos < 10 ? "0":"") + segundos.ToString("F4") + "'" + " " + (this.LatitudeDegrees < 0 ? "S":"N");
        }
    }

    [System.Xml.Serialization.XmlElement("Longitude")]
    public double LongitudeDegrees
    {
        get { return mLongitudeDegrees; }
        set
        {
            if (value != this.LongitudeDegrees)
            {
                mLongitudeDegrees = value;
                OnPropertyChanged("LongitudeDegrees");
            }
        }
    }

    public string LongitudeString
    {
        get
        {
            if (LongitudeToString != null)
            {
                return LongitudeToString(this.LongitudeDegrees);
            }

            double m = System.Math.Abs(this.LongitudeDegrees);
            int maux = (int)m;
            m = (m - maux) * 60;
            double segundos = m;

            // This is the same layout as LatitudeString, with the sign choosing W for negative
            // values and E otherwise.
            return maux.ToString() + "º" + " " + (segundos < 10 ? "0":"") + segundos.ToString("F4") + "'" + " " + (this.LongitudeDegrees < 0 ? "W":"E");
        }
    }

    public bool LatLonChangedByUser
    {
        get { return mLatLonChangedByUser; }
        set
        {
            if (value != mLatLonChangedByUser)
            {
                mLatLonChangedByUser = value;
                OnPropertyChanged("LatLonChangedByUser");
            }
        }
    }

    [field: System.NonSerialized]
    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged(string propertyName)
    {
        if (PropertyChanged != null)
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Removes each delegate listed in a snapshot of the invocation list, so the event is null
    /// afterwards, and does nothing when no handler is attached.
    /// </summary>
    public void UnsubscribeAllPropertyChangedEventsHandlers()
    {
        if (PropertyChanged != null)

            foreach (var del in this.PropertyChanged.GetInvocationList())
            {
                this.PropertyChanged -= (PropertyChangedEventHandler)del;
            }
    }

}
