/*
 * Builds one chart indicator from price series in a single Run pass. It draws bands around a
 * lagged average price, Ichimoku-style lines with shaded regions, a pair of short lagged averages
 * with fills between them, and coloured price bars. The constructor registers seven parameters
 * named like the public fields that Run reads. Run stores the provider first and then derives each
 * series from earlier ones, so a series must be built before any line that uses it. A ladder of
 * twenty EMA lengths produces 0/1 flags and their count, and these together with DALDARA decide
 * which of the sixteen bar series shows each bar.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart indicator that draws volatility bands around a lagged mean price, an Ichimoku cloud
    /// with shaded regions and a short-term channel, and colours price bars by the mode chosen in
    /// DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_OB20_DEMA_vs_TEMA_2_Thru_40_IC_BB60_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Each field matches one AddParam name in the constructor; for TenkanPeriod, KijunPeriod
        /// and Chikou_Plt the name differs only in letter case.
        /// </summary>
        public double BBN;
        public double P1;
        public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;	
		public double CHIKOU_PLT;
		public double DALDARA;

        public DALDARA_HK_OB20_DEMA_vs_TEMA_2_Thru_40_IC_BB60_PL_Dots()
        {
            // In every call the second value lies between the third and fourth, e.g. BBN 60
            // between 10 and 100. DALDARA's range starts at 0, but only 1 to 23 select a colouring
            // mode, so 0 leaves every bar series empty.
            AddParam("BBN", "60","10","100");
            AddParam("P1", "1",".8","3");
            AddParam("P2", "2","1.8","4");
			AddParam("TenkanPeriod", "9","0","100");
			AddParam("KijunPeriod", "26","0","100");
			AddParam("Chikou_Plt", "0","0","1");
			AddParam("DALDARA", "2","0","23");
        }
        public override string LongName
        {

            get { return "Clouds"; }

        }
        public override string Description
        {
            get { return ""; }

        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because every expression below is
            // computed from price data.
            DataProvider = DP;
            #region FML Code

            #region Middle
            // The typical price (H+L+C)/3 is averaged over BBN bars and then shifted back one bar,
            // so with BBN 60 the value on a bar is the mean of the 60 bars before it and leaves
            // out the bar itself.
            FormulaData MID = REF(MA((H+L+C)/3, BBN),1);
            MID.Name = "MID";
            MID.SetAttrs("Width3,ColorBlue");

            // The width uses STDP of CLOSE over BBN bars, not of the typical price, and unlike MID
            // it is not shifted. With MID 100, a deviation of 2 and P1 1, HL is 102 and LL is 98.
            FormulaData HL = MID + P1 * STDP(CLOSE, BBN);

            HL.Name = "HL";
            HL.SetAttrs("Width2,ColorBlack");

            FormulaData LL = MID - P1 * STDP(CLOSE, BBN);
            LL.Name = "LL";
            LL.SetAttrs("Width2,ColorBlack");

            // The outer pair repeats the inner one with P2. With the same numbers and P2 2, HL2 is
            // 104 and LL2 is 96.
            FormulaData HL2 = MID + P2 * STDP(CLOSE, BBN);
            HL2.Name = "HL2";
            HL2.SetAttrs("Width2,ColorBlack");

            FormulaData LL2 = MID - P2 * STDP(CLOSE, BBN);
            LL2.Name = "LL2";
            LL2.SetAttrs("Width2,ColorBlack");
            #endregion
			#region Ichi
			
			// Midpoint of the highest high and lowest low over the window. A 9-bar high of 110 and
			// low of 90 gives 100; Kijun does the same over KIJUNPERIOD.
			FormulaData Tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
            Tenkan.Name = "Tenkan";
            Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
            Kijun.Name = "Kijun";
            Kijun.SetAttrs("ColorMagenta");
			
			// With the default Chikou_Plt of 0 every value is NaN, so the line is empty. Otherwise
			// the close is shifted by a negative offset, the opposite direction from the positive
			// REF shifts used elsewhere.
			FormulaData Chikou = (IF(CHIKOU_PLT==0,NaN,REF(C,-(KIJUNPERIOD))));
            Chikou.Name = "Chikou";
            Chikou.SetAttrs("ColorBlack");
			
			// The lower and upper of Tenkan and Kijun feed RGN1, RGN2 and the mode 23 bar colours.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = Tenkan>=Kijun;
			BLTK.Name = "BLTK";
			FormulaData BRTK = Tenkan<Kijun;
			BRTK.Name = "BRTK";
			
			// The Tenkan/Kijun average is shifted by KIJUNPERIOD bars. SenkouB below takes its
			// midpoint over twice that window (52 bars with the default 26) and applies the same
			// shift.
			FormulaData SenkouA = REF((Tenkan+Kijun)/2,KIJUNPERIOD);
            SenkouA.Name = "SenkouA";
            SenkouA.SetAttrs("colorBlue");
			
            FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
            SenkouB.Name = "SenkouB";
            SenkouB.SetAttrs("Colorred");
			
			// The lower and upper edge of the span pair, used only by RGN1 and RGN2.
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = SenkouA>=SenkouB;
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = SenkouA<SenkouB;
			BRSAB.Name = "BRSAB";
			
			// RGN1 shades between the lower Tenkan/Kijun line and the upper span when both lines
			// sit above both spans. RGN2 shades between the upper Tenkan/Kijun line and the lower
			// span when both sit below them.
			FormulaData RGN1 = FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
            RGN1.SetAttrs("Brush#307FFF00");
			FormulaData RGN2 = FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
            RGN2.SetAttrs("Brush#30F4A460");
			// RGN3 and RGN4 shade between the spans according to which one is on top, and RGN5 and
			// RGN6 do the same for Tenkan and Kijun. When the two values are equal neither
			// condition holds and no region is filled on that bar.
			FormulaData RGN3 = FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
            RGN3.SetAttrs("Brush#300000FF");
			FormulaData RGN4 = FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
            RGN4.SetAttrs("Brush#30FF0000");
			FormulaData RGN5 = FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
            RGN5.SetAttrs("Brush#3500FFFF");
			FormulaData RGN6 = FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
            RGN6.SetAttrs("Brush#30FF00FF");
			#endregion
			#region Peak and Trough
			// DD is a 3-bar typical-price mean shifted back one bar, and DD1 shifts it back one
			// more. On a given bar, DD averages the three bars before it and DD1 averages bars two
			// to four back. WD is the 15-bar version shifted one bar.
			FormulaData DD = REF(MA((H+L+C)/3, 3),1);
            DD.Name = "DD";
            DD.SetAttrs("Width2,ColorDarkGreen");
						
            FormulaData DD1 = REF(DD,1);
            DD1.Name = "DD1";
            DD1.SetAttrs("Width2,ColorDarkGreen");
			
            FormulaData WD = REF(MA((H+L+C)/3, 15),1);
            WD.Name = "WD";
            WD.SetAttrs("Width3,ColorRed");
			
			
			// The upper and lower of DD and DD1 are the bounds for the mode 22 bar colours.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name = "PLmx";
			
			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name = "PLmn";
			
			// Hides the value text of these three lines. The lines themselves are still returned.
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			
			// PL1 fills between DD and DD1 while DD is rising and PL2 while it is falling. A bar
			// where DD equals DD1 gets no fill.
			FormulaData PL1 = FILLRGN(DD>DD1,DD,DD1);
            PL1.SetAttrs("Brush#5000FF00");
			FormulaData PL2 = FILLRGN(DD<DD1,DD,DD1);
            PL2.SetAttrs("Brush#80008000");
			#endregion
			#region OB20
			// Twenty groups follow, with lengths 2, 4, ..., 40 for the letters a to t. In each
			// group, MA1 is an EMA of (OPEN+CLOSE)/2, MA2 is an EMA of MA1, and MA3 is an EMA of
			// MA2, all with the same length. Only MA2 and MA3 are read later, by the A flags.
			FormulaData MA1a = EMA((OPEN + CLOSE) / 2, 2);
			MA1a.Name = "MA1a";
			
			FormulaData MA2a = EMA(MA1a, 2);
			MA2a.Name = "MA2a";
			MA2a.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3a = EMA(MA2a, 2);
			MA3a.Name = "MA3a";
			MA3a.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1b = EMA((OPEN + CLOSE) / 2, 4);
			MA1b.Name = "MA1b";
			
			FormulaData MA2b = EMA(MA1b, 4);
			MA2b.Name = "MA2b";
			MA2b.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3b = EMA(MA2b, 4);
			MA3b.Name = "MA3b";
			MA3b.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1c = EMA((OPEN + CLOSE) / 2, 6);
			MA1c.Name = "MA1c";
			
			FormulaData MA2c = EMA(MA1c, 6);
			MA2c.Name = "MA2c";
			MA2c.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3c = EMA(MA2c, 6);
			MA3c.Name = "MA3c";
			MA3c.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1d = EMA((OPEN + CLOSE) / 2, 8);
			MA1d.Name = "MA1d";
			
			FormulaData MA2d = EMA(MA1d, 8);
			MA2d.Name = "MA2d";
			MA2d.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3d = EMA(MA2d, 8);
			MA3d.Name = "MA3d";
			MA3d.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1e = EMA((OPEN + CLOSE) / 2, 10);
			MA1e.Name = "MA1e";
			
			FormulaData MA2e = EMA(MA1e, 10);
			MA2e.Name = "MA2e";
			MA2e.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3e = EMA(MA2e, 10);
			MA3e.Name = "MA3e";
			MA3e.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1f = EMA((OPEN + CLOSE) / 2, 12);
			MA1f.Name = "MA1f";
			
			FormulaData MA2f = EMA(MA1f, 12);
			MA2f.Name = "MA2f";
			MA2f.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3f = EMA(MA2f, 12);
			MA3f.Name = "MA3f";
			MA3f.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1g = EMA((OPEN + CLOSE) / 2, 14);
			MA1g.Name = "MA1g";
			
			FormulaData MA2g = EMA(MA1g, 14);
			MA2g.Name = "MA2g";
			MA2g.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3g = EMA(MA2g, 14);
			MA3g.Name = "MA3g";
			MA3g.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1h = EMA((OPEN + CLOSE) / 2, 16);
			MA1h.Name = "MA1h";
			
			FormulaData MA2h = EMA(MA1h, 16);
			MA2h.Name = "MA2h";
			MA2h.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3h = EMA(MA2h, 16);
			MA3h.Name = "MA3h";
			MA3h.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1i = EMA((OPEN + CLOSE) / 2, 18);
			MA1i.Name = "MA1i";
			
			FormulaData MA2i = EMA(MA1i, 18);
			MA2i.Name = "MA2i";
			MA2i.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3i = EMA(MA2i, 18);
			MA3i.Name = "MA3i";
			MA3i.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1j = EMA((OPEN + CLOSE) / 2, 20);
			MA1j.Name = "MA1j";
			
			FormulaData MA2j = EMA(MA1j, 20);
			MA2j.Name = "MA2j";
			MA2j.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3j = EMA(MA2j, 20);
			MA3j.Name = "MA3j";
			MA3j.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1k = EMA((OPEN + CLOSE) / 2, 22);
			MA1k.Name = "MA1k";
			
			FormulaData MA2k = EMA(MA1k, 22);
			MA2k.Name = "MA2k";
			MA2k.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3k = EMA(MA2k, 22);
			MA3k.Name = "MA3k";
			MA3k.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1l = EMA((OPEN + CLOSE) / 2, 24);
			MA1l.Name = "MA1l";
			
			FormulaData MA2l = EMA(MA1l, 24);
			MA2l.Name = "MA2l";
			MA2l.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3l = EMA(MA2l, 24);
			MA3l.Name = "MA3l";
			MA3l.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1m = EMA((OPEN + CLOSE) / 2, 26);
			MA1m.Name = "MA1m";
			
			FormulaData MA2m = EMA(MA1m, 26);
			MA2m.Name = "MA2m";
			MA2m.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3m = EMA(MA2m, 26);
			MA3m.Name = "MA3m";
			MA3m.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1n = EMA((OPEN + CLOSE) / 2, 28);
			MA1n.Name = "MA1n";
			
			FormulaData MA2n = EMA(MA1n, 28);
			MA2n.Name = "MA2n";
			MA2n.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3n = EMA(MA2n, 28);
			MA3n.Name = "MA3n";
			MA3n.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1o = EMA((OPEN + CLOSE) / 2, 30);
			MA1o.Name = "MA1o";
			
			FormulaData MA2o = EMA(MA1o, 30);
			MA2o.Name = "MA2o";
			MA2o.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3o = EMA(MA2o, 30);
			MA3o.Name = "MA3o";
			MA3o.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1p = EMA((OPEN + CLOSE) / 2, 32);
			MA1p.Name = "MA1p";
			
			FormulaData MA2p = EMA(MA1p, 32);
			MA2p.Name = "MA2p";
			MA2p.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3p = EMA(MA2p, 32);
			MA3p.Name = "MA3p";
			MA3p.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1q = EMA((OPEN + CLOSE) / 2, 34);
			MA1q.Name = "MA1q";
			
			FormulaData MA2q = EMA(MA1q, 34);
			MA2q.Name = "MA2q";
			MA2q.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3q = EMA(MA2q, 34);
			MA3q.Name = "MA3q";
			MA3q.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1r = EMA((OPEN + CLOSE) / 2, 36);
			MA1r.Name = "MA1r";
			
			FormulaData MA2r = EMA(MA1r, 36);
			MA2r.Name = "MA2r";
			MA2r.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3r = EMA(MA2r, 36);
			MA3r.Name = "MA3r";
			MA3r.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1s = EMA((OPEN + CLOSE) / 2, 38);
			MA1s.Name = "MA1s";
			
			FormulaData MA2s = EMA(MA1s, 38);
			MA2s.Name = "MA2s";
			MA2s.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3s = EMA(MA2s, 38);
			MA3s.Name = "MA3s";
			MA3s.SetAttrs("Width2,ColorRed");
			
			FormulaData MA1t = EMA((OPEN + CLOSE) / 2, 40);
			MA1t.Name = "MA1t";
			
			FormulaData MA2t = EMA(MA1t, 40);
			MA2t.Name = "MA2t";
			MA2t.SetAttrs("Width2,ColorBlue");
			
			FormulaData MA3t = EMA(MA2t, 40);
			MA3t.Name = "MA3t";
			MA3t.SetAttrs("Width2,ColorRed");
			
			// Each flag is 1 when MA2 is above MA3 for its length and 0 otherwise, with equality
			// giving 0. MA2 101 and MA3 100 give a ratio of 1.01 and a flag of 1. A1 uses length 2
			// and A20 uses length 40.
			FormulaData A1 = IF(MA2a / MA3a > 1, 1, 0);
			A1.Name = "A1";
			
			FormulaData A2 = IF(MA2b / MA3b > 1, 1, 0);
			A2.Name = "A2";
			
			FormulaData A3 = IF(MA2c / MA3c > 1, 1, 0);
			A3.Name = "A3";
			
			FormulaData A4 = IF(MA2d / MA3d > 1, 1, 0);
			A4.Name = "A4";
			
			FormulaData A5 = IF(MA2e / MA3e > 1, 1, 0);
			A5.Name = "A5";
			
			FormulaData A6 = IF(MA2f / MA3f > 1, 1, 0);
			A6.Name = "A6";
			
			FormulaData A7 = IF(MA2g / MA3g > 1, 1, 0);
			A7.Name = "A7";
			
			FormulaData A8 = IF(MA2h / MA3h > 1, 1, 0);
			A8.Name = "A8";
			
			FormulaData A9 = IF(MA2i / MA3i > 1, 1, 0);
			A9.Name = "A9";
			
			FormulaData A10 = IF(MA2j / MA3j > 1, 1, 0);
			A10.Name = "A10";
			
			FormulaData A11 = IF(MA2k / MA3k > 1, 1, 0);
			A11.Name = "A11";
			
			FormulaData A12 = IF(MA2l / MA3l > 1, 1, 0);
			A12.Name = "A12";
			
			FormulaData A13 = IF(MA2m / MA3m > 1, 1, 0);
			A13.Name = "A13";
			
			FormulaData A14 = IF(MA2n / MA3n > 1, 1, 0);
			A14.Name = "A14";
			
			FormulaData A15 = IF(MA2o / MA3o > 1, 1, 0);
			A15.Name = "A15";
			
			FormulaData A16 = IF(MA2p / MA3p > 1, 1, 0);
			A16.Name = "A16";
			
			FormulaData A17 = IF(MA2q / MA3q > 1, 1, 0);
			A17.Name = "A17";
			
			FormulaData A18 = IF(MA2r / MA3r > 1, 1, 0);
			A18.Name = "A18";
			
			FormulaData A19 = IF(MA2s / MA3s > 1, 1, 0);
			A19.Name = "A19";
			
			FormulaData A20 = IF(MA2t / MA3t > 1, 1, 0);
			A20.Name = "A20";
		
			// Counts how many of the twenty lengths have their flag set, so Total ranges from 0 to
			// 20. If 13 lengths show MA2 above MA3, Total is 13.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name = "Total";
			Total.SetAttrs("Width3,ColorBlack");
			
			FormulaData TotalA = MA(Total,5);
			TotalA.Name = "TotalA";
			TotalA.SetAttrs("Width3,ColorRed");
			
			// Closeup and CloseDn are complements, and a close equal to the previous close counts
			// as up. Each active mode therefore splits into exactly one up series and one down
			// series per bar. The up series use a white brush and the down series a solid one.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
            // DALDARA picks the bar-colouring rule. Mode 1 compares Total with the previous bar. Modes
            // 2 to 21 use A(DALDARA-1), whose EMA length is 2*(DALDARA-1). For example, DALDARA 2 reads A1
            // (length 2) and DALDARA 21 reads A20 (length 40). AA1 and AA2 colour the bars where the
            // chosen signal is bearish, and AA3 and AA4 the bars where it is bullish. Each mode
            // matches only one DALDARA value, so at most one branch of the chain fires on a bar. Any
            // DALDARA outside 1 to 21 yields NaN, and no bar is drawn here.
            FormulaData AA1 = IF((DALDARA == 1) & Total < REF(Total, 1) & Closeup, STOCK,
									IF((DALDARA == 2) & A1 == 0 & Closeup, STOCK,
									IF((DALDARA == 3) & A2 == 0 & Closeup, STOCK,
									IF((DALDARA == 4) & A3 == 0 & Closeup, STOCK,
									IF((DALDARA == 5) & A4 == 0 & Closeup, STOCK,
									IF((DALDARA == 6) & A5== 0 & Closeup, STOCK,
									IF((DALDARA == 7) & A6 == 0 & Closeup, STOCK,
									IF((DALDARA == 8) & A7 == 0 & Closeup, STOCK,
									IF((DALDARA == 9) & A8 == 0 & Closeup, STOCK,
									IF((DALDARA == 10) & A9 == 0 & Closeup, STOCK,
									IF((DALDARA == 11) & A10 == 0 & Closeup, STOCK,
									IF((DALDARA == 12) & A11== 0 & Closeup, STOCK,
									IF((DALDARA == 13) & A12 == 0 & Closeup, STOCK,
									IF((DALDARA == 14) & A13 == 0 & Closeup, STOCK,
									IF((DALDARA == 15) & A14 == 0 & Closeup, STOCK,
									IF((DALDARA == 16) & A15 == 0 & Closeup, STOCK,
									IF((DALDARA == 17) & A16== 0 & Closeup, STOCK,
									IF((DALDARA == 18) & A17 == 0 & Closeup, STOCK,
									IF((DALDARA == 19) & A18 == 0 & Closeup, STOCK,
									IF((DALDARA == 20) & A19 == 0 & Closeup, STOCK,
									IF((DALDARA == 21) & A20== 0 & Closeup, STOCK,NaN)))))))))))))))))))));
            AA1.Name = "AA1";
            AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

            // AA2 uses the same conditions as AA1 with CloseDn in place of Closeup, so on any
            // bearish bar exactly one of AA1 and AA2 carries the price bar.
            FormulaData AA2 = IF((DALDARA == 1) & Total < REF(Total, 1) & CloseDn, STOCK,
									IF((DALDARA == 2) & A1 == 0 & CloseDn, STOCK,
									IF((DALDARA == 3) & A2 == 0 & CloseDn, STOCK,
									IF((DALDARA == 4) & A3 == 0 & CloseDn, STOCK,
									IF((DALDARA == 5) & A4 == 0 & CloseDn, STOCK,
									IF((DALDARA == 6) & A5== 0 & CloseDn, STOCK,
									IF((DALDARA == 7) & A6 == 0 & CloseDn, STOCK,
									IF((DALDARA == 8) & A7 == 0 & CloseDn, STOCK,
									IF((DALDARA == 9) & A8 == 0 & CloseDn, STOCK,
									IF((DALDARA == 10) & A9 == 0 & CloseDn, STOCK,
									IF((DALDARA == 11) & A10 == 0 & CloseDn, STOCK,
									IF((DALDARA == 12) & A11== 0 & CloseDn, STOCK,
									IF((DALDARA == 13) & A12 == 0 & CloseDn, STOCK,
									IF((DALDARA == 14) & A13 == 0 & CloseDn, STOCK,
									IF((DALDARA == 15) & A14 == 0 & CloseDn, STOCK,
									IF((DALDARA == 16) & A15 == 0 & CloseDn, STOCK,
									IF((DALDARA == 17) & A16== 0 & CloseDn, STOCK,
									IF((DALDARA == 18) & A17 == 0 & CloseDn, STOCK,
									IF((DALDARA == 19) & A18 == 0 & CloseDn, STOCK,
									IF((DALDARA == 20) & A19 == 0 & CloseDn, STOCK,
									IF((DALDARA == 21) & A20== 0 & CloseDn, STOCK,NaN)))))))))))))))))))));
            AA2.Name = "AA2";
            AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

            // The bullish conditions mirror the bearish ones. In mode 1 a Total equal to the
            // previous bar's counts as bullish because of the >= test, and modes 2 to 21 require
            // the chosen flag to be 1.
            FormulaData AA3 = IF((DALDARA == 1) & Total >= REF(Total, 1) & Closeup, STOCK,
									IF((DALDARA == 2) & A1 == 1 & Closeup, STOCK,
									IF((DALDARA == 3) & A2 == 1 & Closeup, STOCK,
									IF((DALDARA == 4) & A3 == 1 & Closeup, STOCK,
									IF((DALDARA == 5) & A4 == 1 & Closeup, STOCK,
									IF((DALDARA == 6) & A5== 1 & Closeup, STOCK,
									IF((DALDARA == 7) & A6 == 1 & Closeup, STOCK,
									IF((DALDARA == 8) & A7 == 1 & Closeup, STOCK,
									IF((DALDARA == 9) & A8 == 1 & Closeup, STOCK,
									IF((DALDARA == 10) & A9 == 1 & Closeup, STOCK,
									IF((DALDARA == 11) & A10 == 1 & Closeup, STOCK,
									IF((DALDARA == 12) & A11 == 1 & Closeup, STOCK,
									IF((DALDARA == 13) & A12 == 1 & Closeup, STOCK,
									IF((DALDARA == 14) & A13 == 1 & Closeup, STOCK,
									IF((DALDARA == 15) & A14 == 1 & Closeup, STOCK,
									IF((DALDARA == 16) & A15 == 1 & Closeup, STOCK,
									IF((DALDARA == 17) & A16 == 1 & Closeup, STOCK,
									IF((DALDARA == 18) & A17 == 1 & Closeup, STOCK,
									IF((DALDARA == 19) & A18 == 1 & Closeup, STOCK,
									IF((DALDARA == 20) & A19 == 1 & Closeup, STOCK,
									IF((DALDARA == 21) & A20 == 1 & Closeup, STOCK,NaN)))))))))))))))))))));
            AA3.Name = "AA3";
            AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            // AA4 uses the same conditions as AA3 on down bars, so each bullish bar lands in
            // exactly one of AA3 and AA4.
            FormulaData AA4 = IF((DALDARA == 1) & Total >= REF(Total, 1) & CloseDn, STOCK,
									IF((DALDARA == 2) & A1 == 1 & CloseDn, STOCK,
									IF((DALDARA == 3) & A2 == 1 & CloseDn, STOCK,
									IF((DALDARA == 4) & A3 == 1 & CloseDn, STOCK,
									IF((DALDARA == 5) & A4 == 1 & CloseDn, STOCK,
									IF((DALDARA == 6) & A5== 1 & CloseDn, STOCK,
									IF((DALDARA == 7) & A6 == 1 & CloseDn, STOCK,
									IF((DALDARA == 8) & A7 == 1 & CloseDn, STOCK,
									IF((DALDARA == 9) & A8 == 1 & CloseDn, STOCK,
									IF((DALDARA == 10) & A9 == 1 & CloseDn, STOCK,
									IF((DALDARA == 11) & A10 == 1 & CloseDn, STOCK,
									IF((DALDARA == 12) & A11 == 1 & CloseDn, STOCK,
									IF((DALDARA == 13) & A12 == 1 & CloseDn, STOCK,
									IF((DALDARA == 14) & A13 == 1 & CloseDn, STOCK,
									IF((DALDARA == 15) & A14 == 1 & CloseDn, STOCK,
									IF((DALDARA == 16) & A15 == 1 & CloseDn, STOCK,
									IF((DALDARA == 17) & A16 == 1 & CloseDn, STOCK,
									IF((DALDARA == 18) & A17 == 1 & CloseDn, STOCK,
									IF((DALDARA == 19) & A18 == 1 & CloseDn, STOCK,
									IF((DALDARA == 20) & A19 == 1 & CloseDn, STOCK,
									IF((DALDARA == 21) & A20 == 1 & CloseDn, STOCK,NaN)))))))))))))))))))));
            AA4.Name = "AA4";
            AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // Mode 22 places the close against the last two lagged 3-bar averages. Below PLmn is
            // red, at or above PLmx is blue, and between them (or on PLmn) is gold. A close
            // exactly on PLmn, below PLmx, is gold.
            FormulaData AA5 = IF((DALDARA == 22) & CLOSE < PLmn & Closeup, STOCK, NaN);
            AA5.Name = "AA5";
            AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // This is the down-bar version of AA5 and covers closes below PLmn.
            FormulaData AA6 = IF((DALDARA == 22) & CLOSE < PLmn & CloseDn, STOCK, NaN);
            AA6.Name = "AA6";
            AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Closes at or above PLmx are blue. AA7 takes up bars and AA8 takes down bars.
            FormulaData AA7 = IF((DALDARA == 22) & CLOSE >= PLmx & Closeup, STOCK, NaN);
            AA7.Name = "AA7";
            AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA8 = IF((DALDARA == 22) & CLOSE >= PLmx & CloseDn, STOCK, NaN);
            AA8.Name = "AA8";
            AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When DD equals DD1, PLmn equals PLmx and this range is empty. Every close is then
            // either below PLmn (red) or at or above PLmx (blue), and no bar is gold.
            FormulaData AA9 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, NaN);
            AA9.Name = "AA9";
            AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA10 = IF((DALDARA == 22) & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, NaN);
            AA10.Name = "AA10";
            AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            // Mode 23 applies the same three-way split against the lower and upper of Tenkan and
            // Kijun. A close exactly on MnTK, below MxTK, is gold.
            FormulaData AA11 = IF((DALDARA == 23) & CLOSE < MnTK & Closeup, STOCK, NaN);
            AA11.Name = "AA11";
            AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

            // This is the down-bar version of AA11 and covers closes below the lower of Tenkan and
            // Kijun.
            FormulaData AA12= IF((DALDARA == 23) & CLOSE < MnTK & CloseDn, STOCK, NaN);
            AA12.Name = "AA12";
            AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

            // Closes at or above the upper of Tenkan and Kijun are blue, split by up and down bar.
            FormulaData AA13 = IF((DALDARA == 23) & CLOSE >= MxTK & Closeup, STOCK, NaN);
            AA13.Name = "AA13";
            AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

            FormulaData AA14 = IF((DALDARA == 23) & CLOSE >= MxTK  & CloseDn, STOCK, NaN);
            AA14.Name = "AA14";
            AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

            // When Tenkan equals Kijun this range is empty, so every close in mode 23 is red or
            // blue.
            FormulaData AA15 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, NaN);
            AA15.Name = "AA15";
            AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

            FormulaData AA16 = IF((DALDARA == 23) & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, NaN);
            AA16.Name = "AA16";
            AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

            #endregion

			
			// Hides the value text of every bar-colouring series. In each mode at most one of them
			// holds a value on a given bar.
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
			
			// Hides the value text of the band and Ichimoku lines; the fills and the DD/WD lines
			// are handled separately.
			SETTEXTVISIBLE(MID,false);
            SETTEXTVISIBLE(HL,false);
            SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
            SETTEXTVISIBLE(LL2,false);
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);	
            #endregion
            // Only the series listed here are returned. Helpers such as PLmx, PLmn, MnTK, MxTK,
            // the EMA ladder, the A flags and Total exist only to feed them.
            return new FormulaPackage(new FormulaData[] {MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,RGN1,RGN2,RGN3,RGN4,RGN5,RGN6,DD, DD1,WD,PL1,PL2, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16 },"");
        }

    }



}
