/*
 * Builds a price-chart study of several overlays and then chooses, bar by bar, a colour for each
 * price bar. The overlays are deviation bands around a shifted typical-price average,
 * Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded fills between them, and a
 * short pivot pair of 3-bar averages. An on-balance-volume series is compared against twenty of
 * its own moving averages, and the number of averages it sits at or above becomes a 0 to 20 score.
 * The DALDARA parameter picks the colouring rule: the score trend, one chosen average, the pivot
 * range or the Tenkan/Kijun range. Run builds every series in one pass from the data provider, and
 * the returned package lists the overlays first and the sixteen coloured-bar series last.
 */
using System;
using System.Drawing;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
[UserCategoryAttribute("HK")]
	public class DALDARA_HK_OB20_OBV_5_Thru_100_IC_BB60_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Window length for both MID and the STDP deviation that sets the band widths.
		/// </summary>
		public double BBN ;
		/// <summary>
		/// Multipliers of the deviation for the inner band pair (P1, giving HL and LL) and the
		/// outer band pair (P2, giving HL2 and LL2).
		/// </summary>
		public double P1 ;
		public double P2 ;
		/// <summary>
		/// Look-back lengths for the Tenkan and Kijun midpoints; KIJUNPERIOD also sets the Senkou
		/// shift, the SenkouB window (twice its value) and the Chikou shift.
		/// </summary>
		public double TENKANPERIOD ;
		public double KIJUNPERIOD ;
		/// <summary>
		/// Zero blanks the Chikou line on every bar; any other value plots it.
		/// </summary>
		public double CHIKOU_PLT ;
		/// <summary>
		/// Colouring mode; it is compared with whole numbers only, so a fractional value matches no
		/// mode.
		/// </summary>
		public double DALDARA ;

		/// <summary>
		/// Each parameter is registered with its default first and then its lower and upper limit;
		/// for example BBN starts at 60 and may run from 10 to 100.
		/// </summary>
		public DALDARA_HK_OB20_OBV_5_Thru_100_IC_BB60_PL_Dots()
		{
		AddParam("BBN","60","10","100","",FormulaParamType.Double);
		AddParam("P1","1",".8","3","",FormulaParamType.Double);
		AddParam("P2","2","1.8","4","",FormulaParamType.Double);
		AddParam("TenkanPeriod","9","0","100","",FormulaParamType.Double);
		AddParam("KijunPeriod","26","0","100","",FormulaParamType.Double);
		AddParam("Chikou_Plt","0","0","1","",FormulaParamType.Double);
		// DALDARA covers 0 to 23. Values outside 1 to 23 leave every bar uncoloured.
		AddParam("DALDARA","2","0","23","",FormulaParamType.Double);
		}
	
		/// <summary>
		/// Builds every series from the provider's bars and returns only the drawable ones; the OBV
		/// averages, the A flags and Total serve only as inputs to the bar colouring.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series used below come
			// through this provider.
			this.DataProvider=DP;

                // Typical price (H+L+C)/3 averaged over BBN bars and shifted one bar back, so the
                // centre line for a bar does not include that bar's own prices.
                FormulaData MID = (REF(MA((H+L+C)/3,BBN),1));
                MID.Name = "MID";
                MID.SetAttrs("Width3,ColorBlue");

                // The band offset is the population deviation of CLOSE, not of typical price; with
                // MID = 100, STDP = 2, P1 = 1 and P2 = 2, HL = 102, LL = 98, HL2 = 104 and LL2 =
                // 96.
                FormulaData HL = (MID + P1*STDP(CLOSE,BBN));
                HL.Name = "HL";
                HL.SetAttrs("Width2,ColorBlack");

                FormulaData LL = (MID - P1*STDP(CLOSE,BBN));
                LL.Name = "LL";
                LL.SetAttrs("Width2,ColorBlack");

                FormulaData HL2 = (MID + P2*STDP(CLOSE,BBN));
                HL2.Name = "HL2";
                HL2.SetAttrs("Width2,ColorBlack");

                FormulaData LL2 = (MID - P2*STDP(CLOSE,BBN));
                LL2.Name = "LL2";
                LL2.SetAttrs("Width2,ColorBlack");

                // Only the text display of the five band lines is switched off; the lines are
                // still returned in the package.
                SETTEXTVISIBLE(MID,false);
                SETTEXTVISIBLE(HL,false);
                SETTEXTVISIBLE(LL,false);
                SETTEXTVISIBLE(HL2,false);
                SETTEXTVISIBLE(LL2,false);

                // Midpoint of the highest high and lowest low over TENKANPERIOD bars; a 9-bar high
                // of 110 and low of 90 give 100.
                FormulaData Tenkan = (HHV(H,TENKANPERIOD) + LLV(L,TENKANPERIOD))/2;
                Tenkan.Name = "Tenkan";
                Tenkan.SetAttrs("ColorCyan");

                // Same midpoint rule over the longer KIJUNPERIOD window, 26 bars by default.
                FormulaData Kijun = (HHV(H,KIJUNPERIOD) + LLV(L,KIJUNPERIOD))/2;
                Kijun.Name = "Kijun";
                Kijun.SetAttrs("ColorMagenta");

                // The negative shift takes the close KIJUNPERIOD bars ahead of each bar, so the
                // line is drawn that many bars back; the final KIJUNPERIOD bars have no later
                // close to show.
                FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C,-KIJUNPERIOD));
                Chikou.Name = "Chikou";
                Chikou.SetAttrs("ColorBlack");

                // MnTK and MxTK are the lower and upper of Tenkan and Kijun; the CLS fills and
                // colouring mode 23 use them as a range.
                FormulaData MnTK = MIN(Tenkan,Kijun);
                MnTK.Name = "MnTK";

                FormulaData MxTK = MAX(Tenkan,Kijun);
                MxTK.Name = "MxTK";

                FormulaData BLTK = (Tenkan >= Kijun);
                BLTK.Name = "BLTK";

                FormulaData BRTK = (Tenkan < Kijun);
                BRTK.Name = "BRTK";

                // Average of Tenkan and Kijun, shifted KIJUNPERIOD bars; with Tenkan 100 and Kijun
                // 104 the value 102 appears 26 bars later by default.
                FormulaData SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD);
                SenkouA.Name = "SenkouA";
                SenkouA.SetAttrs("colorBlue");

                // Midpoint over twice KIJUNPERIOD (52 bars by default), shifted by the same
                // KIJUNPERIOD as SenkouA so both spans line up.
                FormulaData SenkouB = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD))/2, KIJUNPERIOD);
                SenkouB.Name = "SenkouB";
                SenkouB.SetAttrs("Colorred");

                // Lower and upper of the two Senkou spans, compared against the Tenkan/Kijun range
                // in CLS1 and CLS2.
                FormulaData MnSAB = MIN(SenkouA,SenkouB);
                MnSAB.Name = "MnSAB";

                FormulaData MxSAB = MAX(SenkouA,SenkouB);
                MxSAB.Name = "MxSAB";

                FormulaData BLSAB = (SenkouA >= SenkouB);
                BLSAB.Name = "BLSAB";

                FormulaData BRSAB = (SenkouA < SenkouB);
                BRSAB.Name = "BRSAB";

                // Shades only where the whole Tenkan/Kijun range sits above the whole Senkou
                // range, that is, where the lower of the first pair is above the upper of the
                // second.
                FormulaData CLS2 = FILLRGN((MnTK > MxSAB), MnTK, MxSAB) ;
                CLS2.SetAttrs("Brush#307FFF00");

                // Mirror of CLS2: shades only where the whole Tenkan/Kijun range sits below the
                // whole Senkou range; overlapping ranges get neither fill.
                FormulaData CLS1 = FILLRGN((MxTK < MnSAB), MxTK, MnSAB);
                CLS1.SetAttrs("Brush#30F4A460");

                // CLA and CLB shade the space between the spans in one of two brushes depending on
                // which span is higher; on bars where they are equal neither condition holds and
                // nothing is shaded.
                FormulaData CLA = FILLRGN((SenkouA > SenkouB), SenkouA, SenkouB);
                CLA.SetAttrs("Brush#300000FF");

                FormulaData CLB = FILLRGN((SenkouB > SenkouA), SenkouA, SenkouB);
                CLB.SetAttrs("Brush#30FF0000");

                // Same split for Tenkan against Kijun: CLTK where Tenkan is higher, CLKT where
                // Kijun is higher, no fill when they are equal.
                FormulaData CLTK = FILLRGN((Tenkan > Kijun), Tenkan, Kijun);
                CLTK.SetAttrs("Brush#3500FFFF");

                FormulaData CLKT = FILLRGN((Kijun > Tenkan), Tenkan, Kijun);
                CLKT.SetAttrs("Brush#30FF00FF");

                SETTEXTVISIBLE(Tenkan,false);
                SETTEXTVISIBLE(Kijun,false);
                SETTEXTVISIBLE(Chikou,false);
                SETTEXTVISIBLE(SenkouA,false);
                SETTEXTVISIBLE(SenkouB,false);

                // DD is a 3-bar typical-price average ending one bar back, and DD1 is DD one more
                // bar back. PLmx and PLmn bound the pivot range that DALDARA mode 22 tests.
                FormulaData DD = (REF(MA((H + L + C)/3,3),1));
                DD.Name = "DD";
                DD.SetAttrs("Width2,ColorDarkGreen");

                FormulaData DD1 = REF(DD,1);
                DD1.Name = "DD1";
                DD1.SetAttrs("Width2,ColorDarkGreen");

                // A 15-bar typical-price average shifted one bar back; it is drawn but feeds no
                // colouring rule.
                FormulaData WD = (REF(MA((H + L + C)/3,15),1));
                WD.Name = "WD";
                WD.SetAttrs("Width3,ColorRed");

                // PLmx and PLmn order DD and DD1 regardless of direction; DD = 101 and DD1 = 99
                // give PLmx 101 and PLmn 99.
                FormulaData PLmx = MAX(DD,DD1);
                PLmx.Name = "PLmx";

                FormulaData PLmn = MIN(DD,DD1);
                PLmn.Name = "PLmn";

                SETTEXTVISIBLE(DD,false);
                SETTEXTVISIBLE(DD1,false);
                SETTEXTVISIBLE(WD,false);

                // Shaded between DD and DD1 in one brush while DD is rising (PLU) and in the other
                // while it is falling (PLL); equal values get no shade.
                FormulaData PLU = FILLRGN((DD > DD1), DD, DD1);
                PLU.SetAttrs("Brush#5000FF00");

                FormulaData PLL = FILLRGN((DD < DD1), DD, DD1);
                PLL.SetAttrs("Brush#80008000");

 
            // Each bar adds its volume on a higher close, subtracts it on a lower close and adds
            // nothing on an unchanged close, and SUM with length 0 keeps a running total; closes
            // 10, 11, 11, 10 on volumes 100, 200, 300, 400 move the total by +200, 0 and -400.
            FormulaData OBV = SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,0)),0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");

                // Twenty OBV averages with lengths 5 to 100 in steps of 5. Mn uses length 5*n,
                // which ties DALDARA 2 to 21 to these lengths.
                FormulaData M1 = MA(OBV,5);
                M1.Name = "M1";

                FormulaData M2 = MA(OBV,10);
                M2.Name = "M2";

                FormulaData M3 = MA(OBV,15);
                M3.Name = "M3";

                FormulaData M4 = MA(OBV,20);
                M4.Name = "M4";

                FormulaData M5 = MA(OBV,25);
                M5.Name = "M5";

                FormulaData M6 = MA(OBV,30);
                M6.Name = "M6";

                FormulaData M7 = MA(OBV,35);
                M7.Name = "M7";

                FormulaData M8 = MA(OBV,40);
                M8.Name = "M8";

                FormulaData M9 = MA(OBV,45);
                M9.Name = "M9";

                FormulaData M10 = MA(OBV,50);
                M10.Name = "M10";

                FormulaData M11 = MA(OBV,55);
                M11.Name = "M11";

                FormulaData M12 = MA(OBV,60);
                M12.Name = "M12";

                FormulaData M13 = MA(OBV,65);
                M13.Name = "M13";

                FormulaData M14 = MA(OBV,70);
                M14.Name = "M14";

                FormulaData M15 = MA(OBV,75);
                M15.Name = "M15";

                FormulaData M16 = MA(OBV,80);
                M16.Name = "M16";

                FormulaData M17 = MA(OBV,85);
                M17.Name = "M17";

                FormulaData M18 = MA(OBV,90);
                M18.Name = "M18";

                FormulaData M19 = MA(OBV,95);
                M19.Name = "M19";
            
                FormulaData M20 = MA(OBV,100);
                M20.Name = "M20";

                // Each A flag is 1 when OBV is at or above its average of that length and 0 when
                // below; equality counts as above.
                FormulaData A1 = IF(OBV>=M1,1,0);
                A1.Name = "A1";

                FormulaData A2 = IF(OBV>=M2,1,0);
                A2.Name = "A2";

                FormulaData A3 = IF(OBV>=M3,1,0);
                A3.Name = "A3";

                FormulaData A4 = IF(OBV>=M4,1,0);
                A4.Name = "A4";

                FormulaData A5 = IF(OBV>=M5,1,0);
                A5.Name = "A5";

                FormulaData A6 = IF(OBV>=M6,1,0);
                A6.Name = "A6";

                FormulaData A7 = IF(OBV>=M7,1,0);
                A7.Name = "A7";

                FormulaData A8 = IF(OBV>=M8,1,0);
                A8.Name = "A8";

                FormulaData A9 = IF(OBV>=M9,1,0);
                A9.Name = "A9";

                FormulaData A10 = IF(OBV>=M10,1,0);
                A10.Name = "A10";

                FormulaData A11 = IF(OBV>=M11,1,0);
                A11.Name = "A11";

                FormulaData A12 = IF(OBV>=M12,1,0);
                A12.Name = "A12";

                FormulaData A13 = IF(OBV>=M13,1,0);
                A13.Name = "A13";

                FormulaData A14 = IF(OBV>=M14,1,0);
                A14.Name = "A14";

                FormulaData A15 = IF(OBV>=M15,1,0);
                A15.Name = "A15";

                FormulaData A16 = IF(OBV>=M16,1,0);
                A16.Name = "A16";

                FormulaData A17 = IF(OBV>=M17,1,0);
                A17.Name = "A17";
            
                FormulaData A18 = IF(OBV>=M18,1,0);
                A18.Name = "A18";

                FormulaData A19 = IF(OBV>=M19,1,0);
                A19.Name = "A19";

                FormulaData A20 = IF(OBV>=M20,1,0);
                A20.Name = "A20";

                // Counts the averages OBV is at or above, from 0 to 20; OBV above only the
                // averages of lengths 5 to 60 sets A1 to A12 and gives Total = 12.
                FormulaData Total = A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
                Total.Name = "Total";
                Total.SetAttrs("Width3,ColorBlack");

                FormulaData TotalA = MA(Total,5);
                TotalA.Name = "TotalA";
                TotalA.SetAttrs("Width3,ColorRed");

                // An unchanged close counts as up, so CloseUp and CloseDn split bars with a prior
                // close into exactly two groups.
                FormulaData CloseUp = (CLOSE >= REF(CLOSE,1));
                CloseUp.Name = "Closeup";

                FormulaData CloseDn = (CLOSE < REF(CLOSE,1));
                CloseDn.Name = "CloseDn";

                // DALDARA picks the bar-colour mode. 1 compares Total with the prior bar. 2 to 21 test
                // A(DALDARA-1), the OBV average of length 5*(DALDARA-1). For example, DALDARA = 7 tests A6,
                // which is MA(OBV,30). 22 and 23 are handled by AA5 to AA16. At 0 every AA series
                // is NaN, so no bars are coloured.
                FormulaData AA1 = IF (DALDARA ==1 & Total<REF(Total,1) & CloseUp,STOCK,
                                  IF (DALDARA ==2 & A1 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==3 & A2 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==4 & A3 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==5 & A4 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==6 & A5 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==7 & A6 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==8 & A7 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==9 & A8 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==10 & A9 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==11 & A10 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==12 & A11 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==13 & A12 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==14 & A13 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==15 & A14 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==16 & A15 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==17 & A16 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==18 & A17 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==19 & A18 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==20 & A19 == 0 & CloseUp,STOCK,
                                  IF (DALDARA ==21 & A20 == 0 & CloseUp,STOCK,double.NaN)))))))))))))))))))));
                AA1.Name ="AA1";
                // AA1 takes the bar where the mode's test is weak (Total falling in mode 1, or OBV
                // below the chosen average in modes 2 to 21) on an up close, drawn with a white
                // body and dark red outline.
                AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

                // Same weak test as AA1 on a down close, drawn with a filled dark red body; each
                // AA series copies the bar where its test holds and is NaN elsewhere, so only its
                // own bars are drawn.
                FormulaData AA2 = IF (DALDARA ==1 & Total<REF(Total,1) & CloseDn,STOCK,
                                  IF (DALDARA ==2 & A1 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==3 & A2 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==4 & A3 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==5 & A4 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==6 & A5 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==7 & A6 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==8 & A7 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==9 & A8 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==10 & A9 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==11 & A10 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==12 & A11 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==13 & A12 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==14 & A13 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==15 & A14 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==16 & A15 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==17 & A16 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==18 & A17 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==19 & A18 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==20 & A19 == 0 & CloseDn,STOCK,
                                  IF (DALDARA ==21 & A20 == 0 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
                AA2.Name = "AA2";
                AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

                // Strong test on an up close: Total not below the prior bar in mode 1, or OBV at
                // or above the chosen average; white body with blue outline. For DALDARA = 4 and
                // OBV at or above MA(OBV,15), A3 is 1 and an up close lands here.
                FormulaData AA3 = IF (DALDARA ==1 & Total>=REF(Total,1) & CloseUp ,STOCK,
                                  IF (DALDARA ==2 & A1 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==3 & A2 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==4 & A3 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==5 & A4 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==6 & A5 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==7 & A6 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==8 & A7 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==9 & A8 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==10 & A9 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==11 & A10 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==12 & A11 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==13 & A12 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==14 & A13 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==15 & A14 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==16 & A15 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==17 & A16 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==18 & A17 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==19 & A18 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==20 & A19 == 1 & CloseUp,STOCK,
                                  IF (DALDARA ==21 & A20 == 1 & CloseUp,STOCK,double.NaN)))))))))))))))))))));
                AA3.Name = "AA3";
                AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                // Strong test on a down close, filled blue. Because the weak and strong tests are
                // complements and CloseUp and CloseDn are too, each bar in modes 1 to 21 lands in
                // at most one of AA1 to AA4.
                FormulaData AA4 = IF (DALDARA ==1 & Total>=REF(Total,1) & CloseDn,STOCK,
                                  IF (DALDARA ==2 & A1 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==3 & A2 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==4 & A3 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==5 & A4 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==6 & A5 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==7 & A6 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==8 & A7 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==9 & A8 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==10 & A9 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==11 & A10 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==12 & A11 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==13 & A12 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==14 & A13 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==15 & A14 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==16 & A15 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==17 & A16 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==18 & A17 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==19 & A18 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==20 & A19 == 1 & CloseDn,STOCK,
                                  IF (DALDARA ==21 & A20 == 1 & CloseDn,STOCK,double.NaN)))))))))))))))))))));
                AA4.Name = "AA4";
                AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                // Mode 22 colours bars by close against the pivot range: red below PLmn, blue at
                // or above PLmx, gold between (or on PLmn).
                FormulaData AA5 = IF (DALDARA == 22 & CLOSE < PLmn & CloseUp,STOCK,double.NaN);
                AA5.Name = "AA5";
                AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

                FormulaData AA6 = IF (DALDARA == 22 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
                AA6.Name = "AA6";
                AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

                // At or above PLmx counts as blue, so a close equal to PLmx is never gold.
                FormulaData AA7 = IF (DALDARA == 22 & CLOSE >= PLmx & CloseUp,STOCK,double.NaN);
                AA7.Name = "AA7";
                AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                FormulaData AA8 = IF (DALDARA == 22 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
                AA8.Name = "AA8";
                AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                // A close exactly on PLmn, below PLmx, is gold. When PLmn equals PLmx, the middle
                // band is empty.
                FormulaData AA9 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseUp ,STOCK,double.NaN);
                AA9.Name = "AA9";
                AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                FormulaData AA10 = IF (DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
                AA10.Name = "AA10";
                AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

                // Mode 23 uses the same red, gold and blue split with the Tenkan/Kijun range in
                // place of the pivot range; with Tenkan 100 and Kijun 104, a close of 99 is red,
                // 102 gold and 104 blue.
                FormulaData AA11 = IF (DALDARA == 23 & CLOSE < MnTK & CloseUp,STOCK,double.NaN);
                AA11.Name = "AA11";
                AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

                FormulaData AA12 = IF (DALDARA == 23 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
                AA12.Name = "AA12";
                AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

                FormulaData AA13 = IF (DALDARA == 23 & CLOSE >= MxTK & CloseUp ,STOCK,double.NaN);
                AA13.Name = "AA13";
                AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

                FormulaData AA14 = IF (DALDARA == 23 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
                AA14.Name = "AA14";
                AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

                // A close exactly on MnTK, below MxTK, is gold in mode 23.
                FormulaData AA15 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseUp ,STOCK,double.NaN);
                AA15.Name = "AA15";
                AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

                FormulaData AA16 = IF (DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
                AA16.Name = "AA16";
                AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
                // Text display is switched off for all sixteen coloured-bar series, so only the
                // bars themselves show.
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
            // Order of the array sets the order of the outputs: bands, Ichimoku lines and fills,
            // pivot lines and fills, then AA1 to AA16. Only the AA series for the current DALDARA
            // mode contain any non-NaN bars.
            return new FormulaPackage(new FormulaData[] { MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,CLS2,CLS1,CLA,CLB,CLTK,CLKT,DD,DD1,WD,PLU,PLL,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
		}


			/// <summary>
			/// Fixed display name returned for the study; it is not tied to any parameter.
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
