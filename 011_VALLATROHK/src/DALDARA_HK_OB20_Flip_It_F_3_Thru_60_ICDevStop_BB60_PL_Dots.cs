/*
 * Turns one data provider's price bars into a set of chart series in a single pass of Run. The
 * series are a shifted typical-price average with standard-deviation bands, seven volatility lines
 * with six fills between them, short typical-price averages, and optional bar painting. Every
 * value is a whole series built by library functions such as MA, HHV, REF and IF, so the order of
 * the statements is the only control flow. The variable Total holds two different things in turn.
 * First it is a ranking score that picks the bull or bear side of the volatility lines. It is then
 * reassigned to a 0..20 count that the painting modes read.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
// ReSharper disable All

namespace VALLATRO.HK
{
    /// <summary>
    /// Builds every series of the chart in one pass of Run. The mid-line and its deviation bands,
    /// the volatility clouds and the short-term fills are always drawn. Only the bar colouring
    /// depends on the DALDARA parameter.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Flip_It_F_3_Thru_60_ICDevStop_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// The long name is a fixed string that does not depend on any parameter.
        /// </summary>
        public override string LongName { get { return "Clouds";} }

        public override string Description
        {
            get { return ""; }
        }

        /// <summary>
        /// Window for both the typical-price average and the population standard deviation of the
        /// close, read as a constant inside Run.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner pair of bands, HL and LL.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier for the outer pair, HL2 and LL2. With the defaults of 1 and 2, the outer
        /// bands sit twice as far from MID as the inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan midpoint. Through TEN it also feeds SenkouA and the ranking copy
        /// SMA2.
        /// </summary>
        public double TENKANPERIOD;
        /// <summary>
        /// Window for the Kijun midpoint, and also the shift used for SenkouA, SenkouB and Chikou.
        /// Doubled, it is the SenkouB window, so the default 26 gives 52 bars.
        /// </summary>
        public double KIJUNPERIOD;
        /// <summary>
        /// Only compared with 0. Zero leaves Chikou as NaN on every bar, and any other value gives
        /// the shifted close.
        /// </summary>
        public double CHIKOU_PLT;
        /// <summary>
        /// Mode selector for bar painting. It is compared with == against whole numbers 1..23, so
        /// only exact matches select a mode.
        /// </summary>
        public double DALDARA;
        /// <summary>
        /// Registers the seven inputs. Their names match the fields above apart from letter case.
        /// </summary>
        public DALDARA_HK_OB20_Flip_It_F_3_Thru_60_ICDevStop_BB60_PL_Dots()
        {
            // Each parameter is given as name, default, minimum and maximum. DALDARA accepts 0..23,
            // but only 1..23 produce any bar colouring.
            AddParam("BBN", "60", "10" ,"100" , "" ,FormulaParamType.Double );
            // Pz1 defaults to 1 and may go down to 0.8. Pz2 starts at 2, so with the defaults the
            // inner bands lie inside the outer ones.
            AddParam("Pz1", "1", ".8" ,"3" , "" ,FormulaParamType.Double );
            AddParam("Pz2", "2", "1.8" ,"4" , "" ,FormulaParamType.Double );
            AddParam("TenkanPeriod", "9", "0" ,"100" , "" ,FormulaParamType.Double );
            AddParam("KijunPeriod", "26", "0" ,"100" , "" ,FormulaParamType.Double );
            // Chikou_Plt is limited to 0..1. Run only tests it against 0.
            AddParam("Chikou_Plt", "0", "0" ,"1" , "" ,FormulaParamType.Double );
            // The default of 2 selects mode 2, which paints bars by A1, the 3-bar midpoint test.
            AddParam("DALDARA", "2", "0" ,"23" , "" ,FormulaParamType.Double );
        }

        /// <summary>
        /// Builds every output as a whole series; there is no per-bar loop here. Later expressions
        /// reuse earlier series, so moving a statement above the ones it reads would not compile or
        /// would change meaning, as with Total below.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series such as H, L, C or CLOSE is touched,
            // so every expression below is built from this DP's bars.
            DataProvider = DP;

            // Averages the typical price (H+L+C)/3 over BBN bars and takes the previous bar's
            // value. For example, H=12, L=8, C=10 gives a typical price of 10 on that bar.
            var BB4= REF(MA((H + L + C) / 3,BBN),1);
            BB4.Name = "MID";
            BB4.SetAttrs("Width3,ColorBlue");

            // The band width uses STDP of CLOSE on the current bar, while MID is one bar back.
            // With MID 100, STDP 2 and PZ1 1, HL is 102 and LL is 98.
            var BB5= BB4 + PZ1 * STDP(CLOSE, BBN);
            BB5.Name = "HL";
            BB5.SetAttrs("Width2,ColorBlack");
            var BB6= BB4 - PZ1 * STDP(CLOSE, BBN);
            BB6.Name = "LL";
            BB6.SetAttrs("Width2,ColorBlack");
            // Outer bands use PZ2. With MID 100, STDP 2 and PZ2 2, HL2 is 104 and LL2 is 96.
            var BB7= BB4 + PZ2 * STDP(CLOSE, BBN);
            BB7.Name = "HL2";
            BB7.SetAttrs("Width2,ColorBlack");
            var BB8= BB4 - PZ2 * STDP(CLOSE, BBN);
            BB8.Name = "LL2";
            BB8.SetAttrs("Width2,ColorBlack");


            // Turns off text display for the five band series; their lines are still returned
            // below.
            SETTEXTVISIBLE(BB4,false);
            SETTEXTVISIBLE(BB5,false);
            SETTEXTVISIBLE(BB6,false);
            SETTEXTVISIBLE(BB7,false);
            SETTEXTVISIBLE(BB8,false);

            // Midpoint of the highest high and lowest low over TENKANPERIOD bars. With 9 bars
            // spanning 90..110, TEN is 100.
            var TEN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TEN.Name = "Tenkan";
            TEN.SetAttrs("ColorCyan");
            // Same midpoint rule over KIJUNPERIOD bars. MnTK and MxTK below are built from TEN and
            // KIJ, and mode 23 tests the close against them.
            var KIJ= (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJ.Name = "Kijun";
            KIJ.SetAttrs("ColorMagenta");
            // The CHIKOU_PLT test is a plain double comparison done once, not per bar. The close
            // is shifted by minus KIJUNPERIOD, the opposite direction from SenkouA and SenkouB.
            var CK2= IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CK2.Name = "Chikou";
            CK2.SetAttrs("ColorBlack");
            // Average of TEN and KIJ, shifted by KIJUNPERIOD through REF. With TEN 100 and KIJ 96,
            // the value 98 is what gets shifted.
            var SPA= REF((TEN + KIJ) / 2, KIJUNPERIOD);
            SPA.Name = "SenkouA";
            SPA.SetAttrs("colorBlue");
            // Midpoint over twice the Kijun window, shifted by the same KIJUNPERIOD as SenkouA.
            // SenkouA and SenkouB become SMA4 and SMA5 in the ranking.
            var SPB= REF((HHV(H, 2*KIJUNPERIOD) + LLV(L, 2*KIJUNPERIOD)) / 2, KIJUNPERIOD);
            SPB.Name = "SenkouB";
            SPB.SetAttrs("Colorred");

            // The lower and upper of Tenkan and Kijun on each bar. Mode 23 paints a bar red below
            // MnTK, blue at or above MxTK, and gold in between.
            var MnTK= MIN(TEN, KIJ);
            MnTK.Name = "MnTK";
            var MxTK= MAX(TEN, KIJ);
            MxTK.Name = "MxTK";
            var BLTK= TEN >= KIJ;
            BLTK.Name = "BLTK";
            var BRTK= TEN < KIJ;
            BRTK.Name = "BRTK";





            // The five ranked values are close, Tenkan, Kijun, SenkouA and SenkouB, numbered 1 to
            // 5 in that order. Every condition below refers to them by these numbers.
            var SMA1 = CLOSE;
            SMA1.Name = "SMA1";
            // SMA2 to SMA5 are Clone copies of TEN, KIJ, SPA and SPB, so the ranking reads the
            // same values that the Ichimoku series hold.
            var SMA2= TEN.Clone();
            SMA2.Name = "SMA2";
            var SMA3= KIJ.Clone();
            SMA3.Name = "SMA3";
            var SMA4= SPA.Clone();
            SMA4.Name = "SMA4";
            var SMA5= SPB.Clone();
            SMA5.Name = "SMA5";
            // Each Con term is an IF over a chain of four strict > comparisons, which fixes one
            // complete ranking of the five values. On any bar with a tie, no chain holds and the
            // term is 0. P10 is the fully descending ranking, close above Tenkan above Kijun above
            // SenkouA above SenkouB.
            var P10= IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 10, 0);
            P10.Name = "P10";
            // For example, close > Tenkan > Kijun > SenkouB > SenkouA satisfies Con9A, which
            // yields 9 on that bar.
            var Con9A= IF((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 9, 0);
            Con9A.Name = "Con9A";
            var Con9B= IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9B.Name = "Con9B";
            var Con9C= IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5), 9, 0);
            Con9C.Name = "Con9C";
            var Con9D= IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 9, 0);
            Con9D.Name = "Con9D";
            // Con9A to Con9D are four different strict rankings, and one set of values can satisfy
            // only one of them. P9 is therefore 0 or 9 on each bar, never 18.
            var P9= Con9A + Con9B + Con9C + Con9D;
            P9.Name = "P9";
            var Con8A= IF((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8A.Name = "Con8A";
            var Con8B= IF((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4), 8, 0);
            Con8B.Name = "Con8B";
            var Con8C= IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5), 8, 0);
            Con8C.Name = "Con8C";
            var P8= Con8A + Con8B + Con8C;
            P8.Name = "P8";
            var Con7A= IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 7, 0);
            Con7A.Name = "Con7A";
            var Con7B= IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7B.Name = "Con7B";
            var Con7C= IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5), 7, 0);
            Con7C.Name = "Con7C";
            var Con7D= IF((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 7, 0);
            Con7D.Name = "Con7D";
            var Con7E= IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 7, 0);
            Con7E.Name = "Con7E";
            var Con7F= IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 7, 0);
            Con7F.Name = "Con7F";
            // P7 follows the same rule with six rankings. Every P and M group adds only terms that
            // are 0 or that group's score.
            var P7= Con7A + Con7B + Con7C + Con7D + Con7E + Con7F;
            P7.Name = "P7";
            var Con6A= IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4), 6, 0);
            Con6A.Name = "Con6A";
            var Con6B= IF((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6B.Name = "Con6B";
            var Con6C= IF((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4), 6, 0);
            Con6C.Name = "Con6C";
            var Con6D= IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5), 6, 0);
            Con6D.Name = "Con6D";
            var Con6E= IF((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 6, 0);
            Con6E.Name = "Con6E";
            var Con6F= IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 6, 0);
            Con6F.Name = "Con6F";
            var Con6G= IF((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3), 6, 0);
            Con6G.Name = "Con6G";
            var P6= Con6A + Con6B + Con6C + Con6D + Con6E + Con6F + Con6G;
            P6.Name = "P6";
            var Con5A= IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 5, 0);
            Con5A.Name = "Con5A";
            var Con5B= IF((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4), 5, 0);
            Con5B.Name = "Con5B";
            var Con5C= IF((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3), 5, 0);
            Con5C.Name = "Con5C";
            var Con5D= IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5), 5, 0);
            Con5D.Name = "Con5D";
            var Con5E= IF((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 5, 0);
            Con5E.Name = "Con5E";
            var Con5F= IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 5, 0);
            Con5F.Name = "Con5F";
            var P5= Con5A + Con5B + Con5C + Con5D + Con5E + Con5F;
            P5.Name = "P5";
            var Con4A= IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4), 4, 0);
            Con4A.Name = "Con4A";
            var Con4B= IF((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 4, 0);
            Con4B.Name = "Con4B";
            var Con4C= IF((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 4, 0);
            Con4C.Name = "Con4C";
            var Con4D= IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5), 4, 0);
            Con4D.Name = "Con4D";
            var P4= Con4A + Con4B + Con4C + Con4D;
            P4.Name = "P4";
            var Con3A= IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3A.Name = "Con3A";
            var Con3B= IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4), 3, 0);
            Con3B.Name = "Con3B";
            var Con3C= IF((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), 3, 0);
            Con3C.Name = "Con3C";
            var Con3D= IF((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 3, 0);
            Con3D.Name = "Con3D";
            var Con3E= IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3E.Name = "Con3E";
            var Con3F= IF((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2), 3, 0);
            Con3F.Name = "Con3F";
            var Con3G= IF((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 3, 0);
            Con3G.Name = "Con3G";
            var Con3H= IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 3, 0);
            Con3H.Name = "Con3H";
            var Con3I= IF((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5), 3, 0);
            Con3I.Name = "Con3I";
            var Con3J= IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5), 3, 0);
            Con3J.Name = "Con3J";
            // P3 holds ten rankings and P1 another ten. The positive groups P10 down to P1 list 57
            // conditions in total.
            var P3= Con3A + Con3B + Con3C + Con3D + Con3E + Con3F + Con3G + Con3H + Con3I + Con3J;
            P3.Name = "P3";
            var Con2A= IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), 2, 0);
            Con2A.Name = "Con2A";
            var Con2B= IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 2, 0);
            Con2B.Name = "Con2B";
            var Con2C= IF((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2), 2, 0);
            Con2C.Name = "Con2C";
            var Con2D= IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), 2, 0);
            Con2D.Name = "Con2D";
            var Con2E= IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 2, 0);
            Con2E.Name = "Con2E";
            var Con2F= IF((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3), 2, 0);
            Con2F.Name = "Con2F";
            var P2= Con2A + Con2B + Con2C + Con2D + Con2E + Con2F;
            P2.Name = "P2";
            var Con1A= IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4), 1, 0);
            Con1A.Name = "Con1A";
            var Con1B= IF((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1B.Name = "Con1B";
            var Con1C= IF((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), 1, 0);
            Con1C.Name = "Con1C";
            var Con1D= IF((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2), 1, 0);
            Con1D.Name = "Con1D";
            var Con1E= IF((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), 1, 0);
            Con1E.Name = "Con1E";
            var Con1F= IF((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), 1, 0);
            Con1F.Name = "Con1F";
            var Con1G= IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1G.Name = "Con1G";
            var Con1H= IF((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3), 1, 0);
            Con1H.Name = "Con1H";
            var Con1I= IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5), 1, 0);
            Con1I.Name = "Con1I";
            var Con1J= IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5), 1, 0);
            Con1J.Name = "Con1J";
            var P1= Con1A + Con1B + Con1C + Con1D + Con1E + Con1F + Con1G + Con1H + Con1I + Con1J;
            P1.Name = "P1";
            // The negative side writes its scores as -(n). M1 to M10 list 57 conditions, the same
            // count as the positive side.
            var ConM1A= IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4), -(1), 0);
            ConM1A.Name = "ConM1A";
            var ConM1B= IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4), -(1), 0);
            ConM1B.Name = "ConM1B";
            var ConM1C= IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -(1), 0);
            ConM1C.Name = "ConM1C";
            var ConM1D= IF((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3), -(1), 0);
            ConM1D.Name = "ConM1D";
            var ConM1E= IF((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -(1), 0);
            ConM1E.Name = "ConM1E";
            var ConM1F= IF((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1), -(1), 0);
            ConM1F.Name = "ConM1F";
            var ConM1G= IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -(1), 0);
            ConM1G.Name = "ConM1G";
            var ConM1H= IF((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -(1), 0);
            ConM1H.Name = "ConM1H";
            var ConM1I= IF((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -(1), 0);
            ConM1I.Name = "ConM1I";
            var ConM1J= IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3), -(1), 0);
            ConM1J.Name = "ConM1J";
            // M1 is the sum of ten terms that are each 0 or −1.
            var M1= ConM1A + ConM1B + ConM1C + ConM1D + ConM1E + ConM1F + ConM1G + ConM1H + ConM1I + ConM1J;
            M1.Name = "M1";
            var ConM2A= IF((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3), -(2), 0);
            ConM2A.Name = "ConM2A";
            var ConM2B= IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -(2), 0);
            ConM2B.Name = "ConM2B";
            var ConM2C= IF((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1), -(2), 0);
            ConM2C.Name = "ConM2C";
            var ConM2D= IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -(2), 0);
            ConM2D.Name = "ConM2D";
            var ConM2E= IF((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2), -(2), 0);
            ConM2E.Name = "ConM2E";
            var ConM2F= IF((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2), -(2), 0);
            ConM2F.Name = "ConM2F";
            var M2= ConM2A + ConM2B + ConM2C + ConM2D + ConM2E + ConM2F;
            M2.Name = "M2";
            var ConM3A= IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4), -(3), 0);
            ConM3A.Name = "ConM3A";
            var ConM3B= IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4), -(3), 0);
            ConM3B.Name = "ConM3B";
            var ConM3C= IF((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2), -(3), 0);
            ConM3C.Name = "ConM3C";
            var ConM3D= IF((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -(3), 0);
            ConM3D.Name = "ConM3D";
            var ConM3E= IF((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -(3), 0);
            ConM3E.Name = "ConM3E";
            var ConM3F= IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3), -(3), 0);
            ConM3F.Name = "ConM3F";
            var ConM3G= IF((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -(3), 0);
            ConM3G.Name = "ConM3G";
            var ConM3H= IF((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -(3), 0);
            ConM3H.Name = "ConM3H";
            var ConM3I= IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3), -(3), 0);
            ConM3I.Name = "ConM3I";
            var ConM3J= IF((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1), -(3), 0);
            ConM3J.Name = "ConM3J";
            var M3= ConM3A + ConM3B + ConM3C + ConM3D + ConM3E + ConM3F + ConM3G + ConM3H + ConM3I + ConM3J;
            M3.Name = "M3";
            var ConM4A= IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4), -(4), 0);
            ConM4A.Name = "ConM4A";
            var ConM4B= IF((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2), -(4), 0);
            ConM4B.Name = "ConM4B";
            var ConM4C= IF((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -(4), 0);
            ConM4C.Name = "ConM4C";
            var ConM4D= IF((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1), -(4), 0);
            ConM4D.Name = "ConM4D";
            var M4= ConM4A + ConM4B + ConM4C + ConM4D;
            M4.Name = "M4";
            var ConM5A= IF((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2), -(5), 0);
            ConM5A.Name = "ConM5A";
            var ConM5B= IF((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -(5), 0);
            ConM5B.Name = "ConM5B";
            var ConM5C= IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3), -(5), 0);
            ConM5C.Name = "ConM5C";
            var ConM5D= IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -(5), 0);
            ConM5D.Name = "ConM5D";
            var ConM5E= IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -(5), 0);
            ConM5E.Name = "ConM5E";
            var ConM5F= IF((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1), -(5), 0);
            ConM5F.Name = "ConM5F";
            var M5= ConM5A + ConM5B + ConM5C + ConM5D + ConM5E + ConM5F;
            M5.Name = "M5";
            var ConM6A= IF((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1), -(6), 0);
            ConM6A.Name = "ConM6A";
            var ConM6B= IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -(6), 0);
            ConM6B.Name = "ConM6B";
            var ConM6C= IF((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -(6), 0);
            ConM6C.Name = "ConM6C";
            var ConM6D= IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3), -(6), 0);
            ConM6D.Name = "ConM6D";
            var ConM6E= IF((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -(6), 0);
            ConM6E.Name = "ConM6E";
            var ConM6F= IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2), -(6), 0);
            ConM6F.Name = "ConM6F";
            var ConM6G= IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -(6), 0);
            ConM6G.Name = "ConM6G";
            var M6= ConM6A + ConM6B + ConM6C + ConM6D + ConM6E + ConM6F + ConM6G;
            M6.Name = "M6";
            var ConM7A= IF((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1), -(7), 0);
            ConM7A.Name = "ConM7A";
            var ConM7B= IF((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1), -(7), 0);
            ConM7B.Name = "ConM7B";
            var ConM7C= IF((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -(7), 0);
            ConM7C.Name = "ConM7C";
            var ConM7D= IF((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2), -(7), 0);
            ConM7D.Name = "ConM7D";
            var ConM7E= IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3), -(7), 0);
            ConM7E.Name = "ConM7E";
            var ConM7F= IF((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1), -(7), 0);
            ConM7F.Name = "ConM7F";
            var M7= ConM7A + ConM7B + ConM7C + ConM7D + ConM7E + ConM7F;
            M7.Name = "M7";
            var ConM8A= IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2), -(8), 0);
            ConM8A.Name = "ConM8A";
            var ConM8B= IF((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -(8), 0);
            ConM8B.Name = "ConM8B";
            var ConM8C= IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -(8), 0);
            ConM8C.Name = "ConM8C";
            var M8= ConM8A + ConM8B + ConM8C;
            M8.Name = "M8";
            var ConM9A= IF((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1), -(9), 0);
            ConM9A.Name = "ConM9A";
            var ConM9B= IF((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1), -(9), 0);
            ConM9B.Name = "ConM9B";
            var ConM9C= IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2), -(9), 0);
            ConM9C.Name = "ConM9C";
            var ConM9D= IF((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -(9), 0);
            ConM9D.Name = "ConM9D";
            var M9= ConM9A + ConM9B + ConM9C + ConM9D;
            M9.Name = "M9";
            // M10 is the single fully ascending ranking, SenkouB above SenkouA above Kijun above
            // Tenkan above close, and the exact reverse of P10.
            var M10= IF((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1), -(10), 0);
            M10.Name = "M10";

            // Adds every group's value. The 114 listed rankings cover most of the 120 orders of
            // five distinct values. A tie, or any ranking not listed, leaves Total at 0. The Val
            // lines below read this score before Total is reassigned further down.
            var Total= P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // The previous bar's ranking score, shown under the name RT.
            var LTotal= REF(Total, 1);
            LTotal.Name = "RT";
            LTotal.SetAttrs("width2,ColorBlue");
            // The range of the last two bars, highest high minus lowest low, averaged over 20
            // bars. Highs of 104 and 105 with lows of 100 and 101 give a range of 5 on that bar.
            var AVTR= MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name = "AVTR";
            // Standard deviation of the same 2-bar range over 20 bars. It sets the spacing between
            // the seven bull lines and between the seven bear lines.
            var SD= STD(HHV(H, 2) - LLV(L, 2), 20);
            SD.Name = "SD";
            // On each bar this takes the high minus AVTR minus 3·SD, then keeps the highest such
            // value over 20 bars. With H=110, AVTR=4 and SD=1, the bar contributes 103.
            var BLV7= HHV(H - AVTR - 3 * SD, 20);
            BLV7.Name = "BLV7";
            // Mirror of BLV7: the low plus AVTR plus 3·SD, keeping the lowest value over 20 bars.
            // With L=90, AVTR=4 and SD=1, the bar contributes 97.
            var BrV7= LLV(L + AVTR + 3 * SD, 20);
            BrV7.Name = "BrV7";
            var BLV6= HHV(H - AVTR - 2 * SD, 20);
            BLV6.Name = "BLV6";
            var BrV6= LLV(L + AVTR + 2 * SD, 20);
            BrV6.Name = "BrV6";
            var BLV5= HHV(H - AVTR - 1 * SD, 20);
            BLV5.Name = "BLV5";
            var BrV5= LLV(L + AVTR + 1 * SD, 20);
            BrV5.Name = "BrV5";
            var BLV4= HHV(H - AVTR, 20);
            BLV4.Name = "BLV4";
            var BrV4= LLV(L + AVTR, 20);
            BrV4.Name = "BrV4";
            // The SD sign flips from here on. BLV1 to BLV7 step from +3·SD down to −3·SD, and BrV1
            // to BrV7 from −3·SD up to +3·SD. If SD were constant over the window, BLV1 would sit
            // 6·SD above BLV7.
            var BLV3= HHV(H - AVTR + SD, 20);
            BLV3.Name = "BLV3";
            var BrV3= LLV(L + AVTR - SD, 20);
            BrV3.Name = "BrV3";
            var BLV2= HHV(H - AVTR + 2 * SD, 20);
            BLV2.Name = "BLV2";
            var BrV2= LLV(L + AVTR - 2 * SD, 20);
            BrV2.Name = "BrV2";
            var BLV1= HHV(H - AVTR + 3 * SD, 20);
            BLV1.Name = "BLV1";
            var BrV1= LLV(L + AVTR - 3 * SD, 20);
            BrV1.Name = "BrV1";
            // Picks the bull line when the ranking score is zero or positive, and the bear line
            // when it is negative. A tied or unlisted ranking therefore draws the bull side.
            var Val7= IF((Total >= 0), BLV7, BrV7);
            Val7.Name = "Val7";
            Val7.SetAttrs("ColorBlack");
            var Val6= IF((Total >= 0), BLV6, BrV6);
            Val6.Name = "Val6";
            Val6.SetAttrs("ColorBlue");
            var Val5= IF((Total >= 0), BLV5, BrV5);
            Val5.Name = "Val5";
            Val5.SetAttrs("ColorCyan");
            var Val4= IF((Total >= 0), BLV4, BrV4);
            Val4.Name = "Val4";
            Val4.SetAttrs("ColorRed");
            var Val3= IF((Total >= 0), BLV3, BrV3);
            Val3.Name = "Val3";
            Val3.SetAttrs("ColorGreen");
            var Val2= IF((Total >= 0), BLV2, BrV2);
            Val2.Name = "Val2";
            Val2.SetAttrs("ColorLime");
            var Val1= IF((Total >= 0), BLV1, BrV1);
            Val1.Name = "Val1";
            Val1.SetAttrs("ColorGold");
            // A condition of 1 fills the area between the two lines on every bar. The six fills
            // cover the gaps between the seven adjacent Val lines.
            var Rgn1= FILLRGN(1, Val1, Val2);
            Rgn1.SetAttrs("Brush#45FFD700");
            var Rgn2= FILLRGN(1, Val2, Val3);
            Rgn2.SetAttrs("Brush#55ADFF2F");
            var Rgn3= FILLRGN(1, Val3, Val4);
            Rgn3.SetAttrs("Brush#35008000");
            var Rgn4= FILLRGN(1, Val4, Val5);
            Rgn4.SetAttrs("Brush#30FF0000");
            var Rgn5= FILLRGN(1, Val5, Val6);
            Rgn5.SetAttrs("Brush#2000FFFF");
            var Rgn6= FILLRGN(1, Val6, Val7);
            Rgn6.SetAttrs("Brush#30D3D3D3");
            // Hides the text of all seven Val lines; the lines and fills stay in the returned
            // package.
            SETTEXTVISIBLE(Val7,false);
            SETTEXTVISIBLE(Val6,false);
            SETTEXTVISIBLE(Val5,false);
            SETTEXTVISIBLE(Val4,false);
            SETTEXTVISIBLE(Val3,false);
            SETTEXTVISIBLE(Val2,false);
            SETTEXTVISIBLE(Val1,false);


            // Typical-price average over 3 bars, one bar back. DD1 is the same value one more bar
            // back, and WD uses 15 bars with the same one-bar shift.
            var DD= REF(MA((H + L + C) / 3, 3), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            // Shifting DD again means DD compares the last two completed 3-bar averages. PLmx and
            // PLmn below are the higher and lower of these two.
            var DD1= REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            var WD= REF(MA((H + L + C) / 3, 15), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // PLmx and PLmn give the envelope of DD and DD1 that DALDARA mode 22 tests the close
            // against.
            var PLmx= MAX(DD, DD1);
            PLmx.Name = "PLmx";
            var PLmn= MIN(DD, DD1);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(DD,false);
            SETTEXTVISIBLE(DD1,false);
            SETTEXTVISIBLE(WD,false);
            // Green fill where DD rose from DD1, darker green where it fell. On a bar where DD
            // equals DD1 neither condition holds, so nothing is filled.
            var Rgn7= FILLRGN(DD > DD1, DD, DD1);
            Rgn7.SetAttrs("Brush#5000FF00");
            var Rgn8= FILLRGN(DD < DD1, DD, DD1);
            Rgn8.SetAttrs("Brush#80008000");

            // For k = 1..20, D and E are the average high and average low over 3·k bars, and F is
            // their midpoint. For k=4 the window is 12 bars: an average high of 102 and low of 98
            // give F4 = 100. The windows run from 3 up to 60 bars.
            var D1= SUM(HIGH, 3) / 3;
            D1.Name = "D1";
            var E1= SUM(LOW, 3) / 3;
            E1.Name = "E1";
            var F1= (D1 + E1) / 2;
            F1.Name = "F1";
            var D2= SUM(HIGH, 6) / 6;
            D2.Name = "D2";
            var E2= SUM(LOW, 6) / 6;
            E2.Name = "E2";
            var F2= (D2 + E2) / 2;
            F2.Name = "F2";
            var D3= SUM(HIGH, 9) / 9;
            D3.Name = "D3";
            var E3= SUM(LOW, 9) / 9;
            E3.Name = "E3";
            var F3= (D3 + E3) / 2;
            F3.Name = "F3";
            var D4= SUM(HIGH, 12) / 12;
            D4.Name = "D4";
            var E4= SUM(LOW, 12) / 12;
            E4.Name = "E4";
            var F4= (D4 + E4) / 2;
            F4.Name = "F4";
            var D5= SUM(HIGH, 15) / 15;
            D5.Name = "D5";
            var E5= SUM(LOW, 15) / 15;
            E5.Name = "E5";
            var F5= (D5 + E5) / 2;
            F5.Name = "F5";
            var D6= SUM(HIGH, 18) / 18;
            D6.Name = "D6";
            var E6= SUM(LOW, 18) / 18;
            E6.Name = "E6";
            var F6= (D6 + E6) / 2;
            F6.Name = "F6";
            var D7= SUM(HIGH, 21) / 21;
            D7.Name = "D7";
            var E7= SUM(LOW, 21) / 21;
            E7.Name = "E7";
            var F7= (D7 + E7) / 2;
            F7.Name = "F7";
            var D8= SUM(HIGH, 24) / 24;
            D8.Name = "D8";
            var E8= SUM(LOW, 24) / 24;
            E8.Name = "E8";
            var F8= (D8 + E8) / 2;
            F8.Name = "F8";
            var D9= SUM(HIGH, 27) / 27;
            D9.Name = "D9";
            var E9= SUM(LOW, 27) / 27;
            E9.Name = "E9";
            var F9= (D9 + E9) / 2;
            F9.Name = "F9";
            var D10= SUM(HIGH, 30) / 30;
            D10.Name = "D10";
            var E10= SUM(LOW, 30) / 30;
            E10.Name = "E10";
            var F10= (D10 + E10) / 2;
            F10.Name = "F10";
            var D11= SUM(HIGH, 33) / 33;
            D11.Name = "D11";
            var E11= SUM(LOW, 33) / 33;
            E11.Name = "E11";
            var F11= (D11 + E11) / 2;
            F11.Name = "F11";
            var D12= SUM(HIGH, 36) / 36;
            D12.Name = "D12";
            var E12= SUM(LOW, 36) / 36;
            E12.Name = "E12";
            var F12= (D12 + E12) / 2;
            F12.Name = "F12";
            var D13= SUM(HIGH, 39) / 39;
            D13.Name = "D13";
            var E13= SUM(LOW, 39) / 39;
            E13.Name = "E13";
            var F13= (D13 + E13) / 2;
            F13.Name = "F13";
            var D14= SUM(HIGH, 42) / 42;
            D14.Name = "D14";
            var E14= SUM(LOW, 42) / 42;
            E14.Name = "E14";
            var F14= (D14 + E14) / 2;
            F14.Name = "F14";
            var D15= SUM(HIGH, 45) / 45;
            D15.Name = "D15";
            var E15= SUM(LOW, 45) / 45;
            E15.Name = "E15";
            var F15= (D15 + E15) / 2;
            F15.Name = "F15";
            var D16= SUM(HIGH, 48) / 48;
            D16.Name = "D16";
            var E16= SUM(LOW, 48) / 48;
            E16.Name = "E16";
            var F16= (D16 + E16) / 2;
            F16.Name = "F16";
            var D17= SUM(HIGH, 51) / 51;
            D17.Name = "D17";
            var E17= SUM(LOW, 51) / 51;
            E17.Name = "E17";
            var F17= (D17 + E17) / 2;
            F17.Name = "F17";
            var D18= SUM(HIGH, 54) / 54;
            D18.Name = "D18";
            var E18= SUM(LOW, 54) / 54;
            E18.Name = "E18";
            var F18= (D18 + E18) / 2;
            F18.Name = "F18";
            var D19= SUM(HIGH, 57) / 57;
            D19.Name = "D19";
            var E19= SUM(LOW, 57) / 57;
            E19.Name = "E19";
            var F19= (D19 + E19) / 2;
            F19.Name = "F19";
            var D20= SUM(HIGH, 60) / 60;
            D20.Name = "D20";
            var E20= SUM(LOW, 60) / 60;
            E20.Name = "E20";
            var F20= (D20 + E20) / 2;
            F20.Name = "F20";

            // Each A is 1 only when the close is strictly above that window's midpoint. A close
            // equal to F gives 0.
            var A1= IF((F1 < CLOSE), 1, 0);
            A1.Name = "A1";
            var A2= IF((F2 < CLOSE), 1, 0);
            A2.Name = "A2";
            var A3= IF((F3 < CLOSE), 1, 0);
            A3.Name = "A3";
            var A4= IF((F4 < CLOSE), 1, 0);
            A4.Name = "A4";
            var A5= IF((F5 < CLOSE), 1, 0);
            A5.Name = "A5";
            var A6= IF((F6 < CLOSE), 1, 0);
            A6.Name = "A6";
            var A7= IF((F7 < CLOSE), 1, 0);
            A7.Name = "A7";
            var A8= IF((F8 < CLOSE), 1, 0);
            A8.Name = "A8";
            var A9= IF((F9 < CLOSE), 1, 0);
            A9.Name = "A9";
            var A10= IF((F10 < CLOSE), 1, 0);
            A10.Name = "A10";
            var A11= IF((F11 < CLOSE), 1, 0);
            A11.Name = "A11";
            var A12= IF((F12 < CLOSE), 1, 0);
            A12.Name = "A12";
            var A13= IF((F13 < CLOSE), 1, 0);
            A13.Name = "A13";
            var A14= IF((F14 < CLOSE), 1, 0);
            A14.Name = "A14";
            var A15= IF((F15 < CLOSE), 1, 0);
            A15.Name = "A15";
            var A16= IF((F16 < CLOSE), 1, 0);
            A16.Name = "A16";
            var A17= IF((F17 < CLOSE), 1, 0);
            A17.Name = "A17";
            var A18= IF((F18 < CLOSE), 1, 0);
            A18.Name = "A18";
            var A19= IF((F19 < CLOSE), 1, 0);
            A19.Name = "A19";
            var A20= IF((F20 < CLOSE), 1, 0);
            A20.Name = "A20";
            // Total is reassigned here to the number of midpoints the close is above, from 0 to
            // 20. A close above only F1..F5 gives 5. The Val lines and LTotal keep the ranking
            // score because they were built before this statement, and mode 1 reads this count.
            Total= A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Five-bar average of the 0..20 count.
            var TotalA= MA(Total, 5);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");









            // The two tests are complementary, and a close equal to the prior close counts as up.
            // So in every painting mode each bar falls under exactly one of the up or down
            // variants.
            var Closeup= CLOSE >= REF(CLOSE, 1);
            Closeup.Name = "Closeup";
            var CloseDn= CLOSE < REF(CLOSE, 1);
            CloseDn.Name = "CloseDn";
            // The DALDARA modes run as follows. Mode 1 compares the 0..20 count with its previous
            // value. Modes 2..21 test A1..A20, so mode k uses A(k-1). Modes 22 and 23 are handled
            // by AA5..AA16. Mode 0, and any value that is not a whole number, matches no branch
            // and leaves every bar as NaN, so nothing is painted.
            var AA1= IF((DALDARA == 1) & (Total < REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 0) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 0) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 0) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 0) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 0) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 0) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 0) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 0) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 0) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 0) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 0) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 0) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 0) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 0) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 0) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 0) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 0) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 0) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 0) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 0) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
            // AA1 paints up-close bars on the weak side of the chosen mode. In mode 1 that means
            // the count fell from the previous bar, for example from 14 to 12. In modes 2..21 it
            // means the close is not above the selected midpoint. Since DALDARA is one value per
            // run, at most one branch of the nested IF can match.
            AA1.Name = "AA1";
            // Up-close bars get a white body with a coloured outline, and the down-close twin
            // below is filled with the same colour.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            var AA2= IF((DALDARA == 1) & (Total < REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 0) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 0) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 0) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 0) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 0) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 0) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 0) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 0) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 0) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 0) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 0) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 0) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 0) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 0) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 0) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 0) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 0) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 0) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 0) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
            // AA2 uses the same tests as AA1 with CloseDn, so AA1 and AA2 together hold every
            // weak-side bar.
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            var AA3= IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 1) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 1) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 1) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 1) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 1) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 1) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 1) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 1) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 1) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 1) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 1) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 1) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 1) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 1) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 1) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 1) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 1) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 1) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 1) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 1) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
            // AA3 is the strong side: the count held or rose in mode 1, or the close is above the
            // selected midpoint. For example, in mode 5 with close 101 and F4 100, A4 is 1 and an
            // up-close bar lands here.
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA4= IF((DALDARA == 1) & (Total >= REF(Total, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 1) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 1) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 1) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 1) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 1) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 1) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 1) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
            // Because A is always 0 or 1, and < and >= split every pair of numbers, each bar in
            // modes 1..21 lands in exactly one of AA1 to AA4.
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // In mode 22, a close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx,
            // such a close falls under the >= PLmx branch.
            var AA5= IF((DALDARA == 22) & (CLOSE < PLmn) & (Closeup), STOCK, double.NaN);
            // Mode 22 uses the three-zone split against the DD/DD1 envelope. AA5 holds up-close
            // bars whose close is below PLmn.
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA6= IF((DALDARA == 22) & (CLOSE < PLmn) & (CloseDn), STOCK, double.NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA7= IF((DALDARA == 22) & (CLOSE >= PLmx) & (Closeup), STOCK, double.NaN);
            // At or above PLmx is the blue zone, with the same white-versus-filled split by close
            // direction as the other modes.
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA8= IF((DALDARA == 22) & (CLOSE >= PLmx) & (CloseDn), STOCK, double.NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA9= IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (Closeup), STOCK, double.NaN);
            // With PLmn 99 and PLmx 101, a close of 99 or 100 lands in the gold zone, and 101
            // lands in blue.
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA10= IF((DALDARA == 22) & (CLOSE >= PLmn) & (CLOSE < PLmx) & (CloseDn), STOCK, double.NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 follows the same rules as mode 22 but against MnTK and MxTK. A close exactly
            // on MnTK, below MxTK, is gold.
            var AA11= IF((DALDARA == 23) & (CLOSE < MnTK) & (Closeup), STOCK, double.NaN);
            // Mode 23 applies the same three zones to Tenkan and Kijun through MnTK and MxTK. A
            // close below both is red.
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            var AA12= IF((DALDARA == 23) & (CLOSE < MnTK) & (CloseDn), STOCK, double.NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            var AA13= IF((DALDARA == 23) & (CLOSE >= MxTK) & (Closeup), STOCK, double.NaN);
            // A close at or above the higher of Tenkan and Kijun is blue.
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            var AA14= IF((DALDARA == 23) & (CLOSE >= MxTK) & (CloseDn), STOCK, double.NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            var AA15= IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (Closeup), STOCK, double.NaN);
            // Gold covers closes from MnTK up to, but not including, MxTK. When TEN equals KIJ the
            // gold zone is empty.
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            var AA16= IF((DALDARA == 23) & (CLOSE >= MnTK) & (CLOSE < MxTK) & (CloseDn), STOCK, double.NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Hides the text of all sixteen painting series, so only their bar drawing appears.
            SETTEXTVISIBLE(AA1,false);
            SETTEXTVISIBLE(AA2,false);
            SETTEXTVISIBLE(AA3,false);
            SETTEXTVISIBLE(AA4,false);
            SETTEXTVISIBLE(AA5,false);
            SETTEXTVISIBLE(AA6,false);
            SETTEXTVISIBLE(AA7,false);
            SETTEXTVISIBLE(AA8,false);
            SETTEXTVISIBLE(AA9,false);
            SETTEXTVISIBLE(AA10,false);
            SETTEXTVISIBLE(AA11,false);
            SETTEXTVISIBLE(AA12,false);
            SETTEXTVISIBLE(AA13,false);
            SETTEXTVISIBLE(AA14,false);
            SETTEXTVISIBLE(AA15,false);
            SETTEXTVISIBLE(AA16,false);


            // Only the series listed here are handed back: the five bands, the seven Val lines and
            // their six fills, DD, DD1, WD with two fills, and the sixteen painting series.
            return new FormulaPackage(new FormulaData[] { BB4,BB5,BB6,BB7,BB8, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Rgn1, Rgn2, Rgn3, Rgn4, Rgn5, Rgn6, DD, DD1, WD, Rgn7, Rgn8,AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 }, "");
        }

    }
}
