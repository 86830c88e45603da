// Stand-in for what the native tidal and stream diagram controls share: the state that the wrappers
// hand them and their appearance interfaces. A renderer: it draws nothing. It keeps what it is
// handed, gives it back through the Get members and answers every call with 0 (S_OK).
namespace LorveDex.LorroRa.Stubs
{
    using System.Collections.Generic;
    using LorveDex.UserInterface;

    public abstract class StandInDiagram : IAppearanceAX, IAppearanceAX3
    {
        /// <summary>The size that MinimumSize answers.</summary>
        public const int MinimumWidth = 240, MinimumHeight = 120;

        public object Calculator, GeoObject;
        public int Year, Month, Day;
        public double Hours;
        public byte InputTimeGMT, OutputTimeGMT;
        /// <summary>In minutes.</summary>
        public int DrawOffset;
        public int RedrawCount, ResetCount;

        public uint[] Palette;
        public ZenriTixPaletteIndexes BackColorIndex, ForeColorIndex;
        public stdole.IFontDisp FontLarge, FontMedium, FontSmall;
        public readonly Dictionary<AppearanceID, object> Settings = new Dictionary<AppearanceID, object>();

        protected int InitCurrentDateTime(int Year, int Month, int Day, double Hours)
        {
            this.Year = Year;
            this.Month = Month;
            this.Day = Day;
            this.Hours = Hours;
            return 0;
        }

        public int put_Palette(uint[] nPalette)
        {
            this.Palette = nPalette;
            return 0;
        }

        public int SetBackForeColor(ZenriTixPaletteIndexes nBackColorPaletteIndex, ZenriTixPaletteIndexes nForeColorPaletteIndex)
        {
            this.BackColorIndex = nBackColorPaletteIndex;
            this.ForeColorIndex = nForeColorPaletteIndex;
            return 0;
        }

        public int put_Font(stdole.IFontDisp FontLarge, stdole.IFontDisp FontMedium, stdole.IFontDisp FontSmall)
        {
            this.FontLarge = FontLarge;
            this.FontMedium = FontMedium;
            this.FontSmall = FontSmall;
            return 0;
        }

        public int MinimumSize(out int nSizeX, out int nSizeY)
        {
            nSizeX = MinimumWidth;
            nSizeY = MinimumHeight;
            return 0;
        }

        public int put_Setting(AppearanceID eAppearanceID, ref object objValue)
        {
            this.Settings[eAppearanceID] = objValue;
            return 0;
        }

        public int get_Setting(AppearanceID eAppearanceID, out object objValue)
        {
            this.Settings.TryGetValue(eAppearanceID, out objValue);
            return 0;
        }
    }
}
