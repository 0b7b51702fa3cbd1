/*
 * Builds a chart oscillator from five lookback lengths (13, 21, 34, 55, 89). For each length, the
 * close becomes a smoothed position within its price range, and that position is rescaled within
 * its own range. The five results are blended into OST on a 0 to 100 scale. Everything else
 * derives from OST: a 2-bar signal line, colored segments set by OST's side of 50 and its
 * direction, deviation bands, fills, and retracement levels over the previous 89 bars.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_13_21_34_55_89 : FormulaBase
    {
        public HK_Cycles_13_21_34_55_89()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            
            // Each P is where the close sits in its N-bar high-low range, 0 at the low and 1 at
            // the high, then EMA-smoothed over 3 bars. A bar range of zero divides by zero, so 1 is used instead.
            FormulaData P0 = EMA((C - LLV(L, 13)) / IF(HHV(H, 13) > LLV(L, 13), HHV(H, 13) - LLV(L, 13), (FormulaData)1), 3); P0.Name = "P0"; 
            FormulaData P1 = EMA((C - LLV(L, 21)) / IF(HHV(H, 21) > LLV(L, 21), HHV(H, 21) - LLV(L, 21), (FormulaData)1), 3); P1.Name = "P1";
            FormulaData P2 = EMA((C - LLV(L, 34)) / IF(HHV(H, 34) > LLV(L, 34), HHV(H, 34) - LLV(L, 34), (FormulaData)1), 3); P2.Name = "P2";
            FormulaData P3 = EMA((C - LLV(L, 55)) / IF(HHV(H, 55) > LLV(L, 55), HHV(H, 55) - LLV(L, 55), (FormulaData)1), 3); P3.Name = "P3";
            FormulaData P4 = EMA((C - LLV(L, 89)) / IF(HHV(H, 89) > LLV(L, 89), HHV(H, 89) - LLV(L, 89), (FormulaData)1), 3); P4.Name = "P4";
            // Each A places its P within P's own N-bar high-low range (0 at the lowest P, 1 at the
            // highest), then smooths it with a 3-bar EMA.
            FormulaData A0 = EMA((P0 - LLV(P0, 13)) / (HHV(P0, 13) - LLV(P0, 13)), 3); A0.Name = "A0";
            FormulaData A1 = EMA((P1 - LLV(P1, 21)) / (HHV(P1, 21) - LLV(P1, 21)), 3); A1.Name = "A1";
            FormulaData A2 = EMA((P2 - LLV(P2, 34)) / (HHV(P2, 34) - LLV(P2, 34)), 3); A2.Name = "A2";
            FormulaData A3 = EMA((P3 - LLV(P3, 55)) / (HHV(P3, 55) - LLV(P3, 55)), 3); A3.Name = "A3";
            FormulaData A4 = EMA((P4 - LLV(P4, 89)) / (HHV(P4, 89) - LLV(P4, 89)), 3); A4.Name = "A4";
            // The weights 1 to 5 sum to 15, so the blend is a weighted mean that favours the
            // longer cycles, and ×100 scales it. For example, all A at 0.5 gives 7.5/15 = 0.5, so
            // OST = 50.
            FormulaData OST = MA(MA((A0 + A1 * 2 + A2 * 3 + A3 * 4 + A4 * 5) / 15,2),2) * 100;OST.Name = "OST";
            FormulaData Signal = MA(OST, 2); Signal.Name = "Signal";Signal.SetAttrs("width2,ColorBlue");                            
            // MaxX and MinX give the upper and lower of OST and Signal on each bar, so segments
            // can hug one edge of the pair.
            FormulaData MaxX = MAX (OST, Signal);   MaxX.Name = "MaxX";
            FormulaData MinX = MIN(OST, Signal);   MinX.Name = "MinX";
            FormulaData Con1 = OST >= 50;Con1.Name = "Con1";
            FormulaData Con2 = OST < 50;Con2.Name = "Con2";
            FormulaData Con3 = OST > REF(OST, 1);Con3.Name = "Con3";
            FormulaData Con4 = OST < REF(OST, 1);Con4.Name ="Con4";
            // The four segments split bars by OST ≥ 50 or < 50 and by rising or falling against
            // the previous bar. NaN leaves a gap, so at most one segment shows per bar, and none
            // shows when OST equals its previous value. Bull segments use MinX and bear segments
            // use MaxX.
            FormulaData BullRise = IF (Con1 & Con3, MinX, double.NaN);BullRise.Name = "BullRise";BullRise.SetAttrs("Partline,ColorLime");
            FormulaData BullFall = IF (Con1 & Con4, MinX, double.NaN);BullFall.Name = "BullFall";BullFall.SetAttrs("Partline,ColorGreen");
            FormulaData BearFall = IF (Con2 & Con4, MaxX, double.NaN);BearFall.Name = "BearFall";BearFall.SetAttrs("Partline,ColorRed");
            FormulaData BearRise = IF (Con2 & Con3, MaxX, double.NaN);BearRise.Name = "BearRise";BearRise.SetAttrs("Partline,ColorDarkRed");
            // The bands sit 1.3185 standard deviations above and below the 34-bar mean of OST.
            FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);UZ.Name = "UZ";UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);LZ.Name = "LZ";LZ.SetAttrs("width2,ColorViolet");
            // A condition of 1 fills between each segment and the 50 line wherever that segment is
            // defined.
            FormulaData TZ=FILLRGN(1,BullRise,50);TZ.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData LG=FILLRGN(1,BullFall,50);LG.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData SD=FILLRGN(1,BearFall ,50);SD.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData N=FILLRGN(1,BearRise,50);N.SetAttrs("ExtendLR,Brush#60FF0000");
            // Shades the gap between OST and Signal, blue while OST is above and red while it is
            // below.
            FormulaData GDDK=FILLRGN(OST>Signal,OST,Signal);GDDK.SetAttrs("Brush#FF0000FF");
            FormulaData GDSK=FILLRGN(OST<Signal,OST,Signal);GDSK.SetAttrs("Brush#FFFF0000");
            FormulaData NF=95;NF.Name = "NF";NF.SetAttrs("width2,ColorBlack");
            FormulaData F=5;F.Name = "F";F.SetAttrs("width2,ColorBlack");
            // REF(OST,1) leaves out the current bar, so hl and ll are extremes of the 89 bars
            // before it, and the current OST can move past them.
            FormulaData hl=HHV(REF(OST,1),89);hl.Name = "hl";hl.SetAttrs("Width2,ColorBlue");
            FormulaData ll=LLV(REF(OST,1),89);ll.Name = "ll";ll.SetAttrs("Width2,ColorBlue");
            FormulaData dist=hl-ll;dist.Name = "dist";
            // Levels are measured down from hl by fractions of dist. With hl=80 and ll=20,
            // dist=60, giving hf=65.84, cfh=57.08, Mid=50, cfl=42.92 and lf=34.16.
            FormulaData hf=hl-(dist*0.236);hf.Name = "hf";
            FormulaData cfh=hl-(dist*0.382);cfh.Name = "cfh";
            FormulaData Mid=hl-(dist*0.500);Mid.Name = "Mid";Mid.SetAttrs("Crossdot,ColorBlack");
            FormulaData cfl=hl-(dist*0.618);cfl.Name = "cfl";
            FormulaData lf=hl-(dist*0.764);lf.Name = "lf";
            // These fills shade the top band (hl to hf), the middle band (cfh to cfl) and the
            // bottom band (ll to lf).
            FormulaData Hu=FILLRGN(1,hl,hf);Hu.SetAttrs("ExtendLR,Brush#30FFA500");
            FormulaData Hudie=FILLRGN(1,cfh,cfl);Hudie.SetAttrs("ExtendLR,Brush#60B0C4DE");
            FormulaData Lu=FILLRGN(1,ll,lf);Lu.SetAttrs("ExtendLR,Brush#30FFA500");

            // Only these series are returned for display; P, A, the conditions, MaxX, MinX, dist
            // and the four inner levels stay internal.
            return new FormulaPackage(new FormulaData[]{
                                        OST, Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, TZ, LG, SD, N, 
                                        GDDK, GDSK, NF, F, hl, ll, Mid, Hu, Hudie, Lu}, "");
        }

        public override string LongName => "Cycles";

        public override string Description => "";
    }
}
