/*
 * Computes the same OST oscillator pipeline as the 6/12/24/48/96 variant, using the windows 8, 13,
 * 21, 34 and 55. Each window's P is C's place within the LLV(L)..HHV(H) span after EMA over 3. Its
 * A re-normalises P over the same window, and the A series feed OST with weights 1 through 5. From
 * OST come Signal, MinX and MaxX, the state lines split at 50, a band around MA(OST, 34) and
 * levels from OST's previous 144 bars. All of it is built in a single Run.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_8_13_21_34_55 : FormulaBase
    {
        public HK_Cycles_8_13_21_34_55()
        {
        }

        /// <summary>
        /// Statements depend on earlier results, so they cannot be reordered; the provider is
        /// assigned first.
        /// </summary>
        public override FormulaPackage Run(DataProvider.IDataProvider DP)
        {
            DataProvider = DP;
            // The IF guards a flat window: if HHV(H, 8) does not exceed LLV(L, 8), the denominator
            // is 1.
            FormulaData P0=EMA((C-LLV(L, 8))/IF(HHV(H, 8)>LLV(L, 8),HHV(H, 8)-LLV(L, 8),(FormulaData)1), 3);
            P0.Name="P0"; 
            FormulaData P1=EMA((C-LLV(L, 13))/IF(HHV(H, 13)>LLV(L, 13),HHV(H, 13)-LLV(L, 13),(FormulaData)1), 3);
            P1.Name="P1"; 
            FormulaData P2=EMA((C-LLV(L, 21))/IF(HHV(H, 21)>LLV(L, 21),HHV(H, 21)-LLV(L, 21),(FormulaData)1), 3);
            P2.Name="P2"; 
            FormulaData P3=EMA((C-LLV(L, 34))/IF(HHV(H, 34)>LLV(L, 34),HHV(H, 34)-LLV(L, 34),(FormulaData)1), 3);
            P3.Name="P3"; 
            FormulaData P4=EMA((C-LLV(L, 55))/IF(HHV(H, 55)>LLV(L, 55),HHV(H, 55)-LLV(L, 55),(FormulaData)1), 3);
            P4.Name="P4"; 
            // For example, P0 = 0.5 between a low of 0.3 and a high of 0.8 maps to 0.2 / 0.5 = 0.4
            // before smoothing.
            FormulaData A0=EMA((P0-LLV(P0, 8))/(HHV(P0, 8)-LLV(P0, 8)), 3);
            A0.Name="A0"; 
            FormulaData A1=EMA((P1-LLV(P1, 13))/(HHV(P1, 13)-LLV(P1, 13)), 3);
            A1.Name="A1"; 
            FormulaData A2=EMA((P2-LLV(P2, 21))/(HHV(P2, 21)-LLV(P2, 21)), 3);
            A2.Name="A2"; 
            FormulaData A3=EMA((P3-LLV(P3, 34))/(HHV(P3, 34)-LLV(P3, 34)), 3);
            A3.Name="A3"; 
            FormulaData A4=EMA((P4-LLV(P4, 55))/(HHV(P4, 55)-LLV(P4, 55)), 3);
            A4.Name="A4"; 
            // Dividing by 15, the sum of the weights 1 to 5, keeps equal inputs unchanged. For
            // example, all A = 0.4 gives 6 / 15 = 0.4.
            FormulaData OST=MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15, 2), 2)*100;
            OST.Name="OST"; 
            FormulaData Signal=MA(OST, 2);
            Signal.Name="Signal";
            Signal.SetAttrs("width2,ColorBlue"); 
            FormulaData MaxX=MAX(new FormulaData[]{(OST), (Signal)});
            MaxX.Name="MaxX"; 
            FormulaData MinX=MIN(new FormulaData[]{(OST), (Signal)});
            MinX.Name="MinX"; 
            // OST at exactly 50 falls under Con1, so each bar where OST is above, below or equal
            // to 50 meets exactly one of Con1 and Con2.
            FormulaData Con1=(OST>=(50));
            Con1.Name="Con1"; 
            FormulaData Con2=(OST<(50));
            Con2.Name="Con2"; 
            // A flat bar, where OST equals REF(OST, 1), satisfies neither condition and blanks all
            // four state lines.
            FormulaData Con3=(OST>REF(OST, 1));
            Con3.Name="Con3"; 
            FormulaData Con4=(OST<REF(OST, 1));
            Con4.Name="Con4"; 
            // Bullish states draw on the lower of OST and Signal, and bearish states draw on the
            // higher; other bars get NaN.
            FormulaData BullRise=IF((Con1 & Con3), (MinX), (double.NaN));
            BullRise.Name="BullRise";
            BullRise.SetAttrs("Partline,ColorLime"); 
            FormulaData BullFall=IF((Con1 & Con4), (MinX), (double.NaN));
            BullFall.Name="BullFall";
            BullFall.SetAttrs("Partline,ColorGreen"); 
            FormulaData BearFall=IF((Con2 & Con4), (MaxX), (double.NaN));
            BearFall.Name="BearFall";
            BearFall.SetAttrs("Partline,ColorDarkRed"); 
            FormulaData BearRise=IF((Con2 & Con3), (MaxX), (double.NaN));
            BearRise.Name="BearRise";
            BearRise.SetAttrs("Partline,ColorRed"); 
            // The 34-bar window here matches P3's window. With STD = 4, UZ and LZ lie 5.274 either
            // side of the average.
            FormulaData UZ=MA(OST, 34)+1.3185*STD(OST, 34);
            UZ.Name="UZ";
            UZ.SetAttrs("width2,ColorViolet"); 
            FormulaData LZ=MA(OST, 34)-1.3185*STD(OST, 34);
            LZ.Name="LZ";
            LZ.SetAttrs("width2,ColorViolet"); 
            // Each fill pairs one state line with level 50 under a condition that is always 1.
            FormulaData Aa=FILLRGN((1), (BullRise), (50));
            Aa.SetAttrs("ExtendLR,Brush#6000FF00"); 
            FormulaData Bb=FILLRGN((1), (BullFall), (50));
            Bb.SetAttrs("ExtendLR,Brush#60006400"); 
            FormulaData ccc=FILLRGN((1), (BearFall), (50));
            ccc.SetAttrs("ExtendLR,Brush#608B0000"); 
            FormulaData dddd=FILLRGN((1), (BearRise), (50));
            dddd.SetAttrs("ExtendLR,Brush#60FF0000"); 
            FormulaData eeeee=FILLRGN((OST>Signal), (OST), (Signal));
            eeeee.SetAttrs("Brush#FF0000FF"); 
            FormulaData ffffF=FILLRGN((OST<Signal), (OST), (Signal));
            ffffF.SetAttrs("Brush#FFFF0000"); 
            FormulaData NF=(95);
            NF.Name="NF";
            NF.SetAttrs("width2,ColorBlack"); 
            FormulaData F=(5);
            F.Name="F";
            F.SetAttrs("width2,ColorBlack"); 
            // The 144-bar window is the same in both Cycles classes and reads OST shifted back one
            // bar.
            FormulaData hl=HHV(REF(OST, 1), 144);
            hl.Name="hl";
            hl.SetAttrs("Width2,ColorBlue"); 
            FormulaData ll=LLV(REF(OST, 1), 144);
            ll.Name="ll";
            ll.SetAttrs("Width2,ColorBlue"); 
            // For example, hl = 70 and ll = 30 give dist = 40, so hf = 60.56, Mid = 50 and lf =
            // 39.44.
            FormulaData dist=(hl-ll);
            dist.Name="dist";
            FormulaData hf=(hl-dist*0.236);
            hf.Name="hf";
            FormulaData cfh=(hl-dist*0.382);
            cfh.Name="cfh";
            FormulaData Mid=(hl-dist*0.5);
            Mid.Name="Mid";
            Mid.SetAttrs("Crossdot,ColorBlack"); 
            FormulaData cfl=(hl-dist*0.618);
            cfl.Name="cfl";
            FormulaData lf=(hl-dist*0.764);
            lf.Name="lf";
            // Aw spans from hl to hf and Ay from ll to lf; both cover 0.236 of dist.
            FormulaData Aw=FILLRGN((1), (hl), (hf));
            Aw.SetAttrs("ExtendLR,Brush#30FFA500"); 
            FormulaData Ax=FILLRGN((1), (cfh), (cfl));
            Ax.SetAttrs("ExtendLR,Brush#60B0C4DE"); 
            FormulaData Ay=FILLRGN((1), (ll), (lf));
            Ay.SetAttrs("ExtendLR,Brush#30FFA500"); 
            
            // The array order sets the output order of the 21 returned series.
            return new FormulaPackage(new FormulaData[]{Signal, BullRise, BullFall, BearFall, BearRise, UZ, LZ, Aa, Bb, ccc, dddd, eeeee, ffffF, NF, F, hl, ll, Mid, Aw, Ax, Ay}, "");
        }
        #region Function Properties
        public override string LongName=> "Cycles";
        public override string Description=>"";
#endregion Function Properties
    }
}
