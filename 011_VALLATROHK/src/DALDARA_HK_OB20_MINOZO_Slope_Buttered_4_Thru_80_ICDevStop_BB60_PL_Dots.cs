/*
 * Builds a chart study from one price series and returns a fixed list of plotted series each time
 * Run is called. It draws two pairs of bands around a lagged average of typical price. It also
 * draws seven stepped lines with six shaded bands between them; their side of price flips with a
 * score for how close, Tenkan, Kijun, SenkouA and SenkouB are ordered. A pair of short lagged
 * averages is shaded between, and a lagged 15-bar average is drawn alone. Last, it recolours bars
 * in one of twenty-three ways chosen by DALDARA: by the slopes of twenty Butterworth filters, by
 * price against the short averages, or by price against Tenkan and Kijun. The fields hold the
 * inputs declared in the constructor, and Run builds everything else as locals on each call.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The constructor only declares the seven inputs, and Run does all the work. Each call of Run
    /// rebuilds every series from the bars of the provider it is given, so nothing computed on one
    /// call carries over to the next.
    /// </summary>
    [UserCategory("HK")]
    
	public class DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots : FormulaBase 
	{
        /// <summary>
        /// Bar count for the band midline average and for the spread of the close; the default is
        /// 60, allowed 10 to 100.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier of the close spread for the inner pair HL and LL; the default is 1, allowed
        /// 0.8 to 3.
        /// </summary>
        public double PZ1;
        /// <summary>
        /// Multiplier of the close spread for the outer pair HL2 and LL2; the default is 2, allowed
        /// 1.8 to 4, so with defaults the outer bands sit twice as far from the midline as the
        /// inner ones.
        /// </summary>
        public double PZ2;
        /// <summary>
        /// Window for the Tenkan midpoint of highest high and lowest low.
        /// </summary>
        public double TENKANPERIOD; // = 9;
        /// <summary>
        /// Window for the Kijun midpoint. It is also the backward shift of both Senkou lines, and
        /// doubled it is the SenkouB window.
        /// </summary>
        public double KIJUNPERIOD; // = 26;
        /// <summary>
        /// Switch with range 0 to 1; at 0 Run sets the Chikou series to NaN on every bar.
        /// </summary>
        public double CHIKOU_PLT; // = 0;
        /// <summary>
        /// Run compares it for exact equality with the whole numbers 1 to 23. A fractional value
        /// such as 2.5 therefore matches no mode and leaves all sixteen bar series NaN.
        /// </summary>
        public double DALDARA; // = 2;

        /// <summary>
        /// Declares each input with its display name, then default, lowest and highest value as
        /// text. The constructor writes no field itself, so until a value is assigned each field
        /// holds the C# default of zero.
        /// </summary>
        public DALDARA_HK_OB20_MINOZO_Slope_Buttered_4_Thru_80_ICDevStop_BB60_PL_Dots()
		{
            AddParam("BBN", "60"  , "10" , "100" , "",  FormulaParamType.Double );
            AddParam("Pz1", "1"  , ".8" , "3" , "",  FormulaParamType.Double );
            AddParam("Pz2", "2"  , "1.8" , "4" , "",  FormulaParamType.Double ); 
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            // With the default 26, SenkouA and SenkouB are both shifted 26 bars, and SenkouB spans
            // 52 bars.
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Double);
            // DALDARA picks the bar-colouring mode. Mode 1 uses the change in the slope count, modes 2
            // to 21 each use one filter, mode 22 uses the DD lines, and mode 23 uses Tenkan and
            // Kijun. The allowed range starts at 0, and 0 matches no rule, so no bars are
            // coloured.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Double);
        }

		/// <summary>
		/// Builds the series in a fixed order: bands, Ichimoku lines, order score with stepped
		/// lines, short averages, filter slopes, and bar colours. Later blocks read series from
		/// earlier ones. The local TOTAL is reassigned midway, so any block moved across that point
		/// reads a different TOTAL than it does now.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
            // Stored before any series is built, so that the price references in the lines below
            // work on this provider's bars.
            DataProvider = DP;
            // Typical price (H + L + C) / 3 is averaged over BBN bars and then taken from one bar
            // back. With BBN 60, the midline on a bar is the average of the sixty bars before it,
            // and the current bar takes no part.
            FormulaData MIDBAND = (REF((MA((H + L + C) / 3, BBN)), 1));
            MIDBAND.Name = "MID";
            MIDBAND.SetAttrs("Width3,ColorBlue");
            // Each band is the midline plus or minus a multiple of STDP(CLOSE, BBN). The spread is
            // not lagged, so it includes the current close. Example with mid 100, spread 2 and the
            // defaults: HL 102, LL 98, HL2 104, LL2 96.
            FormulaData HIBAND1 = MIDBAND + PZ1 * STDP(CLOSE, BBN);
            HIBAND1.Name = "HL";
            HIBAND1.SetAttrs("Width2,ColorBlack");
            FormulaData LOBAND1 = MIDBAND - PZ1 * STDP(CLOSE, BBN);
            LOBAND1.Name = "LL";
            LOBAND1.SetAttrs("Width2,ColorBlack");
            FormulaData HIBAND2 = MIDBAND + PZ2 * STDP(CLOSE, BBN);
            HIBAND2.Name = "HL2";
            HIBAND2.SetAttrs("Width2,ColorBlack");
            FormulaData LOBAND2 = MIDBAND - PZ2 * STDP(CLOSE, BBN);
            LOBAND2.Name = "LL2";
            LOBAND2.SetAttrs("Width2,ColorBlack");
            // Value text is turned off for the five band lines, as it is further down for the
            // stepped lines, the short averages and all sixteen bar series.
            SETTEXTVISIBLE(MIDBAND, false);
            SETTEXTVISIBLE(HIBAND1, false);
            SETTEXTVISIBLE(LOBAND1, false);
            SETTEXTVISIBLE(HIBAND2, false);
            SETTEXTVISIBLE(LOBAND2, false);

            // Midpoint of the highest high and the lowest low over the last TENKANPERIOD bars; a
            // high of 110 and a low of 100 in that window give 105.
            FormulaData TENKAN = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
            TENKAN.Name = "Tenkan";
            TENKAN.SetAttrs("ColorCyan");
            // Built the same way as Tenkan but over KIJUNPERIOD bars, so with defaults it spans 26
            // bars instead of 9.
            FormulaData KIJUN = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
            KIJUN.Name = "Kijun";
            KIJUN.SetAttrs("ColorMagenta");
            FormulaData CHIKOU = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
            CHIKOU.Name = "Chikou";
            CHIKOU.SetAttrs("ColorBlack");
            // REF with a positive count reads earlier bars, as REF(CLOSE, 1) does for Closeup
            // below. So SenkouA on a bar is the Tenkan-Kijun average from KIJUNPERIOD bars back,
            // 26 with defaults.
            FormulaData SENKOUA = (REF((TENKAN + KIJUN) / 2, KIJUNPERIOD));
            SENKOUA.Name = "SenkouA";
            SENKOUA.SetAttrs("colorBlue");
            // Midpoint over 2 * KIJUNPERIOD bars, shifted back by KIJUNPERIOD like SenkouA: with
            // defaults, the 52-bar midpoint from 26 bars ago.
            FormulaData SENKOUB = (REF((HHV(H, (2 * KIJUNPERIOD)) + LLV(L, (2 * KIJUNPERIOD))) / 2, KIJUNPERIOD));
            SENKOUB.Name = "SenkouB";
            SENKOUB.SetAttrs("Colorred");
            // Lower and higher of Tenkan and Kijun on each bar; of the bar series, only mode 23
            // reads these two.
            FormulaData MNTK = MIN(TENKAN, KIJUN);
            MNTK.Name = "MnTK";
            FormulaData MXTK =MAX(TENKAN, KIJUN);
            MXTK.Name="MxTK";
            FormulaData BLTK = (TENKAN >= KIJUN);
            BLTK.Name="BLTK";
            FormulaData BRTK = (TENKAN < KIJUN);
            BRTK.Name="BRTK";
            // The five series ranked below are close (SMA1), Tenkan (SMA2), Kijun (SMA3), SenkouA
            // (SMA4) and SenkouB (SMA5). Each condition that follows chains four strict
            // greater-than tests over all five, so it holds only for one exact order. If any two
            // of the five are equal, every chain is false.
            FormulaData SMA1 = CLOSE;
            SMA1.Name="SMA1";
            FormulaData SMA2 = TENKAN.Clone();
            SMA2.Name="SMA2";
            FormulaData SMA3 = KIJUN.Clone();
            SMA3.Name="SMA3";
            FormulaData SMA4 = SENKOUA.Clone();
            SMA4.Name="SMA4";
            FormulaData SMA5 = SENKOUB.Clone();
            SMA5.Name="SMA5";

            // Each CON term equals its score when its chain holds and 0 otherwise, and each P or M
            // group sums its terms. P10 needs the order close, Tenkan, Kijun, SenkouA, SenkouB
            // from top down; groups P9 to P1 score 9 to 1, and M1 to M10 score -1 to -10.
            FormulaData P10 = (IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 10, 0));
            P10.Name = "P10";
            FormulaData CON9A = (IF(((SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 9, 0));
            CON9A.Name = "Con9A";
            FormulaData CON9B = (IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 9, 0));
            CON9B.Name = "Con9B";
            FormulaData CON9C = (IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5)), 9, 0));
            CON9C.Name = "Con9C";
            FormulaData CON9D = (IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 9, 0));
            CON9D.Name = "Con9D";
            // Group sums add their terms with +, so if two chains in one group both held on a bar
            // the group would carry twice its score.
            FormulaData P9 = CON9A + CON9B + CON9C + CON9D;
            P9.Name = "P9";
            FormulaData CON8A = (IF(((SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 8, 0));
            CON8A.Name = "Con8A";
            FormulaData CON8B = (IF(((SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4)), 8, 0));
            CON8B.Name = "Con8B";
            FormulaData CON8C = (IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5)), 8, 0));
            CON8C.Name = "Con8C";
            FormulaData P8 = CON8A + CON8B + CON8C;
            P8.Name = "P8";
            FormulaData CON7A = (IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 7, 0));
            CON7A.Name = "Con7A";
            FormulaData CON7B = (IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 7, 0));
            CON7B.Name = "Con7B";
            FormulaData CON7C = (IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5)), 7, 0));
            CON7C.Name = "Con7C";
            FormulaData CON7D = (IF(((SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 7, 0));
            CON7D.Name = "Con7D";
            FormulaData CON7E = (IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 7, 0));
            CON7E.Name = "Con7E";
            FormulaData CON7F = (IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 7, 0));
            CON7F.Name = "Con7F";
            FormulaData P7 = CON7A + CON7B + CON7C + CON7D + CON7E + CON7F;
            P7.Name = "P7";
            FormulaData CON6A = (IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4)), 6, 0));
            CON6A.Name = "Con6A";
            FormulaData CON6B = (IF(((SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 6, 0));
            CON6B.Name = "Con6B";
            FormulaData CON6C = (IF(((SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4)), 6, 0));
            CON6C.Name = "Con6C";
            FormulaData CON6D = (IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5)), 6, 0));
            CON6D.Name = "Con6D";
            FormulaData CON6E = (IF(((SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 6, 0));
            CON6E.Name = "Con6E";
            FormulaData CON6F = (IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 6, 0));
            CON6F.Name = "Con6F";
            FormulaData CON6G = (IF(((SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3)), 6, 0));
            CON6G.Name = "Con6G";
            FormulaData P6 = CON6A + CON6B + CON6C + CON6D + CON6E + CON6F + CON6G;
            P6.Name = "P6";
            FormulaData CON5A = (IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 5, 0));
            CON5A.Name = "Con5A";
            FormulaData CON5B = (IF(((SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4)), 5, 0));
            CON5B.Name = "Con5B";
            FormulaData CON5C = (IF(((SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3)), 5, 0));
            CON5C.Name = "Con5C";
            FormulaData CON5D = (IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5)), 5, 0));
            CON5D.Name = "Con5D";
            FormulaData CON5E = (IF(((SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 5, 0));
            CON5E.Name = "Con5E";
            FormulaData CON5F = (IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 5, 0));
            CON5F.Name = "Con5F";
            FormulaData P5 = CON5A + CON5B + CON5C + CON5D + CON5E + CON5F;
            P5.Name = "P5";
            FormulaData CON4A = (IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4)), 4, 0));
            CON4A.Name = "Con4A";
            FormulaData CON4B = (IF(((SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 4, 0));
            CON4B.Name = "Con4B";
            FormulaData CON4C = (IF(((SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 4, 0));
            CON4C.Name = "Con4C";
            FormulaData CON4D = (IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5)), 4, 0));
            CON4D.Name = "Con4D";
            FormulaData P4 = CON4A + CON4B + CON4C + CON4D;
            P4.Name = "P4";
            FormulaData CON3A = (IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)), 3, 0));
            CON3A.Name = "Con3A";
            FormulaData CON3B = (IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4)), 3, 0));
            CON3B.Name = "Con3B";
            FormulaData CON3C = (IF(((SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), 3, 0));
            CON3C.Name = "Con3C";
            FormulaData CON3D = (IF(((SMA1 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 3, 0));
            CON3D.Name = "Con3D";
            FormulaData CON3E = (IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5)), 3, 0));
            CON3E.Name = "Con3E";
            FormulaData CON3F = (IF(((SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2)), 3, 0));
            CON3F.Name = "Con3F";
            FormulaData CON3G = (IF(((SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 3, 0));
            CON3G.Name = "Con3G";
            FormulaData CON3H = (IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 3, 0));
            CON3H.Name = "Con3H";
            FormulaData CON3I = (IF(((SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5)), 3, 0));
            CON3I.Name = "Con3I";
            FormulaData CON3J = (IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA5)), 3, 0));
            CON3J.Name = "Con3J";
            FormulaData P3 = CON3A + CON3B + CON3C + CON3D + CON3E + CON3F + CON3G + CON3H + CON3I + CON3J;
            P3.Name = "P3";
            FormulaData CON2A = (IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), 2, 0));
            CON2A.Name = "Con2A";
            FormulaData CON2B = (IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 2, 0));
            CON2B.Name = "Con2B";
            FormulaData CON2C = (IF(((SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2)), 2, 0));
            CON2C.Name = "Con2C";
            FormulaData CON2D = (IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), 2, 0));
            CON2D.Name = "Con2D";
            FormulaData CON2E = (IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 2, 0));
            CON2E.Name = "Con2E";
            FormulaData CON2F = (IF(((SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3)), 2, 0));
            CON2F.Name = "Con2F";
            FormulaData P2 = CON2A + CON2B + CON2C + CON2D + CON2E + CON2F;
            P2.Name = "P2";
            FormulaData CON1A = (IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4)), 1, 0));
            CON1A.Name="Con1A";
            FormulaData CON1B = (IF(((SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), 1, 0));
            CON1B.Name="Con1B";
            FormulaData CON1C = (IF(((SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), 1, 0));
            CON1C.Name="Con1C";
            FormulaData CON1D = (IF(((SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2)), 1, 0));
            CON1D.Name="Con1D";
            FormulaData CON1E = (IF(((SMA1 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), 1, 0));
            CON1E.Name="Con1E";
            FormulaData CON1F = (IF(((SMA1 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), 1, 0));
            CON1F.Name="Con1F";
            FormulaData CON1G = (IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5)), 1, 0));
            CON1G.Name="Con1G";
            FormulaData CON1H = (IF(((SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3)), 1, 0));
            CON1H.Name="Con1H";
            FormulaData CON1I = (IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5)), 1, 0));
            CON1I.Name="Con1I";
            FormulaData CON1J = (IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA5)), 1, 0));
            CON1J.Name="Con1J";
            FormulaData P1 = CON1A + CON1B + CON1C + CON1D + CON1E + CON1F + CON1G + CON1H + CON1I + CON1J;
            P1.Name="P1";
            // From here the scores are negative. Many M orders reverse a P order of the same size:
            // ConM9D reads SenkouA, SenkouB, Kijun, Tenkan, close, the reverse of Con9A.
            FormulaData CONM1A = (IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4)),  -1, 0));
            CONM1A.Name="ConM1A";
            FormulaData CONM1B = (IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4)), -1 , 0));
            CONM1B.Name="ConM1B";
            FormulaData CONM1C = (IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -1 , 0));
            CONM1C.Name="ConM1C";
            FormulaData CONM1D = (IF(((SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3)), -1, 0));
            CONM1D.Name="ConM1D";
            FormulaData CONM1E = (IF(((SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -1 , 0));
            CONM1E.Name="ConM1E";
            FormulaData CONM1F = (IF(((SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1)), -1, 0));
            CONM1F.Name="ConM1F";
            FormulaData CONM1G = (IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -1 , 0));
            CONM1G.Name="ConM1G";
            FormulaData CONM1H = (IF(((SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -1, 0));
            CONM1H.Name="ConM1H";
            FormulaData CONM1I = (IF(((SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -1, 0));
            CONM1I.Name="ConM1I";
            FormulaData CONM1J = (IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3)), -1, 0));
            CONM1J.Name="ConM1J";
            FormulaData M1 = CONM1A + CONM1B + CONM1C + CONM1D + CONM1E + CONM1F + CONM1G + CONM1H + CONM1I + CONM1J;
            M1.Name="M1";
            FormulaData CONM2A = (IF(((SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3)), -2, 0));
            CONM2A.Name="ConM2A";
            FormulaData CONM2B = (IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -2, 0));
            CONM2B.Name="ConM2B";
            FormulaData CONM2C = (IF(((SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1)), -2, 0));
            CONM2C.Name="ConM2C";
            FormulaData CONM2D = (IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)),-2, 0));
            CONM2D.Name="ConM2D";
            FormulaData CONM2E = (IF(((SMA4 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2)), -2, 0));
            CONM2E.Name="ConM2E";
            FormulaData CONM2F = (IF(((SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA5) & (SMA5 > SMA2)), -2, 0));
            CONM2F.Name="ConM2F";
            FormulaData M2 = CONM2A + CONM2B + CONM2C + CONM2D + CONM2E + CONM2F;
            M2.Name="M2";
            FormulaData CONM3A = (IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4)), -3, 0));
            CONM3A.Name="ConM3A";
            FormulaData CONM3B = (IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA4)), -3, 0));
            CONM3B.Name="ConM3B";
            FormulaData CONM3C = (IF(((SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2)), -3, 0));
            CONM3C.Name="ConM3C";
            FormulaData CONM3D = (IF(((SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -3, 0));
            CONM3D.Name="ConM3D";
            FormulaData CONM3E = (IF(((SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -3, 0));
            CONM3E.Name="ConM3E";
            FormulaData CONM3F = (IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3)), -3, 0));
            CONM3F.Name="ConM3F";
            FormulaData CONM3G = (IF(((SMA2 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -3, 0));
            CONM3G.Name="ConM3G";
            FormulaData CONM3H = (IF(((SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -3, 0));
            CONM3H.Name="ConM3H";
            FormulaData CONM3I = (IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3)), -3, 0));
            CONM3I.Name="ConM3I";
            FormulaData CONM3J = (IF(((SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1)), -3, 0));
            CONM3J.Name="ConM3J";
            FormulaData M3 = CONM3A + CONM3B + CONM3C + CONM3D + CONM3E + CONM3F + CONM3G + CONM3H + CONM3I + CONM3J;
            M3.Name="M3";
            FormulaData CONM4A = (IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA4)), -4, 0));
            CONM4A.Name="ConM4A";
            FormulaData CONM4B = (IF(((SMA5 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2)), -4, 0));
            CONM4B.Name="ConM4B";
            FormulaData CONM4C = (IF(((SMA2 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -4, 0));
            CONM4C.Name="ConM4C";
            FormulaData CONM4D = (IF(((SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA1)), -4, 0));
            CONM4D.Name="ConM4D";
            FormulaData M4 = CONM4A + CONM4B + CONM4C + CONM4D;
            M4.Name="M4";
            FormulaData CONM5A = (IF(((SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA4) & (SMA4 > SMA2)), -5, 0));
            CONM5A.Name="ConM5A";
            FormulaData CONM5B = (IF(((SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -5, 0));
            CONM5B.Name="ConM5B";
            FormulaData CONM5C = (IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3)), -5, 0));
            CONM5C.Name="ConM5C";
            FormulaData CONM5D = (IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -5, 0));
            CONM5D.Name="ConM5D";
            FormulaData CONM5E = (IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -5, 0));
            CONM5E.Name="ConM5E";
            FormulaData CONM5F = (IF(((SMA4 > SMA2) & (SMA2 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1)), -5, 0));
            CONM5F.Name="ConM5F";
            FormulaData M5 = CONM5A + CONM5B + CONM5C + CONM5D + CONM5E + CONM5F;
            M5.Name="M5";
            FormulaData CONM6A = (IF(((SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1)), -6, 0));
            CONM6A.Name="ConM6A";
            FormulaData CONM6B = (IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)), -6, 0));
            CONM6B.Name="ConM6B";
            FormulaData CONM6C = (IF(((SMA3 > SMA4) & (SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -6, 0));
            CONM6C.Name="ConM6C";
            FormulaData CONM6D = (IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2) & (SMA2 > SMA3)), -6, 0));
            CONM6D.Name="ConM6D";
            FormulaData CONM6E = (IF(((SMA4 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -6, 0));
            CONM6E.Name="ConM6E";
            FormulaData CONM6F = (IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA1) & (SMA1 > SMA2)), -6, 0));
            CONM6F.Name="ConM6F";
            FormulaData CONM6G = (IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -6, 0));
            CONM6G.Name="ConM6G";
            FormulaData M6 = CONM6A + CONM6B + CONM6C + CONM6D + CONM6E + CONM6F + CONM6G;
            M6.Name="M6";
            FormulaData CONM7A = (IF(((SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA1)), -7, 0));
            CONM7A.Name="ConM7A";
            FormulaData CONM7B = (IF(((SMA5 > SMA2) & (SMA2 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1)), -7, 0));
            CONM7B.Name="ConM7B";
            FormulaData CONM7C = (IF(((SMA3 > SMA5) & (SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -7, 0));
            CONM7C.Name="ConM7C";
            FormulaData CONM7D = (IF(((SMA5 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA3) & (SMA3 > SMA2)), -7, 0));
            CONM7D.Name="ConM7D";
            FormulaData CONM7E = (IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1) & (SMA1 > SMA3)), -7, 0));
            CONM7E.Name="ConM7E";
            FormulaData CONM7F = (IF(((SMA4 > SMA3) & (SMA3 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA1)), -7, 0));
            CONM7F.Name="ConM7F";
            FormulaData M7 = CONM7A + CONM7B + CONM7C + CONM7D + CONM7E + CONM7F;
            M7.Name="M7";
            FormulaData CONM8A = (IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA1) & (SMA1 > SMA2)),  -8, 0));
            CONM8A.Name="ConM8A";
            FormulaData CONM8B = (IF(((SMA4 > SMA5) & (SMA5 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -8, 0));
            CONM8B.Name="ConM8B";
            FormulaData CONM8C = (IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -8, 0));
            CONM8C.Name="ConM8C";
            FormulaData M8 = CONM8A + CONM8B + CONM8C;
            M8.Name="M8";
            FormulaData CONM9A = (IF(((SMA5 > SMA3) & (SMA3 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA1)), -9, 0));
            CONM9A.Name="ConM9A";
            FormulaData CONM9B = (IF(((SMA5 > SMA4) & (SMA4 > SMA2) & (SMA2 > SMA3) & (SMA3 > SMA1)), -9, 0));
            CONM9B.Name="ConM9B";
            FormulaData CONM9C = (IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA1) & (SMA1 > SMA2)), -9, 0));
            CONM9C.Name="ConM9C";
            FormulaData CONM9D = (IF(((SMA4 > SMA5) & (SMA5 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -9, 0));
            CONM9D.Name="ConM9D";
            FormulaData M9 = CONM9A + CONM9B + CONM9C + CONM9D;
            M9.Name="M9";
            // The fully reversed order, SenkouB above SenkouA above Kijun above Tenkan above
            // close, scores -10. It is the only chain with SenkouB on top and close at the bottom.
            FormulaData M10 = (IF(((SMA5 > SMA4) & (SMA4 > SMA3) & (SMA3 > SMA2) & (SMA2 > SMA1)), -10, 0));
            M10.Name="M10";
            // Sum of all twenty groups. A bar whose order matches only P10's chain totals 10, one
            // matching only M10's chain totals -10, and a bar with a tie among the five totals 0.
            // VAL lines below use this value, not the slope count that TOTAL is set to later.
            FormulaData TOTAL = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + M10 + M9 + M8 + M7 + M6 + M5 + M4 + M3 + M2 + M1;
            TOTAL.Name="Total";
            TOTAL.SetAttrs("Width2,ColorBlack");
            FormulaData RT = REF(TOTAL, 1);
            RT.Name="RT";
            RT.SetAttrs("width2,ColorBlue");
            // Two-bar range: the higher high of this and the previous bar minus the lower low of
            // the two, averaged over 20 bars. Highs 105 and 107 with lows 100 and 101 give a range
            // of 7 for that bar.
            FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
            AVTR.Name="AVTR";
            // Standard deviation of the same two-bar range over 20 bars; it is never negative, so
            // the stepped lines below stay in order.
            FormulaData SDTR = STD(HHV(H, 2) - LLV(L, 2), 20);
            SDTR.Name="SD";
            // Bull lines: HHV over 20 bars of high minus AVTR plus k times SDTR, with k running
            // from -3 for BLV7 up to 3 for BLV1. Since SDTR is not negative, BLV1 >= BLV2 >= ...
            // >= BLV7 on every bar. With high 105, AVTR 4 and SDTR 1 held flat, BLV7 is 98, BLV4
            // 101 and BLV1 104.
            FormulaData BLV7 = HHV(H - AVTR - 3 * SDTR, 20);
            BLV7.Name="BLV7";
            // Bear lines mirror the bull lines: LLV over 20 bars of low plus AVTR plus k times
            // SDTR, with k from 3 for BrV7 down to -3 for BrV1, so BrV7 is the highest. With low
            // 100, AVTR 4 and SDTR 1, BrV7 is 107, BrV4 104 and BrV1 101.
            FormulaData BRV7 = LLV(L + AVTR + 3 * SDTR, 20);
            BRV7.Name="BrV7";
            FormulaData BLV6 = HHV(H - AVTR - 2 * SDTR, 20);
            BLV6.Name="BLV6";
            FormulaData BRV6 = LLV(L + AVTR + 2 * SDTR, 20);
            BRV6.Name="BrV6";
            FormulaData BLV5 = HHV(H - AVTR - SDTR, 20);
            BLV5.Name="BLV5";
            FormulaData BRV5 = LLV(L + AVTR + SDTR, 20);
            BRV5.Name="BrV5";
            // The middle pair uses no SDTR term, so it sits one AVTR from the 20-bar extreme: 101
            // and 104 in the examples above.
            FormulaData BLV4 = HHV(H - AVTR, 20);
            BLV4.Name="BLV4";
            FormulaData BRV4 = LLV(L + AVTR, 20);
            BRV4.Name="BrV4";
            FormulaData BLV3 = HHV(H - AVTR + SDTR, 20);
            BLV3.Name="BLV3";
            FormulaData BRV3 = LLV(L + AVTR - SDTR, 20);
            BRV3.Name="BrV3";
            FormulaData BLV2 = HHV(H - AVTR + 2 * SDTR, 20);
            BLV2.Name="BLV2";
            FormulaData BRV2 = LLV(L + AVTR - 2 * SDTR, 20);
            BRV2.Name="BrV2";
            // Outermost step on the price side: high minus AVTR plus three SDTR, which with the
            // example numbers is 104, just under the high of 105.
            FormulaData BLV1 = HHV(H - AVTR + 3 * SDTR, 20);
            BLV1.Name="BLV1";
            FormulaData BRV1 = LLV(L + AVTR - 3 * SDTR, 20);
            BRV1.Name="BrV1";

            // A score of 0 or more, tie bars included, takes the bull line and a negative score
            // takes the bear line. The seven lines therefore jump from below the highs to above
            // the lows whenever the order score changes sign. For example, a bar scoring 3 after
            // one scoring -2 moves VAL4 from 104 to 101 in the examples above.
            FormulaData VAL7 = IF((TOTAL >= 0), BLV7, BRV7);
            VAL7.Name = "Val7";
            VAL7.SetAttrs("ColorBlack");
            FormulaData VAL6 = IF((TOTAL >= 0), BLV6, BRV6);
            VAL6.Name = "Val6";
            VAL6.SetAttrs("ColorBlue");
            FormulaData VAL5 = IF((TOTAL >= 0), BLV5, BRV5);
            VAL5.Name = "Val5";
            VAL5.SetAttrs("ColorCyan");
            FormulaData VAL4 = IF((TOTAL >= 0), BLV4, BRV4);
            VAL4.Name = "Val4";
            VAL4.SetAttrs("ColorRed");
            FormulaData VAL3 = IF((TOTAL >= 0), BLV3, BRV3);
            VAL3.Name = "Val3";
            VAL3.SetAttrs("ColorGreen");
            FormulaData VAL2 = IF((TOTAL >= 0), BLV2, BRV2);
            VAL2.Name = "Val2";
            VAL2.SetAttrs("ColorLime");
            FormulaData VAL1 = IF((TOTAL >= 0), BLV1, BRV1);
            VAL1.Name = "Val1";
            VAL1.SetAttrs("ColorGold");
            // The condition 1 holds on every bar, so each fill shades between two adjacent VAL
            // lines throughout. Fill k lies between VAL k and VAL k+1, so with the bull example
            // the six bands step down from 104 to 98 by one SDTR each.
            FormulaData FILL1 = FILLRGN(1, VAL1, VAL2);
            FILL1.SetAttrs("Brush#45FFD700");
            FormulaData FILL2 = FILLRGN(1, VAL2, VAL3);
            FILL2.SetAttrs("Brush#55ADFF2F");
            FormulaData FILL3 = FILLRGN(1, VAL3, VAL4);
            FILL3.SetAttrs("Brush#35008000");
            FormulaData FILL4 = FILLRGN(1, VAL4, VAL5);
            FILL4.SetAttrs("Brush#30FF0000");
            FormulaData FILL5 = FILLRGN(1, VAL5, VAL6);
            FILL5.SetAttrs("Brush#2000FFFF");
            FormulaData FILL6 = FILLRGN(1, VAL6, VAL7);
            FILL6.SetAttrs("Brush#30D3D3D3");
            SETTEXTVISIBLE(VAL7, false);
            SETTEXTVISIBLE(VAL6, false);
            SETTEXTVISIBLE(VAL5, false);
            SETTEXTVISIBLE(VAL4, false);
            SETTEXTVISIBLE(VAL3, false);
            SETTEXTVISIBLE(VAL2, false);
            SETTEXTVISIBLE(VAL1, false);

            // DD is a 3-bar average of typical price taken from one bar back. DD1 lags DD by one
            // more bar, so DD1 on a bar equals DD on the previous bar. Typical prices 99, 100 and
            // 101 on the three bars before the current one give DD 100.
            FormulaData DD = REF((MA((H + L + C) / 3, 3)), 1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
            FormulaData DD1 = REF(DD, 1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
            // Built like DD but with a 15-bar average. Among the returned series it is only drawn;
            // no bar condition reads it.
            FormulaData WD = REF((MA((H + L + C) / 3, 15)), 1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
            // Upper and lower of DD and DD1 on each bar; among the bar series, only mode 22 reads
            // them.
            FormulaData PLMX = MAX(DD, DD1);
            PLMX.Name="PLmx";
            FormulaData PLMN = MIN(DD, DD1);
            PLMN.Name="PLmn";
            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
            // The two fills use opposite strict tests, so on a bar where DD equals DD1 neither of
            // them shades.
            FormulaData PLFILLUP = FILLRGN((DD > DD1), DD, DD1);
            PLFILLUP.SetAttrs("Brush#5000FF00");
            FormulaData PLFILLDN = FILLRGN((DD < DD1), DD, DD1);
            PLFILLDN.SetAttrs("Brush#80008000");
            // Twenty Butterworth filters of the open-close midpoint, B1 to B20, with period 4
            // times the index: B5 uses 20 and B20 uses 80.
            FormulaData B1 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 4);
            B1.Name="B1";
            FormulaData B2 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 8);
            B2.Name="B2";
            FormulaData B3 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 12);
            B3.Name="B3";
            FormulaData B4 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 16);
            B4.Name="B4";
            FormulaData B5 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 20);
            B5.Name="B5";
            FormulaData B6 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 24);
            B6.Name="B6";
            FormulaData B7 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 28);
            B7.Name="B7";
            FormulaData B8 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 32);
            B8.Name="B8";
            FormulaData B9 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 36);
            B9.Name="B9";
            FormulaData B10 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 40);
            B10.Name="B10";
            FormulaData B11 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 44);
            B11.Name="B11";
            FormulaData B12 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 48);
            B12.Name="B12";
            FormulaData B13 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 52);
            B13.Name="B13";
            FormulaData B14 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 56);
            B14.Name="B14";
            FormulaData B15 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 60);
            B15.Name="B15";
            FormulaData B16 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 64);
            B16.Name="B16";
            FormulaData B17 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 68);
            B17.Name="B17";
            FormulaData B18 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 72);
            B18.Name="B18";
            FormulaData B19 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 76);
            B19.Name="B19";
            FormulaData B20 = BUTTERWORTHFILTER_2POLE((OPEN + CLOSE) / 2, 80);
            B20.Name="B20";
            // Each slope is ROR of its filter over 2; the code below reads only its sign.
            FormulaData SLOPE1 = ROR(B1, 2);
            SLOPE1.Name="SLOPE1";
            FormulaData SLOPE2 = ROR(B2, 2);
            SLOPE2.Name="SLOPE2";
            FormulaData SLOPE3 = ROR(B3, 2);
            SLOPE3.Name="SLOPE3";
            FormulaData SLOPE4 = ROR(B4, 2);
            SLOPE4.Name="SLOPE4";
            FormulaData SLOPE5 = ROR(B5, 2);
            SLOPE5.Name="SLOPE5";
            FormulaData SLOPE6 = ROR(B6, 2);
            SLOPE6.Name="SLOPE6";
            FormulaData SLOPE7 = ROR(B7, 2);
            SLOPE7.Name="SLOPE7";
            FormulaData SLOPE8 = ROR(B8, 2);
            SLOPE8.Name="SLOPE8";
            FormulaData SLOPE9 = ROR(B9, 2);
            SLOPE9.Name="SLOPE9";
            FormulaData SLOPE10 = ROR(B10, 2);
            SLOPE10.Name="SLOPE10";
            FormulaData SLOPE11 = ROR(B11, 2);
            SLOPE11.Name="SLOPE11";
            FormulaData SLOPE12 = ROR(B12, 2);
            SLOPE12.Name="SLOPE12";
            FormulaData SLOPE13 = ROR(B13, 2);
            SLOPE13.Name="SLOPE13";
            FormulaData SLOPE14 = ROR(B14, 2);
            SLOPE14.Name="SLOPE14";
            FormulaData SLOPE15 = ROR(B15, 2);
            SLOPE15.Name="SLOPE15";
            FormulaData SLOPE16 = ROR(B16, 2);
            SLOPE16.Name="SLOPE16";
            FormulaData SLOPE17 = ROR(B17, 2);
            SLOPE17.Name="SLOPE17";
            FormulaData SLOPE18 = ROR(B18, 2);
            SLOPE18.Name="SLOPE18";
            FormulaData SLOPE19 = ROR(B19, 2);
            SLOPE19.Name="SLOPE19";
            FormulaData SLOPE20 = ROR(B20, 2);
            SLOPE20.Name="SLOPE20";
            // A zero slope counts as rising, so each An is 1 unless SLOPEn is below zero.
            FormulaData A1 = IF((SLOPE1 >= 0), 1, 0);
            A1.Name="A1";
            FormulaData A2 = IF((SLOPE2 >= 0), 1, 0);
            A2.Name="A2";
            FormulaData A3 = IF((SLOPE3 >= 0), 1, 0);
            A3.Name="A3";
            FormulaData A4 = IF((SLOPE4 >= 0), 1, 0);
            A4.Name="A4";
            FormulaData A5 = IF((SLOPE5 >= 0), 1, 0);
            A5.Name="A5";
            FormulaData A6 = IF((SLOPE6 >= 0), 1, 0);
            A6.Name="A6";
            FormulaData A7 = IF((SLOPE7 >= 0), 1, 0);
            A7.Name="A7";
            FormulaData A8 = IF((SLOPE8 >= 0), 1, 0);
            A8.Name="A8";
            FormulaData A9 = IF((SLOPE9 >= 0), 1, 0);
            A9.Name="A9";
            FormulaData A10 = IF((SLOPE10 >= 0), 1, 0);
            A10.Name="A10";
            FormulaData A11 = IF((SLOPE11 >= 0), 1, 0);
            A11.Name="A11";
            FormulaData A12 = IF((SLOPE12 >= 0), 1, 0);
            A12.Name="A12";
            FormulaData A13 = IF((SLOPE13 >= 0), 1, 0);
            A13.Name="A13";
            FormulaData A14 = IF((SLOPE14 >= 0), 1, 0);
            A14.Name="A14";
            FormulaData A15 = IF((SLOPE15 >= 0), 1, 0);
            A15.Name="A15";
            FormulaData A16 = IF((SLOPE16 >= 0), 1, 0);
            A16.Name="A16";
            FormulaData A17 = IF((SLOPE17 >= 0), 1, 0);
            A17.Name="A17";
            FormulaData A18 = IF((SLOPE18 >= 0), 1, 0);
            A18.Name="A18";
            FormulaData A19 = IF((SLOPE19 >= 0), 1, 0);
            A19.Name="A19";
            FormulaData A20 = IF((SLOPE20 >= 0), 1, 0);
            A20.Name="A20";
            // TOTAL now holds the number of rising filters, from 0 to 20; for example, 13 rising
            // filters give 13. The VAL lines built earlier still hold the order score, because
            // reassigning this variable does not change what they were built from.
            TOTAL = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            TOTAL.Name="Total";
            TOTAL.SetAttrs("Width3,ColorBlack");
            FormulaData TOTALA = MA(TOTAL, 5);
            TOTALA.Name="TotalA";
            TOTALA.SetAttrs("Width3,ColorRed");
            // An unchanged close counts as up. On a bar where both closes are defined, exactly one
            // of Closeup and CloseDn holds, and it picks the white-bodied or the filled series in
            // each colour pair.
            FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
            Closeup.Name="Closeup";
            FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
            CloseDn.Name="CloseDn";
            // Modes 2 to 21 each watch one filter flag, mode n testing A(n-1), so mode 2 uses the
            // 4-bar filter and mode 21 the 80-bar filter. Mode 1 instead compares the slope count
            // with its value one bar back. The chains are nested so that only the branch for the
            // current DALDARA can return STOCK, and any other DALDARA value gives NaN and leaves the bar
            // undrawn by this series.
            FormulaData AA1 = IF((DALDARA == 1) & (TOTAL < REF(TOTAL, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 0) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 0) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 0) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 0) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 0) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 0) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 0) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 0) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 0) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 0) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 0) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 0) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 0) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 0) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 0) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 0) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 0) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 0) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 0) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 0) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA1.Name="AA1";
            // Red pair: AA1 takes bars where the chosen filter slope is below zero, or in mode 1
            // the count dropped, and the close rose. For example, DALDARA 5 reads A4, the 16-bar
            // filter. A slope of -0.3 there with a higher close puts the bar in AA1, and with a
            // lower close in AA2.
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
            FormulaData AA2 = IF((DALDARA == 1) & (TOTAL < REF(TOTAL, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 0) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 0) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 0) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 0) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 0) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 0) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 0) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 0) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 0) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 0) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 0) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 0) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 0) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 0) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 0) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 0) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 0) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 0) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 0) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 0) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA2.Name="AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
            // The blue pair uses the opposite tests, A equal to 1 and a count not below its
            // previous value. For modes 1 to 21, on a bar with defined inputs, one of AA1 to AA4
            // returns STOCK. In mode 1, a count going from 14 to 12 with a lower close lands in
            // AA2, and 12 to 12 in AA3 or AA4.
            FormulaData AA3 = IF((DALDARA == 1) & (TOTAL >= REF(TOTAL, 1)) & (Closeup), STOCK, IF((DALDARA == 2) & (A1 == 1) & (Closeup), STOCK, IF((DALDARA == 3) & (A2 == 1) & (Closeup), STOCK, IF((DALDARA == 4) & (A3 == 1) & (Closeup), STOCK, IF((DALDARA == 5) & (A4 == 1) & (Closeup), STOCK, IF((DALDARA == 6) & (A5 == 1) & (Closeup), STOCK, IF((DALDARA == 7) & (A6 == 1) & (Closeup), STOCK, IF((DALDARA == 8) & (A7 == 1) & (Closeup), STOCK, IF((DALDARA == 9) & (A8 == 1) & (Closeup), STOCK, IF((DALDARA == 10) & (A9 == 1) & (Closeup), STOCK, IF((DALDARA == 11) & (A10 == 1) & (Closeup), STOCK, IF((DALDARA == 12) & (A11 == 1) & (Closeup), STOCK, IF((DALDARA == 13) & (A12 == 1) & (Closeup), STOCK, IF((DALDARA == 14) & (A13 == 1) & (Closeup), STOCK, IF((DALDARA == 15) & (A14 == 1) & (Closeup), STOCK, IF((DALDARA == 16) & (A15 == 1) & (Closeup), STOCK, IF((DALDARA == 17) & (A16 == 1) & (Closeup), STOCK, IF((DALDARA == 18) & (A17 == 1) & (Closeup), STOCK, IF((DALDARA == 19) & (A18 == 1) & (Closeup), STOCK, IF((DALDARA == 20) & (A19 == 1) & (Closeup), STOCK, IF((DALDARA == 21) & (A20 == 1) & (Closeup), STOCK, double.NaN)))))))))))))))))))));
            AA3.Name="AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA4 = IF((DALDARA == 1) & (TOTAL >= REF(TOTAL, 1)) & (CloseDn), STOCK, IF((DALDARA == 2) & (A1 == 1) & (CloseDn), STOCK, IF((DALDARA == 3) & (A2 == 1) & (CloseDn), STOCK, IF((DALDARA == 4) & (A3 == 1) & (CloseDn), STOCK, IF((DALDARA == 5) & (A4 == 1) & (CloseDn), STOCK, IF((DALDARA == 6) & (A5 == 1) & (CloseDn), STOCK, IF((DALDARA == 7) & (A6 == 1) & (CloseDn), STOCK, IF((DALDARA == 8) & (A7 == 1) & (CloseDn), STOCK, IF((DALDARA == 9) & (A8 == 1) & (CloseDn), STOCK, IF((DALDARA == 10) & (A9 == 1) & (CloseDn), STOCK, IF((DALDARA == 11) & (A10 == 1) & (CloseDn), STOCK, IF((DALDARA == 12) & (A11 == 1) & (CloseDn), STOCK, IF((DALDARA == 13) & (A12 == 1) & (CloseDn), STOCK, IF((DALDARA == 14) & (A13 == 1) & (CloseDn), STOCK, IF((DALDARA == 15) & (A14 == 1) & (CloseDn), STOCK, IF((DALDARA == 16) & (A15 == 1) & (CloseDn), STOCK, IF((DALDARA == 17) & (A16 == 1) & (CloseDn), STOCK, IF((DALDARA == 18) & (A17 == 1) & (CloseDn), STOCK, IF((DALDARA == 19) & (A18 == 1) & (CloseDn), STOCK, IF((DALDARA == 20) & (A19 == 1) & (CloseDn), STOCK, IF((DALDARA == 21) & (A20 == 1) & (CloseDn), STOCK, double.NaN)))))))))))))))))))));
            AA4.Name="AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            // Mode 22 colours by price against PLmn and PLmx. A close exactly on PLmn, below
            // PLmx, is gold.
            FormulaData AA5 = IF((DALDARA == 22) & (CLOSE < PLMN) & (Closeup), STOCK, double.NaN);
            AA5.Name="AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA6 = IF((DALDARA == 22) & (CLOSE < PLMN) & (CloseDn), STOCK, double.NaN);
            AA6.Name="AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            // When DD equals DD1, PLmn equals PLmx and the gold range is empty, so a close at that
            // value is blue.
            FormulaData AA7 = IF((DALDARA == 22) & (CLOSE >= PLMX) & (Closeup), STOCK, double.NaN);
            AA7.Name="AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA8 = IF((DALDARA == 22) & (CLOSE >= PLMX) & (CloseDn), STOCK, double.NaN);
            AA8.Name="AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA9 = IF((DALDARA == 22) & (CLOSE >= PLMN) & (CLOSE < PLMX) & (Closeup), STOCK, double.NaN);
            AA9.Name="AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA10 = IF((DALDARA == 22) & (CLOSE >= PLMN) & (CLOSE < PLMX) & (CloseDn), STOCK, double.NaN);
            AA10.Name="AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Mode 23 applies the same three-way split against the Tenkan and Kijun pair. A close
            // exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & (CLOSE < MNTK) & (Closeup), STOCK, double.NaN);
            AA11.Name="AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
            FormulaData AA12 = IF((DALDARA == 23) & (CLOSE < MNTK) & (CloseDn), STOCK, double.NaN);
            AA12.Name="AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
            FormulaData AA13 = IF((DALDARA == 23) & (CLOSE >= MXTK) & (Closeup), STOCK, double.NaN);
            AA13.Name="AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
            FormulaData AA14 = IF((DALDARA == 23) & (CLOSE >= MXTK) & (CloseDn), STOCK, double.NaN);
            AA14.Name="AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
            FormulaData AA15 = IF((DALDARA == 23) & (CLOSE >= MNTK) & (CLOSE < MXTK) & (Closeup), STOCK, double.NaN);
            AA15.Name="AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
            FormulaData AA16 = IF((DALDARA == 23) & (CLOSE >= MNTK) & (CLOSE < MXTK) & (CloseDn), STOCK, double.NaN);
            AA16.Name="AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
            // Value text is turned off for all sixteen bar series.
            SETTEXTVISIBLE(AA1, false);
            SETTEXTVISIBLE(AA2, false);
            SETTEXTVISIBLE(AA3, false);
            SETTEXTVISIBLE(AA4, false);
            SETTEXTVISIBLE(AA5, false);
            SETTEXTVISIBLE(AA6, false);
            SETTEXTVISIBLE(AA7, false);
            SETTEXTVISIBLE(AA8, false);
            SETTEXTVISIBLE(AA9, false);
            SETTEXTVISIBLE(AA10, false);
            SETTEXTVISIBLE(AA11, false);
            SETTEXTVISIBLE(AA12, false);
            SETTEXTVISIBLE(AA13, false);
            SETTEXTVISIBLE(AA14, false);
            SETTEXTVISIBLE(AA15, false);
            SETTEXTVISIBLE(AA16, false);


// Returns thirty-nine series: five band lines, seven stepped lines, six fills, DD, DD1, WD, the
// two DD fills, and sixteen bar series. TOTAL, the filters, Tenkan, Kijun and the Senkou lines are
// not in the list. They reach the chart only through the series built from them.
return new	FormulaPackage(new FormulaData[] { MIDBAND,HIBAND1,LOBAND1,HIBAND2,LOBAND2,VAL7,VAL6,VAL5,VAL4,VAL3,VAL2,VAL1,FILL1,FILL2,FILL3,FILL4,FILL5,FILL6,DD,DD1,WD,PLFILLUP,PLFILLDN,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16 }, "");
        }
        /// <summary>
        /// Fixed display name, the same for every input setting.
        /// </summary>
        public override string LongName
        {
			get { return "Clouds"; }
        }
        /// <summary>
        /// Always returns an empty description.
        /// </summary>
        public override string Description
        {
			get { return ""; }
        }
    }
}
