/*
 * Builds a cycle oscillator from closes, highs and lows. Five smoothed stochastics over 3, 6, 18,
 * 36 and 72 bars are each rescaled against their own range, then blended with heavier weight on
 * the longer windows and smoothed into a 0-100 line. Run computes every series in one pass and
 * returns the plotted ones. Around that line it draws a signal line, trend-coloured segments split
 * at 50, deviation bands, and retracement levels taken from the prior 144 bars.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Cycles_3_6_18_36_72 : FormulaBase
    {
        public HK_Cycles_3_6_18_36_72() 
            : base()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // Raw stochastic over 3 bars: 0 when close is at the 3-bar low, 1 at the 3-bar high,
            // then smoothed by a 3-bar EMA. A flat window gives a zero divisor, so 1 is used instead.
            FormulaData P0 = EMA((C-LLV(L, 3)) / IF(HHV(H, 3) > LLV(L, 3), HHV(H, 3) - LLV(L, 3), (FormulaData)1), 3);
	        P0.Name="P0";

            // Same as P0 with a 6-bar window; P2 to P4 use 18, 36 and 72, while the outer EMA
            // length stays 3 for all five.
            FormulaData P1 = EMA((C-LLV(L, 6)) / IF(HHV(H, 6) > LLV(L, 6), HHV(H, 6) - LLV(L, 6), (FormulaData)1), 3);
	        P1.Name="P1";

            FormulaData P2 = EMA((C-LLV(L, 18)) / IF(HHV(H, 18) > LLV(L, 18), HHV(H, 18) - LLV(L, 18), (FormulaData)1), 3);
	        P2.Name="P2";

            FormulaData P3 = EMA((C-LLV(L, 36)) / IF(HHV(H, 36) > LLV(L, 36), HHV(H, 36) - LLV(L, 36), (FormulaData)1), 3);
	        P3.Name="P3";

            FormulaData P4 = EMA((C-LLV(L, 72)) / IF(HHV(H, 72) > LLV(L, 72), HHV(H, 72) - LLV(L, 72), (FormulaData)1), 3);
	        P4.Name="P4";

            // Applies the stochastic again to P0 over the same window length, so A0 is near 0 when
            // P0 sits at its own recent low and near 1 at its high.
            FormulaData A0 = EMA((P0 - LLV(P0, 3)) / (HHV(P0, 3) - LLV(P0, 3)), 3);
	        A0.Name="A0";

            FormulaData A1 = EMA((P1 - LLV(P1, 6)) / (HHV(P1, 6) - LLV(P1, 6)), 3);
	        A1.Name="A1";

            FormulaData A2 = EMA((P2 - LLV(P2, 18)) / (HHV(P2, 18) - LLV(P2, 18)), 3);
	        A2.Name="A2";

            FormulaData A3 = EMA((P3 - LLV(P3, 36)) / (HHV(P3, 36) - LLV(P3, 36)), 3);
	        A3.Name="A3";

            FormulaData A4 = EMA((P4 - LLV(P4, 72)) / (HHV(P4, 72) - LLV(P4, 72)), 3);
	        A4.Name="A4";

            // The weights 1 to 5 sum to 15, so the blend stays in the A-range: if all five A
            // series are 0.5, the sum is 7.5 and 7.5/15 = 0.5. After the two 2-bar averages,
            // scaling by 100 gives 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15, 2), 2) * 100;
	        OST.Name="OST";

            FormulaData Signal = MA(OST, 2);
	        Signal.Name="Signal";
	        Signal.SetAttrs("width2,ColorBlue");

            FormulaData MaxX = MAX(OST, Signal);
	        MaxX.Name="MaxX";

            FormulaData MinX = MIN(OST, Signal);
	        MinX.Name="MinX";

            // Con1 and Con2 split every bar at 50. Con3 and Con4 are strict comparisons, so on a
            // bar where OST equals its previous value neither holds and all four segment series
            // below are NaN there.
            FormulaData Con1 = OST >= 50;
	        Con1.Name="Con1";

            FormulaData Con2 = OST < 50;
	        Con2.Name="Con2";

            FormulaData Con3 = OST > REF(OST, 1);
	        Con3.Name="Con3";

            FormulaData Con4 = OST < REF(OST, 1);
	        Con4.Name="Con4";

            // Each segment is NaN outside its quadrant, so only the matching stretches plot.
            // Bullish segments trace the lower of OST and Signal, and bearish segments trace the
            // upper.
            FormulaData BullRise = IF(Con1 & Con3,MinX, Double.NaN);
	        BullRise.Name="BullRise";
	        BullRise.SetAttrs("Partline,ColorLime");

            FormulaData BullFall = IF(Con1 & Con4,MinX, Double.NaN);
	        BullFall.Name="BullFall";
	        BullFall.SetAttrs("Partline,ColorGreen");

            FormulaData BearFall = IF(Con2 & Con4,MaxX, Double.NaN);
	        BearFall.Name="BearFall";
	        BearFall.SetAttrs("Partline,ColorDarkRed");

            FormulaData BearRise = IF(Con2 & Con3,MaxX, Double.NaN);
	        BearRise.Name="BearRise";
	        BearRise.SetAttrs("Partline,ColorRed");

            // The bands sit 1.3185 standard deviations of OST above and below its 34-bar mean.
            FormulaData UZ = MA(OST, 34) + 1.3185 * STD(OST, 34);
	        UZ.Name="UZ";
	        UZ.SetAttrs("width2,ColorViolet");

            FormulaData LZ = MA(OST, 34) - 1.3185 * STD(OST, 34);
	        LZ.Name="LZ";
	        LZ.SetAttrs("width2,ColorViolet");

            // Shades from each coloured segment to the 50 line, in a tone matching that segment.
            FormulaData RGNUP = FILLRGN(1, BullRise, 50);
	        RGNUP.SetAttrs("ExtendLR,Brush#6000FF00");

            FormulaData RGND = FILLRGN(1, BullFall, 50);
	        RGND.SetAttrs("ExtendLR,Brush#60006400");

            FormulaData RGNDOWN = FILLRGN(1, BearFall, 50);
	        RGNDOWN.SetAttrs("ExtendLR,Brush#608B0000");

            FormulaData RGNU = FILLRGN(1, BearRise, 50);
	        RGNU.SetAttrs("ExtendLR,Brush#60FF0000");

            // Fills between OST and Signal, blue while OST is above Signal and red while it is
            // below.
            FormulaData UPFILL = FILLRGN((OST > Signal),OST,Signal);
	        UPFILL.SetAttrs("Brush#FF0000FF");

            FormulaData DOWNFILL = FILLRGN((OST < Signal),OST,Signal);
	        DOWNFILL.SetAttrs("Brush#FFFF0000");

            // Fixed guide lines at 95 and 5.
            FormulaData NF = 95;
	        NF.Name="NF";
	        NF.SetAttrs("width2,ColorBlack");

            FormulaData F = 5;
	        F.Name="F";
	        F.SetAttrs("width2,ColorBlack");

            // REF shifts OST back one bar, so the 144-bar high and low leave out the current bar.
            FormulaData hl = HHV(REF(OST, 1), 144);
	        hl.Name="hl";
	        hl.SetAttrs("Width2,ColorBlue");

            FormulaData ll = LLV(REF(OST, 1), 144);
	        ll.Name="ll";
	        ll.SetAttrs("Width2,ColorBlue");

            FormulaData dist = hl - ll;
	        dist.Name="dist";

            // The levels are measured down from hl. With hl 80 and ll 20, dist is 60, giving hf
            // 65.84, cfh 57.08, Mid 50, cfl 42.92 and lf 34.16.
            FormulaData hf = hl - dist * 0.236;
	        hf.Name="hf";

            FormulaData cfh = hl - dist * 0.382;
	        cfh.Name="cfh";

            FormulaData Mid = hl - dist * 0.500;
	        Mid.Name="Mid";
	        Mid.SetAttrs("Crossdot,ColorBlack");

            FormulaData cfl = hl - dist * 0.618;
	        cfl.Name="cfl";

            FormulaData lf = hl - dist * 0.764;
	        lf.Name="lf";

            // Shades the top zone between hl and hf, the central zone between cfh and cfl, and the
            // bottom zone between ll and lf.
            FormulaData MIDFILL = FILLRGN(1,hl,hf);
	        MIDFILL.SetAttrs("ExtendLR,Brush#30FFA500");

            FormulaData MAIDMIDFILL = FILLRGN(1,cfh,cfl);
	        MAIDMIDFILL.SetAttrs("ExtendLR,Brush#60B0C4DE");

            FormulaData LOWFILL = FILLRGN(1,ll,lf);
	        LOWFILL.SetAttrs("ExtendLR,Brush#30FFA500");


            // OST, the P and A series and the Con flags feed the plotted series, but they are not
            // returned themselves.
            return new FormulaPackage(new FormulaData[] {Signal,BullRise,BullFall,BearFall,BearRise,UZ,LZ,RGNUP,RGND,RGNDOWN,RGNU,UPFILL,DOWNFILL,NF,F,hl,ll,Mid,MIDFILL,MAIDMIDFILL,LOWFILL}, "");
        }

        public override String LongName
        {
            get
            {
                return "Cycles";
            }
        }

        public override String Description
        {
            get
            { 
                return "";
            }
        }
    }
}
