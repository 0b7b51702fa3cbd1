/*
 * Builds a chart indicator that flags long and short bars. It scores the ordering of four moving
 * averages of each bar's average price and pairs that score with a stochastic-style oscillator
 * blended over cycles of 6, 12, 24, 48 and 96 bars. Run recomputes every series from the data
 * provider on each call. The rank total gives the trend direction, and the oscillator's level and
 * slope decide whether that direction is signalled. Only the Long and Short series and their two
 * fill regions are returned; every other series is intermediate.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;


namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_4_MA_Rank_w_Cycles_6_12_24_48_96 : FormulaBase
    {
    	/// <summary>
    	/// Run reads N1 to N4 as the periods of the four moving averages, in that order.
    	/// </summary>
    	public double N1;
    	public double N2;
    	public double N3;
    	public double N4;
    	
        /// <summary>
        /// Registers N1 to N4 as integer parameters, each with three numeric settings, so they can
        /// be set from outside Run.
        /// </summary>
        public HK_4_MA_Rank_w_Cycles_6_12_24_48_96()
        {
            // parameter settings go here
            
            AddParam("N1", "5", "2", "200", "", FormulaParamType.Integer);
            AddParam("N2", "20", "4", "250", "", FormulaParamType.Integer);
            AddParam("N3", "60", "8", "300", "", FormulaParamType.Integer);
            AddParam("N4", "120", "10", "350", "", FormulaParamType.Integer);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // initialization
            base.DataProvider = DP;

        // Mean of open, high, low and close for each bar; for example 10, 12, 8 and 10 give 10.
        FormulaData Price = (O+H+L+C)/4;
        Price.Name = "Price";
        
        FormulaData SMA1 = MA(Price, N1);
        SMA1.Name = "SMA1";
        FormulaData SMA2 = MA(Price, N2);
        SMA2.Name = "SMA2";
        FormulaData SMA3 = MA(Price, N3);
        SMA3.Name = "SMA3";
        FormulaData SMA4 = MA(Price, N4);
        SMA4.Name = "SMA4";
        // Each rank condition tests one strict descending order of the four averages, so any tie
        // between averages leaves every condition at 0. With SMA1 > SMA2 > SMA3 > SMA4, P5 is 5.
        FormulaData Condition1 = IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 5, 0);Condition1.Name = "P5";Condition1.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Condition2A = IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 4, 0);Condition2A.Name = "Con4A";
        FormulaData Condition2B = IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 4, 0);Condition2B.Name = "Con4B";
        FormulaData Condition2C = IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 4, 0);Condition2C.Name = "Con4C";
        // The three orderings are mutually exclusive, so on any bar this sum is either 4 or 0,
        // never 8 or 12.
        FormulaData Condition2 = Condition2A + Condition2B + Condition2C;Condition2.Name = "P4";Condition2.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Condition3 = IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 3, 0);Condition3.Name = "P3";Condition3.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Condition4A = IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 2, 0);Condition4A.Name = "Con2A";
        FormulaData Condition4B = IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 2, 0);Condition4B.Name = "Con2B";
        FormulaData Condition4C = IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), 2, 0);Condition4C.Name = "Con2C";
        FormulaData Condition4D = IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), 2, 0);Condition4D.Name = "Con2D";
        FormulaData Condition4 = Condition4A + Condition4B + Condition4C + Condition4D;Condition4.Name = "P2";Condition4.SetAttrs("Width2,PointDot,ColorGreen");
        FormulaData Condition5A = IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), 1, 0);Condition5A.Name = "Con1A";
        FormulaData Condition5B = IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), 1, 0);Condition5B.Name = "Con1B";
        FormulaData Condition5 = Condition5A + Condition5B;Condition5.Name = "P1";Condition5.SetAttrs("Width2,PointDot,ColorGreen");
        
        FormulaData Condition6 = IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -5, 0);Condition6.Name = "M5";Condition6.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData Condition7A = IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -4, 0);Condition7A.Name = "ConM4A";
        FormulaData Condition7B = IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -4, 0);Condition7B.Name = "ConM4B";
        FormulaData Condition7C = IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -4, 0);Condition7C.Name = "ConM4C";
        FormulaData Condition7 = Condition7A + Condition7B + Condition7C;Condition7.Name = "M4";Condition7.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData Condition8 = IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -3, 0);Condition8.Name = "M3";Condition8.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData Condition9A = IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -2, 0);Condition9A.Name = "ConM2A";
        FormulaData Condition9B = IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -2, 0);Condition9B.Name = "ConM2B";
        FormulaData Condition9C = IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -2, 0);Condition9C.Name = "ConM2C";
        FormulaData Condition9D = IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -2, 0);Condition9D.Name = "ConM2D";
        FormulaData Condition9 = Condition9A + Condition9B + Condition9C + Condition9D;Condition9.Name = "M2";Condition9.SetAttrs("Width2,PointDot,ColorRed");
        FormulaData Condition10A = IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -1, 0);Condition10A.Name = "ConM1A";
        FormulaData Condition10B = IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -1, 0);Condition10B.Name = "ConM1B";
        FormulaData Condition10 = Condition10A + Condition10B;Condition10.Name = "M1";Condition10.SetAttrs("Width2,PointDot,ColorRed");

        // At most one of the 22 scored orderings can hold on a bar, so Total lies in -5..5. Total
        // is 0 when averages tie, and also for the two unscored orders 2>4>1>3 and 3>1>4>2.
        FormulaData Total = Condition1 + Condition2 + Condition3 + Condition4 + Condition5 + Condition6 + Condition7 + Condition8 + Condition9 + Condition10;Total.Name = "Total";Total.SetAttrs("ColorBlack");
        
        // Shows where the close sits in its 6-bar high-low range. The numerator is smoothed by a
        // 3-bar EMA, and the divisor falls back to 1 when the range is flat, which avoids dividing
        // by zero. For example, with a close of 11, a low of 8 and a high of 12, the value is 3/4
        // = 0.75 before smoothing.
        FormulaData Z0 = EMA(C - LLV(L, 6), 3) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1);Z0.Name = "Z0";
        FormulaData Z1 = EMA(C - LLV(L, 12), 3) / IF(HHV(H, 12) > LLV(L, 12), HHV(H, 12) - LLV(L, 12), (FormulaData)1);Z1.Name = "Z1";
        FormulaData Z2 = EMA(C - LLV(L, 24), 3) / IF(HHV(H, 24) > LLV(L, 24), HHV(H, 24) - LLV(L, 24), (FormulaData)1);Z2.Name = "Z2";
        FormulaData Z3 = EMA(C - LLV(L, 48), 3) / IF(HHV(H, 48) > LLV(L, 48), HHV(H, 48) - LLV(L, 48), (FormulaData)1);Z3.Name = "Z3";
        FormulaData Z4 = EMA(C - LLV(L, 96), 3) / IF(HHV(H, 96) > LLV(L, 96), HHV(H, 96) - LLV(L, 96), (FormulaData)1);Z4.Name = "Z4";
        // Rescales Z0 against its own 6-bar extremes to a 0..1 position, then smooths it with a
        // 3-bar EMA; A1 to A4 repeat this over their own cycle lengths.
        FormulaData A0 = EMA((Z0 - LLV(Z0, 6)) / (HHV(Z0, 6) - LLV(Z0, 6)), 3);A0.Name = "A0";
        FormulaData A1 = EMA((Z1 - LLV(Z1, 12)) / (HHV(Z1, 12) - LLV(Z1, 12)), 3);A1.Name = "A1";
        FormulaData A2 = EMA((Z2 - LLV(Z2, 24)) / (HHV(Z2, 24) - LLV(Z2, 24)), 3);A2.Name = "A2";
        FormulaData A3 = EMA((Z3 - LLV(Z3, 48)) / (HHV(Z3, 48) - LLV(Z3, 48)), 3);A3.Name = "A3";
        FormulaData A4 = EMA((Z4 - LLV(Z4, 96)) / (HHV(Z4, 96) - LLV(Z4, 96)), 3);A4.Name = "A4";
        // The weights 1 to 5 sum to 15, so this is a weighted mean that favours the longer cycles.
        // It is smoothed twice by a 2-bar MA and scaled to percent; if every A is 0.6, OST is 60.
        FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;OST.Name = "OST";
        FormulaData Condition11 = OST >= 50;Condition11.Name = "Con1";
        FormulaData Condition12 = OST < 50;Condition12.Name = "Con2";
        // REF(OST, 1) is the previous bar's value, so Con3 and Con4 mark a rising or a falling
        // OST.
        FormulaData Condition13 = OST>REF(OST, 1);Condition13.Name = "Con3";
        FormulaData Condition14 = OST<REF(OST, 1);Condition14.Name = "Con4";
        // The four states are exclusive. If OST is unchanged from the previous bar, none of them
        // is 1.
        FormulaData BullRise = IF(Condition11 & Condition13, 1, 0);BullRise.Name = "BullRise";BullRise.SetAttrs("ColorLime");
        FormulaData BullFall = IF(Condition11 & Condition14, 1, 0);BullFall.Name = "BullFall";BullFall.SetAttrs("ColorGreen");
        FormulaData BearFall = IF(Condition12 & Condition14, 1, 0);BearFall.Name = "BearFall";BearFall.SetAttrs("ColorRed");
        FormulaData BearRise = IF(Condition12 & Condition13, 1, 0);BearRise.Name = "BearRise";BearRise.SetAttrs("ColorDarkRed");
        
        // Both branches need a positive Total and differ only in the OST level, so Long is
        // effectively a positive rank combined with a rising OST at any level.
        FormulaData Long = ((Total > 0) & (BullRise == 1)) | ((Total > 0) & (BearRise == 1));Long.Name = "Long";Long.SetAttrs("ColorGreen");
        // Mirrors Long: a negative rank combined with a falling OST, whether OST is above or below
        // 50.
        FormulaData Short = ((Total < 0) & (BullFall == 1)) | ((Total < 0) & (BearFall == 1));Short.Name = "Short";Short.SetAttrs("ColorRed");
        // Shades the bars where Long or Short holds, using the brush colours given in the
        // attributes.
        FormulaData PlotUp = FILLRGN((Long > 0), 0, 1);PlotUp.Name = "PlotUp";PlotUp.SetAttrs("ExtendLR,Brush#80006400");
        FormulaData PlotDn = FILLRGN((Short > 0), 1, 0);PlotDn.Name = "PlotDn";PlotDn.SetAttrs("ExtendLR,Brush#908B008B");

            // These four series are the only ones plotted; Total, OST and the conditions never
            // leave Run.
            return new FormulaPackage(new FormulaData[] { Long, Short, PlotUp, PlotDn }, "");
        }

        /// <summary>
        /// Display name reported to the host platform.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }

        public override string Description
        {
            get { return ""; }
        }
        
    }
}
