namespace LorveDex.GeoDatabase
{
    /// <summary>
    /// The geo object (the place) that the tide and stream calculators work for. The calculators
    /// take it through Tidal_SetGeoObject and Stream_SetGeoObject; no member of it is called here.
    /// </summary>
    public interface IGeoObject
    {
    }
}
