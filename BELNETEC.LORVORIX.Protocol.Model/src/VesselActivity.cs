/*
 * Describes one vessel-activity catalogue entry: its codes under several reporting schemes and
 * descriptions in three languages. Fields added later are marked OptionalField, so binary streams
 * written without them can still be read. Only the Portuguese description is written to XML
 * alongside the codes. Description returns whatever the inherited culture lookup gives for the
 * name "Description".
 */
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model;

[System.Serializable]
public class VesselActivity : DomainObject
{
    public const int FISHING = 5;
    
    private string _EUAlphaCode;
    private string _NORAlphaCode;
    private string _NAFOAlphaCode;
    private string _NEAFCAlphaCode;
    private string _Description_PT;
    private string _Description_EN;
    
    [OptionalField(VersionAdded=2)]
    private string _Description_FR;

    [OptionalField(VersionAdded=3)]
    private string _FLUXAlphaCode;


    public string EUAlphaCode
    {
        get { return _EUAlphaCode; }
        set { _EUAlphaCode = value; }
    }

    public string NORAlphaCode
    {
        get { return _NORAlphaCode; }
        set { _NORAlphaCode = value; }
    }

    public string NAFOAlphaCode
    {
        get { return _NAFOAlphaCode; }
        set { _NAFOAlphaCode = value; }
    }

    public string NEAFCAlphaCode
    {
        get { return _NEAFCAlphaCode; }
        set { _NEAFCAlphaCode = value; }
    }

    public string FLUXAlphaCode
    {
        get { return _FLUXAlphaCode; }
        set { _FLUXAlphaCode = value; }
    }

    public string Description_PT
    {
        get { return _Description_PT; }
        set { _Description_PT = value; }
    }

    /// <summary>
    /// The English and French descriptions stay out of XML and exist only in memory or in binary
    /// streams.
    /// </summary>
    [XmlIgnore]
    public string Description_EN
    {
        get { return _Description_EN; }
        set { _Description_EN = value; }
    }

    [XmlIgnore]
    public string Description_FR
    {
        get { return _Description_FR; }
        set { _Description_FR = value; }
    }

    [XmlIgnore]
    public string Description
    {
        get
        {
            return GetStringPropertyForCurrentUICulture("Description");
        }
    }

    public override string ToString()
    {
        // Joins the EU and NOR codes with a slash and adds the description after a dash; a null
        // part concatenates as empty text, giving for example "ABC/ - text".
        return EUAlphaCode + @"/" + NORAlphaCode + @" - " + Description;
    }
}
