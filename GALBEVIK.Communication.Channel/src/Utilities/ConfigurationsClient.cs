namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// The customer whose defaults a factory gives the settings it creates.
    /// </summary>
    public enum ConfigurationsClient
    {
        GALBEVIK_AND_IXNETRO,
        BlueboxMobileFlt1,
        BlueboxMobileFlt2
    }
}
