/*
 * Draws a chart study that layers a channel built from recent highs and lows, a short
 * moving-average band, and price bars coloured by a chosen trend state. Run builds every series in
 * one pass from the data provider. The channel's 30, 50 and 70 percent levels split it into filled
 * zones. Three pairs of moving averages of highs and lows give three trend states, and two
 * displaced filters of the typical price give a fourth. The DALDARA value picks which of the four
 * colours the bars, and only the series placed in the returned package are drawn.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Keeps the five tunable inputs as public fields that Run reads. Nothing in this class assigns
    /// them, so Run uses whatever values they hold when it is called.
    /// </summary>
    [UserCategory("HK")]
	public class DALDARA_HK_Donchain_Channel_30_70_JB_MAC_Channel :FormulaBase
	{
		/// <summary>
		/// Lookback in bars for the channel's HHV and LLV windows. The Per parameter gives 60 as
		/// the default, within 10 to 100.
		/// </summary>
		public double PER;
		/// <summary>
		/// Period of the filter behind A1. Its parameter gives 3 as the default, within 2 to 100.
		/// </summary>
		public double N1;
		/// <summary>
		/// Period of the filter behind A2. Its parameter gives 5 as the default, within 3 to 100.
		/// </summary>
		public double N2;
		/// <summary>
		/// Number of bars that both filter lines are shifted by through REF. The parameter allows 0
		/// to 10.
		/// </summary>
		public double DISPLACE;
		public double DALDARA;
	
		
		
		/// <summary>
		/// Registers the parameters in the same order as the fields. Each call passes the name,
		/// default, lower bound and upper bound as strings.
		/// </summary>
		public DALDARA_HK_Donchain_Channel_30_70_JB_MAC_Channel()
		{
			
			AddParam("Per", "60", "10", "100", "", FormulaParamType.Double);
			AddParam("N1", "3", "2", "100", "", FormulaParamType.Double);
			AddParam("N2", "5", "3", "100", "", FormulaParamType.Double);
			AddParam("Displace", "2", "0", "10", "", FormulaParamType.Double);
			// DALDARA chooses which trend system colours the price bars. The range 0 to 4 matches the
			// selectors tested in Run.
			AddParam("DALDARA", "1", "0", "4", "", FormulaParamType.Double);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
		  // Assigned before any series is built, so every series below is taken from this
		  // provider's bars.
		  DataProvider = DP;

		  //Donchain Channel  
             FormulaData hh = HHV(REF(HIGH, 1), PER);
             hh.Name = "hh";  
             hh.SetAttrs("Width2,ColorBlack");  
             FormulaData hl = HHV(REF(LOW, 1), PER);  
             hl.Name = "hl";  
             hl.SetAttrs("Width2,ColorBlack");  
             FormulaData lh = LLV(REF(HIGH, 1), PER);  
             lh.Name = "lh";  
             lh.SetAttrs("Width2,ColorBlack");  
             FormulaData ll = LLV(REF(LOW, 1), PER);  
             ll.Name = "ll";  
             ll.SetAttrs("Width2,ColorBlack");  
             // The levels sit at fixed fractions of hh minus ll. For example, hh 110 and ll 100
             // give a Height of 10, so DCA1 is 103, DCA2 is 105 and DCA3 is 107.
             FormulaData Height = hh - ll;  
             Height.Name = "Height";  
             FormulaData DCA1 = ll + Height * 0.3;  
             DCA1.Name = "DCA1";  
             DCA1.SetAttrs("Width2,ColorRed");  
             FormulaData DCA2 = ll + Height * 0.5;  
             DCA2.Name = "DCA2";  
             DCA2.SetAttrs("Width2,ColorBlue");  
             FormulaData DCA3 = ll + Height * 0.7;  
             DCA3.Name = "DCA3";  
             DCA3.SetAttrs("Width2,ColorGreen");  
             // Five fills tile the channel from top to bottom: band4 spans hh to hl, band01 spans
             // hl to DCA3, band2 spans DCA3 to DCA1, band3 spans DCA1 to lh, and band5 spans lh to
             // ll. DCA1 and DCA3 are not returned themselves and reach the chart only as fill
             // edges.
             FormulaData band01 = FILLRGN(1, hl, DCA3);  
             band01.SetAttrs("ExtendLR,Brush#20008000");  
             FormulaData band2 = FILLRGN(1, DCA3, DCA1);  
             band2.SetAttrs("ExtendLR,Brush#30FFFF00");  
             FormulaData band3 = FILLRGN(1, DCA1, lh);  
             band3.SetAttrs("ExtendLR,Brush#20FF0000");  
             FormulaData band4 = FILLRGN(1, hh, hl);  
             band4.SetAttrs("ExtendLR,Brush#40FF0000");  
             FormulaData band5 = FILLRGN(1, lh, ll);  
             band5.SetAttrs("ExtendLR,Brush#4098FB98");  
             SETTEXTVISIBLE(hh, false);  
             SETTEXTVISIBLE(ll, false);  
             SETTEXTVISIBLE(hl, false);  
             SETTEXTVISIBLE(lh, false);  
             SETTEXTVISIBLE(DCA1, false);  
             SETTEXTVISIBLE(DCA2, false);  
             SETTEXTVISIBLE(DCA3, false);  
   
             //MA Band Channel  
             FormulaData MAH = MA(H, 10);  
             MAH.Name = "MAH";  
             MAH.SetAttrs("Width2,ColorGreen");  
             FormulaData MAL = MA(L, 8);  
             MAL.Name = "MAL";  
             MAL.SetAttrs("Width2,ColorRed");  
             FormulaData PICD = FILLRGN(1, MAH, MAL);  
             PICD.SetAttrs("ExtendLR,Brush#6000CED1");  
   
             FormulaData MAHW = MA(H, 50);  
             MAHW.Name = "MAHW";  
             MAHW.SetAttrs("Width3,ColorGreen");  
             FormulaData MALW = MA(L, 40);  
             MALW.Name = "MALW";  
             MALW.SetAttrs("Width3,ColorRed");  
   
             FormulaData MAHM = MA(H, 200);  
             MAHM.Name = "MAHM";  
             MAHM.SetAttrs("Width4,ColorGreen");  
             FormulaData MALM = MA(L, 160);  
             MALM.Name = "MALM";  
             MALM.SetAttrs("Width4,ColorRed");  
             SETTEXTVISIBLE(MAH, false);  
             SETTEXTVISIBLE(MAL, false);  
               
             // MAX and MIN form an envelope per bar, because the average of highs over 10 bars can
             // fall below the average of lows over 8. That way the upper and lower tests never
             // depend on which line is on top.
             FormulaData MXCD = MAX(MAH,MAL);  
             MXCD.Name = "MXCD";  
             FormulaData MNCD = MIN(MAH,MAL);  
             MNCD.Name = "MNCD";  
   
             FormulaData MXCW = MAX(MAHW,MALW);  
             MXCW.Name = "MXCW";   
             FormulaData MNCW = MIN(MAHW,MALW);  
             MNCW.Name = "MNCW";  
   
             FormulaData MXCM = MAX(MAHM,MALM);  
             MXCM.Name = "MXCM";  
             FormulaData MNCM = MIN(MAHM,MALM);  
             MNCM.Name = "MNCM";  
   
             // SUM of a true/false series over 2 bars exceeds 1 only when both the current and the
             // previous close pass. Closes of 105 and 106 against an MXCD of 104 give 2, while a
             // single pass gives 1. Each Long and Short series uses the other's condition as its
             // reset.
             FormulaData LongD = BARSSINCEWITHRESET(SUM(CLOSE >= MXCD,2) > 1,SUM(CLOSE < MNCD,2) > 1);  
             LongD.Name = "LongD";  
             FormulaData ShortD = BARSSINCEWITHRESET(SUM(CLOSE < MNCD,2) > 1,SUM(CLOSE >= MXCD,2) > 1);  
             ShortD.Name = "ShortD";  
               
             FormulaData LongW = BARSSINCEWITHRESET(SUM(CLOSE >= MXCW,2) > 1,SUM(CLOSE < MNCW,2) > 1);  
             LongW.Name = "LongW";  
             FormulaData ShortW = BARSSINCEWITHRESET(SUM(CLOSE < MNCW,2) > 1,SUM(CLOSE >= MXCW,2) > 1);  
             ShortW.Name = "ShortW";  
               
             FormulaData LongM = BARSSINCEWITHRESET(SUM(CLOSE >= MXCM,2) > 1,SUM(CLOSE < MNCM,2) > 1);  
             LongM.Name = "LongM";  
             FormulaData ShortM = BARSSINCEWITHRESET(SUM(CLOSE < MNCM,2) > 1,SUM(CLOSE >= MXCM,2) > 1);  
             ShortM.Name = "ShortM";  
               
             // The nested IF gives LongD precedence, so a bar where both LongD and ShortD hold is
             // 1. A bar where neither holds is 0.
             FormulaData Sys1 = IF(LongD, 1,IF(ShortD, -1, 0));  
             Sys1.Name = "Sys1";  
             FormulaData Sys2 = IF(LongW, 1,IF(ShortW, -1, 0));  
             Sys2.Name = "Sys2";  
             FormulaData Sys3 = IF(LongM, 1,IF(ShortM, -1, 0));  
             Sys3.Name = "Sys3";  
               
             // Smooths the typical price, for example (12 + 8 + 10) / 3 = 10. REF with DISPLACE
             // then moves each filter value DISPLACE bars later on the chart, and a DISPLACE of 0
             // leaves it in place.
             FormulaData A1 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3,N1),DISPLACE);  
             A1.Name = "A1";  
             A1.SetAttrs("width3,ColorCyan");            
             FormulaData A2 = REF(BUTTERWORTHFILTER_2POLE((HIGH + LOW + CLOSE)/3,N2),DISPLACE);  
             A2.Name = "A2";  
             A2.SetAttrs("width3,ColorMagenta");  
             // Envelope of the two displaced filters, used only by selector 4.
             FormulaData SLMx = MAX(A1,A2);  
             SLMx.Name = "SLMx";  
             FormulaData SLMn = MIN(A1,A2);  
             SLMn.Name = "SLMn";  
               
             SETTEXTVISIBLE(A1, false);  
             SETTEXTVISIBLE(A2, false);  
   
             // The two tests are complementary, so an unchanged close counts as up. Each bar with
             // a previous close falls into exactly one of them.
             FormulaData Closeup = CLOSE >= REF(CLOSE,1);  
             Closeup.Name = "Closeup";  
             FormulaData CloseDn = CLOSE < REF(CLOSE,1);  
             CloseDn.Name = "CloseDn";  
                   
             // An DALDARA of 0 matches none of the AA series, so no bars are recoloured. (DALDARA == 1) is
             // a plain C# bool turned into a constant series. The compare is exact, so only whole
             // values 1 to 4 select a system.
             FormulaData AA1 = IF((FormulaData)(DALDARA == 1)&Sys1==-1&Closeup, STOCK, double.NaN);  
             AA1.Name = "AA1";  
             // The colour scheme is the same in every group: dark red for a state of -1, blue for
             // 1, and gold for 0. Up closes get a white brush and down closes are filled in the
             // line colour. Each AA series holds STOCK where its test passes and NaN elsewhere.
             AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  
             FormulaData AA2 = IF((FormulaData)(DALDARA == 1)&Sys1==-1&CloseDn, STOCK, double.NaN);  
             AA2.Name = "AA2";  
             AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  
             FormulaData AA3 = IF((FormulaData)(DALDARA == 1)&Sys1==1&Closeup, STOCK, double.NaN);  
             AA3.Name = "AA3";  
             AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  
             FormulaData AA4 = IF((FormulaData)(DALDARA == 1)&Sys1==1&CloseDn, STOCK, double.NaN);  
             AA4.Name = "AA4";  
             AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");  
             FormulaData AA5 = IF((FormulaData)(DALDARA == 1)&Sys1==0&Closeup, STOCK, double.NaN);  
             AA5.Name = "AA5";  
             AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");  
             FormulaData AA6 = IF((FormulaData)(DALDARA == 1)&Sys1==0&CloseDn, STOCK, double.NaN);  
             AA6.Name = "AA6";  
             AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  
               
             // Same six-way split as selector 1, driven by the 50/40 pair through Sys2. Because
             // Sys2 is always -1, 0 or 1 and the close tests are complementary, each bar lands in
             // exactly one of AA7 to AA12.
             FormulaData AA7 = IF((FormulaData)(DALDARA == 2)&Sys2==-1&Closeup, STOCK, double.NaN);  
             AA7.Name = "AA7";  
             AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  
             FormulaData AA8 = IF((FormulaData)(DALDARA == 2)&Sys2==-1&CloseDn, STOCK, double.NaN);  
             AA8.Name = "AA8";  
             AA8.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  
             FormulaData AA9 = IF((FormulaData)(DALDARA == 2)&Sys2==1&Closeup, STOCK, double.NaN);  
             AA9.Name = "AA9";  
             AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  
             FormulaData AA10 = IF((FormulaData)(DALDARA == 2)&Sys2==1&CloseDn, STOCK, double.NaN);  
             AA10.Name = "AA10";  
             AA10.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");  
             FormulaData AA11 = IF((FormulaData)(DALDARA == 2)&Sys2==0&Closeup, STOCK, double.NaN);  
             AA11.Name = "AA11";  
             AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");  
             FormulaData AA12 = IF((FormulaData)(DALDARA == 2)&Sys2==0&CloseDn, STOCK, double.NaN);  
             AA12.Name = "AA12";  
             AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  
       
             // Same split again, driven by the 200/160 pair through Sys3.
             FormulaData AA13 = IF((FormulaData)(DALDARA == 3)&Sys3==-1&Closeup, STOCK, double.NaN);  
             AA13.Name = "AA13";  
             AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  
             FormulaData AA14 = IF((FormulaData)(DALDARA == 3)&Sys3==-1&CloseDn, STOCK, double.NaN);  
             AA14.Name = "AA14";  
             AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  
             FormulaData AA15 = IF((FormulaData)(DALDARA == 3)&Sys3==1&Closeup, STOCK, double.NaN);  
             AA15.Name = "AA15";  
             AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  
             FormulaData AA16 = IF((FormulaData)(DALDARA == 3)&Sys3==1&CloseDn, STOCK, double.NaN);  
             AA16.Name = "AA16";  
             AA16.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");  
             FormulaData AA17 = IF((FormulaData)(DALDARA == 3)&Sys3==0&Closeup, STOCK, double.NaN);  
             AA17.Name = "AA17";  
             AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");  
             FormulaData AA18 = IF((FormulaData)(DALDARA == 3)&Sys3==0&CloseDn, STOCK, double.NaN);  
             AA18.Name = "AA18";  
             AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  
       
             // DALDARA 4 ignores the Sys states and compares the close with the envelope of the two
             // displaced filters. Below the lower line means short, at or above the upper line
             // means long.
             FormulaData AA19 = IF((FormulaData)(DALDARA == 4)&CLOSE < SLMn&Closeup, STOCK, double.NaN);  
             AA19.Name = "AA19";  
             AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");  
             FormulaData AA20 = IF((FormulaData)(DALDARA == 4)&CLOSE < SLMn&CloseDn, STOCK, double.NaN);  
             AA20.Name = "AA20";  
             AA20.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");  
             // Since SLMn never exceeds SLMx, the three close ranges below SLMn, at or above SLMx,
             // and in between cover every close without overlap.
             FormulaData AA21 = IF((FormulaData)(DALDARA == 4)&CLOSE >= SLMx&Closeup, STOCK, double.NaN);  
             AA21.Name = "AA21";  
             AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");  
             FormulaData AA22 = IF((FormulaData)(DALDARA == 4)&CLOSE >= SLMx&CloseDn, STOCK, double.NaN);  
             AA22.Name = "AA22";  
             AA22.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");  
             // A close exactly on SLMn, below SLMx, is gold.
             FormulaData AA23 = IF((FormulaData)(DALDARA == 4)&CLOSE < SLMx&CLOSE >= SLMn&Closeup, STOCK, double.NaN);  
             AA23.Name = "AA23";  
             AA23.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");  
             FormulaData AA24 = IF((FormulaData)(DALDARA == 4)&CLOSE < SLMx&CLOSE >= SLMn&CloseDn, STOCK, double.NaN);  
             AA24.Name = "AA24";  
             AA24.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");  
               
             // Hides text for all 24 bar series, which are drawn as coloured bars.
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
             SETTEXTVISIBLE(AA17, false);  
             SETTEXTVISIBLE(AA18, false);  
             SETTEXTVISIBLE(AA19, false);  
             SETTEXTVISIBLE(AA20, false);  
             SETTEXTVISIBLE(AA21, false);  
             SETTEXTVISIBLE(AA22, false);  
             SETTEXTVISIBLE(AA23, false);  
             SETTEXTVISIBLE(AA24, false);  
          // The package holds the four channel lines, DCA2, the five fills, MAH, MAL, PICD and the
          // 24 bar series. The longer averages, trend states, filters, DCA1 and DCA3 only feed
          // these.
          return new FormulaPackage(new FormulaData[]{hh,hl,lh,ll,DCA2,band01,band2,band3,band4,band5,MAH,MAL,PICD,  
             AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,  
             AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20,AA21,AA22,AA23,AA24}, "");  
             
  }

		/// <summary>
		/// Display name for the study.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// No description text is supplied.
		/// </summary>
		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
