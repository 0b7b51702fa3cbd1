/*
 * Draws a price overlay: bands around a one-bar-old average of typical price, Tenkan/Kijun/Senkou
 * midpoint lines with shaded regions between them, a short two-line band with its own fill, and
 * bar colouring. Run builds every series from the H, L, C and CLOSE bars of the provider it is
 * given and returns the plotted ones in one package. DALDARA selects the colouring rule that is
 * live. Values 1 to 21 use twenty close-versus-average percentages, 22 uses the DD/DD1 band and 23
 * the Tenkan/Kijun band. Every AA series whose mode does not match DALDARA stays null on all bars.
 */
using System.Runtime.CompilerServices;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Derives from FormulaBase, overrides Run, LongName and Description, and is tagged with the
    /// user category "HK".
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_Bias_3_Thru_60_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Bar count used both for the Mid average and for the standard deviation of CLOSE that
        /// sets the band widths.
        /// </summary>
        public double BBN;
        /// <summary>
        /// Multiplier on the standard deviation for the inner HL/LL pair; P2 does the same for the
        /// outer HL2/LL2 pair.
        /// </summary>
        public double P1;
        public double P2;
        /// <summary>
        /// Lookback for the Tenkan midpoint. KIJUNPERIOD is both the Kijun lookback and the shift
        /// applied to SenkouA, SenkouB and Chikou.
        /// </summary>
        public double TENKANPERIOD;
		public double KIJUNPERIOD;
        /// <summary>
        /// When zero, Chikou is null on every bar; any other value plots it.
        /// </summary>
        public double CHIKOU_PLT;
 		/// <summary>
 		/// Mode selector read by the AA1 to AA16 conditions in Run; the comments there give the
 		/// meaning of each value.
 		/// </summary>
 		public double DALDARA;

        public DALDARA_HK_OB20_Bias_3_Thru_60_IC_BB60_PL_Dots()
        {
            // Going by their order, the three numeric strings are default, lower and upper value,
            // so BBN defaults to 60 within 10 to 100.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Basic);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Basic);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Basic);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Basic);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Basic);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.Basic);
            // The 0 to 23 range spans every mode tested in Run, including 0, which leaves all
            // colouring series null.
            AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.Basic);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, so that H, L, C and CLOSE below refer to this
            // provider's bars.
            DataProvider = DP;

            // Averages typical price (H+L+C)/3 over BBN bars and takes that value one bar back, so
            // the current bar's prices never enter Mid.
            FormulaData Mid = REF(MA((H + L + C) / 3.0, BBN), 1);
            Mid.Name = "MID";
            Mid.SetAttrs("Width3,ColorBlue");

            // STDP is not shifted, so it includes the current close while Mid does not. For
            // example, Mid 100, STDP 2 and P1 1 give HL 102 and LL 98, and P2 2 gives HL2 104 and
            // LL2 96.
            FormulaData HL = Mid + P1 * STDP(CLOSE, BBN);
            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = Mid - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            FormulaData HL2 = Mid + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = Mid - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");

            /// make invisible input data plots

            SETTEXTVISIBLE(Mid, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);

            /// ILLUSTRATE TENKAN AND KIJUN PLOTS

            FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2d;
            // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a high of 110
            // and a low of 100 give 105.
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");

            FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2d;
            // Same midpoint over KIJUNPERIOD bars, 26 by default.
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");

			// REF is given a negative count here, so the close is taken KIJUNPERIOD bars the
			// opposite way from the positive shifts used elsewhere.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, NULL, REF(C, -KIJUNPERIOD));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");

            // Per-bar lower and upper of Tenkan and Kijun; they bound fills A1 and A2 and the mode
            // 23 colouring.
            FormulaData MnTK = MIN(Tenkan, Kijun);
            MnTK.Name = "MnTK";

            FormulaData MxTK = MAX(Tenkan, Kijun);
            MxTK.Name = "MxTK";

            // BLTK and BRTK are complements: a bar where Tenkan equals Kijun counts as BLTK.
            FormulaData BLTK = Tenkan >= Kijun;
            BLTK.Name = "BLTK";

            FormulaData BRTK = Tenkan < Kijun;
            BRTK.Name = "BRTK";

            // Average of Tenkan and Kijun, shifted by KIJUNPERIOD bars.
            FormulaData SenkouA = REF((Tenkan + Kijun) / 2d, KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");

            // Midpoint over twice KIJUNPERIOD bars (52 by default), shifted by the same
            // KIJUNPERIOD as SenkouA.
            FormulaData SenkouB = REF((HHV(H, 2.0 * KIJUNPERIOD) + LLV(L, 2.0 * KIJUNPERIOD)) / 2d, KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");

            // Lower and upper Senkou line per bar; they bound fills A1 and A2.
            FormulaData MnSAB = MIN(SenkouA, SenkouB);
            MnSAB.Name = "MnSAB";

            FormulaData MxSAB = MAX(SenkouA, SenkouB);
            MxSAB.Name = "MxSAB";

            // As with BLTK, equal Senkou lines count as BLSAB.
            FormulaData BLSAB = SenkouA >= SenkouB;
            BLSAB.Name = "BLSAB";

            FormulaData BRSAB = SenkouA < SenkouB;
            BRSAB.Name = "BRSAB";

            // A1 shades from MnTK to MxSAB only where both Tenkan and Kijun sit above both Senkou
            // lines; A2 covers the mirror case. Overlapping bars get neither fill.
            FormulaData A1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB);
            A1.SetAttrs("Brush#307FFF00");

            FormulaData A2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB);
            A2.SetAttrs("Brush#30F4A460");

            // A3 and A4 shade between the Senkou lines by which one is on top; both tests are
            // strict, so equal lines get no shading.
            FormulaData A3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB);
            A3.SetAttrs("Brush#300000FF");

            FormulaData A4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
            A4.SetAttrs("Brush#30FF0000");

            // Same pattern for the Tenkan/Kijun gap, again with no shading where the two are
            // equal.
            FormulaData A5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun);
            A5.SetAttrs("Brush#3500FFFF");

            FormulaData A6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);
            A6.SetAttrs("Brush#30FF00FF");

            /// MAKE INVISIBLE CHART PLOTTING OF CONSTITUENTS OF FINAL CHART IC LOGIC

            SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);

            /// PARABOLIC STUFF

            FormulaData DD = REF(MA((H + L + C) / 3.0, 3), 1);
			// Three-bar average of typical price from one bar back. DD1 is that series one bar
			// further back, so the pair holds the last two values of the same average.
			DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");

            FormulaData DD1 = REF(DD, 1);
			DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");

            FormulaData WD = REF(MA((H + L + C) / 3.0, 15), 1);
            // Fifteen-bar average of typical price, one bar back; it is drawn but does not feed
            // any later test.
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");

            // Upper and lower of DD and DD1 per bar; they form the band that mode 22 compares the
            // close with.
            FormulaData PLmx = MAX(DD, DD1);
            PLmx.Name = "PLmx";

            FormulaData PLmn = MIN(DD, DD1);
            PLmn.Name = "PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);

			//now put the cloud into the chart

			FormulaData A7 = FILLRGN(DD > DD1, DD, DD1);
            // Fills between DD and DD1 in one brush while DD is above DD1 and in another while it
            // is below; bars where they are equal get neither.
            A7.SetAttrs("Brush#5000FF00");

            FormulaData A8 = FILLRGN(DD < DD1, DD, DD1);
            A8.SetAttrs("Brush#80008000");

			//implement BIAS logic
			
            FormulaData BIAS1 = (CLOSE-MA(CLOSE, 3)) / MA(CLOSE, 3) * 100;
            // Percent distance of the close from its own unshifted 3-bar average; a close of 102
            // against an average of 100 gives 2. The twenty periods step by 3, from 3 up to 60 in
            // BIAS20.
            BIAS1.Name = "BIAS1";

            FormulaData BIAS2 = (CLOSE-MA(CLOSE, 6)) / MA(CLOSE, 6) * 100;
            BIAS2.Name = "BIAS2";

            FormulaData BIAS3 = (CLOSE-MA(CLOSE, 9)) / MA(CLOSE, 9) * 100;
            BIAS3.Name = "BIAS3";

            FormulaData BIAS4 = (CLOSE-MA(CLOSE, 12)) / MA(CLOSE, 12) * 100;
            BIAS4.Name = "BIAS4";

            FormulaData BIAS5 = (CLOSE-MA(CLOSE, 15)) / MA(CLOSE, 15) * 100;
            BIAS5.Name = "BIAS5";

            FormulaData BIAS6 = (CLOSE-MA(CLOSE, 18)) / MA(CLOSE, 18) * 100;
            BIAS6.Name = "BIAS6";

            FormulaData BIAS7 = (CLOSE-MA(CLOSE, 21)) / MA(CLOSE, 21) * 100;
            BIAS7.Name = "BIAS7";

            FormulaData BIAS8 = (CLOSE-MA(CLOSE, 24)) / MA(CLOSE, 24) * 100;
            BIAS8.Name = "BIAS8";

            FormulaData BIAS9 = (CLOSE-MA(CLOSE, 27)) / MA(CLOSE, 27) * 100;
            BIAS9.Name = "BIAS9";

            FormulaData BIAS10 = (CLOSE-MA(CLOSE, 30)) / MA(CLOSE, 30) * 100;
            BIAS10.Name = "BIAS10";

            FormulaData BIAS11 = (CLOSE-MA(CLOSE, 33)) / MA(CLOSE, 33) * 100;
            BIAS11.Name = "BIAS11";

            FormulaData BIAS12 = (CLOSE-MA(CLOSE, 36)) / MA(CLOSE, 36) * 100;
            BIAS12.Name = "BIAS12";

            FormulaData BIAS13 = (CLOSE-MA(CLOSE, 39)) / MA(CLOSE, 39) * 100;
            BIAS13.Name = "BIAS13";

            FormulaData BIAS14 = (CLOSE-MA(CLOSE, 42)) / MA(CLOSE, 42) * 100;
            BIAS14.Name = "BIAS14";

            FormulaData BIAS15 = (CLOSE-MA(CLOSE, 45)) / MA(CLOSE, 45) * 100;
            BIAS15.Name = "BIAS15";

            FormulaData BIAS16 = (CLOSE-MA(CLOSE, 48)) / MA(CLOSE, 48) * 100;
            BIAS16.Name = "BIAS16";

            FormulaData BIAS17 = (CLOSE-MA(CLOSE, 51)) / MA(CLOSE, 51) * 100;
            BIAS17.Name = "BIAS17";

            FormulaData BIAS18 = (CLOSE-MA(CLOSE, 54)) / MA(CLOSE, 54) * 100;
            BIAS18.Name = "BIAS18";

            FormulaData BIAS19 = (CLOSE-MA(CLOSE, 57)) / MA(CLOSE, 57) * 100;
            BIAS19.Name = "BIAS19";

            FormulaData BIAS20 = (CLOSE-MA(CLOSE, 60)) / MA(CLOSE, 60) * 100;
            BIAS20.Name = "BIAS20";

            // Each flag is 1 when the close is at or above that average. A close exactly on the
            // average gives BIAS 0 and counts as 1.
            FormulaData A1a = IF(BIAS1 >= 0, 1, 0);
            A1a.Name = "A1";

            FormulaData A2a = IF(BIAS2 >= 0, 1, 0);
            A2a.Name = "A2";

            FormulaData A3a = IF(BIAS3 >= 0, 1, 0);
            A3a.Name = "A3";

            FormulaData A4a = IF(BIAS4 >= 0, 1, 0);
            A4a.Name = "A4";

            FormulaData A5a = IF(BIAS5 >= 0, 1, 0);
            A5a.Name = "A5";

            FormulaData A6a = IF(BIAS6 >= 0, 1, 0);
            A6a.Name = "A6";

            FormulaData A7a = IF(BIAS7 >= 0, 1, 0);
            A7a.Name = "A7";

            FormulaData A8a = IF(BIAS8 >= 0, 1, 0);
            A8a.Name = "A8";

            FormulaData A9 = IF(BIAS9 >= 0, 1, 0);
            A9.Name = "A9";

            FormulaData A10 = IF(BIAS10 >= 0, 1, 0);
            A10.Name = "A10";

            FormulaData A11 = IF(BIAS11 >= 0, 1, 0);
            A11.Name = "A11";

            FormulaData A12 = IF(BIAS12 >= 0, 1, 0);
            A12.Name = "A12";

            FormulaData A13 = IF(BIAS13 >= 0, 1, 0);
            A13.Name = "A13";

            FormulaData A14 = IF(BIAS14 >= 0, 1, 0);
            A14.Name = "A14";

            FormulaData A15 = IF(BIAS15 >= 0, 1, 0);
            A15.Name = "A15";

            FormulaData A16 = IF(BIAS16 >= 0, 1, 0);
            A16.Name = "A16";

            FormulaData A17 = IF(BIAS17 >= 0, 1, 0);
            A17.Name = "A17";

            FormulaData A18 = IF(BIAS18 >= 0, 1, 0);
            A18.Name = "A18";

            FormulaData A19 = IF(BIAS19 >= 0, 1, 0);
            A19.Name = "A19";

            FormulaData A20 = IF(BIAS20 >= 0, 1, 0);
            A20.Name = "A20";

            // Counts how many of the twenty averages are at or below the close, so it runs from 0
            // to 20. A close above only the 3, 6 and 9-bar averages gives 3.
            FormulaData Total = A1a + A2a + A3a + A4a +
                A5a + A6a + A7a + A8a +
                A9 + A10 + A11 + A12 +
                A13 + A14 + A15 + A16 +
                A17 + A18 + A19 + A20;
            Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");

			// Five-bar simple average of Total.
			FormulaData TotalA = MA(Total, 5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			//now allow for optionally reversing the "limits"  1-10 vs 11-20
			//this layout also enables extension of the basic BIAS1-20 to more levels but brevity is a priority

			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);
			CloseDn.Name = "CloseDn";

			// DALDARA 2 through 21 select one BIAS flag, offset by one: DALDARA 2 reads A1a (3-bar
			// average) and DALDARA 21 reads A20 (60-bar average). DALDARA 1 instead compares Total with
			// the previous bar, so a bar counts as falling when fewer averages sit below price
			// than on the bar before. DALDARA 0, and any value from 22 up, leaves all four of AA1 to
			// AA4 null.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1a == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2a == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3a == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4a == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5a == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6a == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7a == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8a == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, NULL)))))))))))))))))))));
            // Worked case for DALDARA 2: with the 3-bar average at 100 and the close at 99, A1a is
            // 0. A prior close of 98 puts the bar in AA1, and a prior close of 100 puts it in AA2.
            AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1a == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2a == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3a == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4a == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5a == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6a == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7a == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8a == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, NULL)))))))))))))))))))));
            AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// AA3 and AA4 take the complementary test (flag == 1, or Total not lower), so for DALDARA
			// 1 to 21 every bar with a prior close falls into exactly one of AA1 to AA4.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1a == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2a == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3a == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4a == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5a == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6a == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7a == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8a == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, NULL)))))))))))))))))))));
            // Worked case for DALDARA 1: Total at 12 after 10 on the bar before is not lower, so a
            // rising close lands here and a falling one in AA4.
            AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1a == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2a == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3a == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4a == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5a == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6a == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7a == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8a == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, NULL)))))))))))))))))))));
            AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Mode 22 colours bars against the band between DD and DD1. A close exactly on PLmn,
			// below PLmx, is gold. The same holds in mode 23 for a close equal to MnTK.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup, STOCK, NULL);
            AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			// Example with DD 10.2 and DD1 10.0: a close of 9.9 is below PLmn, so it lands in AA5
			// or AA6 according to the prior close.
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn, STOCK, NULL);
            AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// At or above PLmx counts as blue, so a close of exactly 10.2 in that example lands in
			// AA7 or AA8.
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup, STOCK, NULL);
            AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn, STOCK, NULL);
            AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// Gold needs PLmn at or below the close and the close below PLmx; with DD 10.2 and DD1
			// 10.0, a close of 10.1 is gold. When DD equals DD1 this range is empty, and every
			// close goes to red or blue.
			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NULL);
            AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NULL);
            AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Same three-way split against MnTK and MxTK. With Tenkan 105 and Kijun 103, a close
			// of 102 is red, 104 is gold and 105 is blue.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK, NULL);
            AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK, NULL);
            AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK, NULL);
            AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK, NULL);
            AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NULL);
            AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NULL);
            AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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


            // Only the series listed here are returned; Total, the BIAS flags, Closeup and the
            // min/max helpers feed the series above but are not in the package.
            return new FormulaPackage(new[] { Mid, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, A1, A2, A3, A4, A5, A6, DD, DD1, WD, A7, A8, AA1, AA2, AA3, AA4,	AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16}, "");

        }

 		/// <summary>
 		/// Display name returned for the formula; Description returns an empty string.
 		/// </summary>
 		public override string LongName
        {
            get { return "Clouds"; }
        }

        public override string Description
        {
            get { return ""; }
        }

   }
}
