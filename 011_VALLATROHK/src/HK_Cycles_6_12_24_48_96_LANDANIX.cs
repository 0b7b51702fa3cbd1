/*
 * Builds a multi-window price oscillator and reports the bars where it crosses its own two-bar
 * average. For each of five windows (6, 12, 24, 48, 96 bars), it takes the close's smoothed
 * position within that window's high–low range and rescales it against its own range over the same
 * window. The five results are blended into OST on a 0–100 scale and compared with Signal. The
 * crossing series Event is what the host receives.
 */
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_6_12_24_48_96_LANDANIX : FormulaBase
    {
        public HK_Cycles_6_12_24_48_96_LANDANIX()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // The raw value is the close's place in the window's range before the three-bar EMA:
            // low 100, high 110 and close 105 give 0.5. A flat window has zero range, so the
            // divisor falls back to 1; the close then equals the low and the raw value is 0.
            FormulaData P0 = EMA((C-LLV(L,6)) / IF(HHV(H,6)>LLV(L,6),HHV(H,6)-LLV(L,6),(FormulaData)1),3);
            P0.Name = "P0";
            FormulaData P1 = EMA((C-LLV(L,12)) / IF(HHV(H,12)>LLV(L,12),HHV(H,12)-LLV(L,12),(FormulaData)1),3);
            P1.Name = "P1";
            FormulaData P2 = EMA((C-LLV(L,24)) / IF(HHV(H,24)>LLV(L,24),HHV(H,24)-LLV(L,24),(FormulaData)1),3);
            P2.Name = "P2";
            FormulaData P3 = EMA((C-LLV(L,48)) / IF(HHV(H,48)>LLV(L,48),HHV(H,48)-LLV(L,48),(FormulaData)1),3);
            P3.Name = "P3";
            FormulaData P4 = EMA((C-LLV(L,96)) / IF(HHV(H,96)>LLV(L,96),HHV(H,96)-LLV(L,96),(FormulaData)1),3);
            P4.Name = "P4";

            FormulaData A0 = EMA((P0-LLV(P0,6)) / (HHV(P0,6)-LLV(P0,6)),3);
            A0.Name = "A0";
            FormulaData A1 = EMA((P1-LLV(P1,12)) / (HHV(P1,12)-LLV(P1,12)),3);
            A1.Name = "A1";
            FormulaData A2 = EMA((P2-LLV(P2,24)) / (HHV(P2,24)-LLV(P2,24)),3);
            A2.Name = "A2";
            FormulaData A3 = EMA((P3-LLV(P3,48)) / (HHV(P3,48)-LLV(P3,48)),3);
            A3.Name = "A3";
            FormulaData A4 = EMA((P4-LLV(P4,96)) / (HHV(P4,96)-LLV(P4,96)),3);
            A4.Name = "A4";

            // The weights 1 to 5 sum to 15, so this is a weighted mean leaning on the longer
            // windows: all five A at 0.5 give 0.5, times 100 is 50.
            FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;
            OST.Name = "OST";
            
            // Con1 and Con2 split at 50, and Con3 and Con4 compare with the previous bar. When OST
            // is unchanged, neither Con3 nor Con4 holds, so all four colored series sit at 50.
            FormulaData Con1 = OST >= 50;
            Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;
            Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST,1);
            Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST,1);
            Con4.Name = "Con4";
            
            FormulaData BullRise = IF(Con1 & Con3, OST, 50);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("ColorLime");
            
            FormulaData BullFall = IF(Con1 & Con4, OST, 50);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("ColorGreen");
            
            FormulaData BearFall = IF(Con2 & Con4, OST, 50);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("ColorRed");
            
            FormulaData BearRise = IF(Con2 & Con3, OST, 50);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("ColorDarkRed");
            
            FormulaData Signal = MA(OST, 2);
            Signal.Name = "Signal";
            Signal.SetAttrs("width2,ColorBlue");
            
            FormulaData UZ = MA(OST,34) + 1.3185 * STD(OST,34);
            UZ.Name = "UZ";
            UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            
            // Event is the single series placed in the returned package.
            FormulaData Event = CROSS(OST, Signal);
            Event.Name = "Event";
            
            return new FormulaPackage(new[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description=> "";

    }
}
