namespace LorveDex.UserInterface
{
    /// <summary>
    /// An index into the 20-colour palette that IAppearanceAX.put_Palette sets.
    /// </summary>
    public enum ZenriTixPaletteIndexes
    {
    }

    /// <summary>
    /// Names a setting that IAppearanceAX3.put_Setting and get_Setting hold.
    /// </summary>
    public enum AppearanceID
    {
    }

    /// <summary>
    /// The appearance interface of the native diagram controls. Each method returns an HRESULT.
    /// </summary>
    public interface IAppearanceAX
    {
        /// <summary>
        /// Sets the 20 palette colours, each laid out as 0x00BBGGRR.
        /// </summary>
        int put_Palette(uint[] nPalette);
        int SetBackForeColor(ZenriTixPaletteIndexes nBackColorPaletteIndex, ZenriTixPaletteIndexes nForeColorPaletteIndex);
        int put_Font(stdole.IFontDisp FontLarge, stdole.IFontDisp FontMedium, stdole.IFontDisp FontSmall);
        int MinimumSize(out int nSizeX, out int nSizeY);
    }

    /// <summary>
    /// The appearance interface of the native diagram controls that holds settings by AppearanceID.
    /// </summary>
    public interface IAppearanceAX3
    {
        int put_Setting(AppearanceID eAppearanceID, ref object objValue);
        int get_Setting(AppearanceID eAppearanceID, out object objValue);
    }
}
