using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Cycles_6_12_24_48_96_XALZ : FormulaBase
    {
        public HK_Cycles_6_12_24_48_96_XALZ()
        {
        }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            
            // For each window the numerator is the close minus the window low. With high 120, low
            // 100 and close 115, the raw value is 0.75 before the three-bar EMA. The IF puts 1 in
            // place of a zero range, and that yields 0 because the close then equals the low.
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

            // Two nested two-bar averages smooth the weighted blend before it is scaled by 100.
            FormulaData OST = MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;
            OST.Name = "OST";
            
            // A value of exactly 50 counts as Con1, so Con1 and Con2 never hold together.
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

            // LZ sits 1.3185 standard deviations of OST below its 34-bar mean: mean 50 and
            // deviation 10 give 36.815, while UZ mirrors it above at 63.185.
            FormulaData LZ = MA(OST,34) - 1.3185 * STD(OST,34);
            LZ.Name = "LZ";
            LZ.SetAttrs("width2,ColorViolet");
            
            // Event, built from OST and LZ, is the single series in the returned package.
            FormulaData Event = CROSS(OST, LZ);
            Event.Name = "Event";
            
            return new FormulaPackage(new[] { Event }, "");
        }
        public override string LongName => "Event";
        public override string Description=> "";

    }
}
