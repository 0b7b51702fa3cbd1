/*
 * Builds one chart overlay from bar prices when the host calls Run, with the DataProvider assigned
 * first. It draws a channel from the highs and lows of the PER bars before the current one, three
 * levels inside it, and shaded bands. It adds 50- and 200-bar close averages with fills, and
 * lagged typical-price averages with fills. It scores each bar's regime from close against the two
 * averages and colours candles by one of three DALDARA modes. Height, PLmx, PLmn, ML1, ML2, the
 * six regime flags, Total, Closeup and CloseDn are not returned and only feed other series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge.Scripting;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
	public class DALDARA_HK_TADP_PL_Dot:FormulaBase
	{
		
		/// <summary>
		/// Lookback in bars for the hh, hl, lh and ll windows in Run.
		/// </summary>
		public double PER;
		/// <summary>
		/// Candle colouring mode, compared with 1, 2 and 3 in the AA series.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_TADP_PL_Dot()
		{
			this.AddParam("Per","60","0","100","",FormulaParamType.ptInt);
			this.AddParam("DALDARA","1","0","3","",FormulaParamType.ptInt);
		}
		
		
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			// REF(..., 1) moves the window back one bar, so the current bar is excluded: with PER
			// 60 the window is the 60 bars before it. hh and hl are the highest high and highest
			// low, and lh and ll the lowest high and lowest low.
			FormulaData hh = HHV(REF(HIGH, 1), PER);hh.Name="hh";hh.SetAttrs("Width2,ColorBlack");
			FormulaData hl = HHV(REF(LOW, 1), PER);hl.Name="hl";hl.SetAttrs("Width2,ColorBlack");
			FormulaData lh =LLV(REF(HIGH, 1), PER);lh.Name="lh";lh.SetAttrs("Width2,ColorBlack");
			FormulaData ll = LLV(REF(LOW, 1), PER);ll.Name="ll";ll.SetAttrs("Width2,ColorBlack");

			// Levels sit at 20, 50 and 80 percent of the channel. For hh 120 and ll 100, Height is
			// 20 and DCA1, DCA2 and DCA3 are 104, 110 and 116.
			FormulaData Height = hh - ll;Height.Name="Height";
			FormulaData DCA1 = ll + Height * 0.2;DCA1.Name="DCA1";DCA1.SetAttrs("Width2,ColorRed");
			FormulaData DCA2 = ll + Height * 0.5;DCA2.Name="DCA2";DCA2.SetAttrs("Width2,ColorBlue");
			FormulaData DCA3 = ll + Height * 0.8;DCA3.Name="DCA3";DCA3.SetAttrs("Width2,ColorGreen");

			// A condition of 1.0 shades every bar: FILL1 is the top band from hl up to hh, and
			// FILL2 is the bottom band from ll up to lh.
			FormulaData FILL1 = FILLRGN(1.0d, hh, hl);FILL1.SetAttrs("ExtendLR,Brush#40FF0000");
			FormulaData FILL2 = FILLRGN(1.0d, lh, ll);FILL2.SetAttrs("ExtendLR,Brush#4098FB98");

			SETTEXTVISIBLE(hh,false);
			SETTEXTVISIBLE(ll,false);
			SETTEXTVISIBLE(hl,false);
			SETTEXTVISIBLE(lh,false);
			SETTEXTVISIBLE(DCA1,false);
			SETTEXTVISIBLE(DCA2,false);
			SETTEXTVISIBLE(DCA3,false);

			FormulaData MA1 = MA(CLOSE, 50);MA1.Name="MA1";MA1.SetAttrs("Width2,ColorCyan");
			FormulaData MA2 = MA(CLOSE, 200);MA2.Name="MA2";MA2.SetAttrs("Width2,ColorMagenta");
			// Only one fill applies per bar, chosen by which average is higher. On bars where MA1
			// equals MA2, neither shades.
			FormulaData FILLbull = FILLRGN(MA1 > MA2, MA1, MA2);FILLbull.SetAttrs("Brush#1500FFFF");
			FormulaData FILLbear = FILLRGN(MA1 < MA2, MA1, MA2);FILLbear.SetAttrs("Brush#15FF00FF");

			SETTEXTVISIBLE(MA1,false);
			SETTEXTVISIBLE(MA2,false);

			// Typical price (H+L+C)/3, averaged over 3 bars and lagged one bar. DD1 lags DD by one
			// more bar, so DD against DD1 tells whether the average rose from the bar before. WD
			// does the same over 15 bars.
			FormulaData DD = REF(MA((H + L + C) / 3.0d, 3), 1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1= REF(DD, 1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD = REF(MA((H + L + C) / 3.0d, 15), 1);WD.Name="WD";WD.SetAttrs("Width3,ColorDarkRed");
			// Upper and lower bounds of the DD/DD1 pair, used only by mode 3.
			FormulaData PLmx = MAX(DD, DD1);PLmx.Name="PLmx";
			FormulaData PLmn =MIN(DD, DD1);PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);


			// Shades from DD1 to DD, with one brush while DD is rising and another while it is
			// falling.
			FormulaData FILLgold =FILLRGN(DD > DD1, DD, DD1);FILLgold.SetAttrs("Brush#5000FF00");
			FormulaData FILLurt  =FILLRGN(DD < DD1, DD, DD1);FILLurt.SetAttrs("Brush#80008000");

			// Same averages as MA1 and MA2, kept under separate names for the regime tests.
			FormulaData ML1 = MA(CLOSE, 50);ML1.Name="ML1";
			FormulaData ML2 = MA(CLOSE, 200);ML2.Name="ML2";
			// The six flags split the order of close, ML1 and ML2 into exclusive cases, so Total
			// equals the one nonzero flag and ranges from -3 to 3. For ML1 100, ML2 110 and close
			// 105, only RecP fires and Total is 1. If close equals an average, or ML1 equals ML2,
			// every flag is 0.
			FormulaData RecP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE > ML1,1.0,0.0);RecP.Name="RecP";RecP.SetAttrs("ColorLightGreen");
			FormulaData WarnP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE < ML1,-1.0,0.0);WarnP.Name="WarnP";WarnP.SetAttrs("ColorOrange");
			FormulaData AcumP = IF(ML1 < ML2 & CLOSE > ML2 & CLOSE > ML1,2.0,0.0);AcumP.Name="AcumP";AcumP.SetAttrs("ColorGreen");
			FormulaData DispP = IF(ML1 > ML2 & CLOSE < ML2 & CLOSE < ML1,-2.0,0.0);DispP.Name="DispP";DispP.SetAttrs("ColorRed");
			FormulaData BullP = IF(ML1 > ML2 & CLOSE > ML2 & CLOSE > ML1,3.0,0.0);BullP.Name="BullP";BullP.SetAttrs("ColorDarkGreen");
			FormulaData BearP = IF(ML1 < ML2 & CLOSE < ML2 & CLOSE < ML1,-3.0,0.0);BearP.Name="BearP";BearP.SetAttrs("ColorDarkRed");

			FormulaData Total = RecP + WarnP + AcumP + DispP + BullP + BearP;Total.Name="Total";Total.SetAttrs("Width2,ColorBlack");

			// A close equal to the previous close counts as up, so every bar falls on exactly one
			// side.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);Closeup.Name="Closeup";
			FormulaData CloseDn = CLOSE < REF(CLOSE, 1);CloseDn.Name="CloseDn";

			// DALDARA picks the candle colouring: 1 for the sign of Total, 2 for one colour per
			// regime, 3 for the position against the DD/DD1 range. Any other value leaves every AA
			// series NaN, so no candles are coloured. A bar with Total 0 falls on the >= 0 side.
			// Up bars get a white body and down bars a filled one.
			FormulaData AA1  = IF(DALDARA == 1 & Total >= 0 & Closeup,STOCK,double.NaN);AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA2  = IF(DALDARA == 1 & Total >= 0 & CloseDn,STOCK,double.NaN);AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA3  = IF(DALDARA == 1 & Total < 0 & Closeup,STOCK,double.NaN);AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA4  = IF(DALDARA == 1 & Total < 0 & CloseDn,STOCK,double.NaN);AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// Bars where every flag is 0, as for a close sitting exactly on an average, get no
			// colour in mode 2.
			FormulaData AA5  = IF(DALDARA == 2 & RecP  == 1 & Closeup,STOCK,double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
			FormulaData AA6  = IF(DALDARA == 2 & RecP  == 1 & CloseDn,STOCK,double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
			FormulaData AA7  = IF(DALDARA == 2 & WarnP == -1 & Closeup,STOCK,double.NaN);AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLOROrange");
			FormulaData AA8  = IF(DALDARA == 2 & WarnP == -1 & CloseDn,STOCK,double.NaN);AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHOrange,COLOROrange");
			FormulaData AA9  = IF(DALDARA == 2 & AcumP == 2 & Closeup,STOCK,double.NaN);AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGreen");
			FormulaData AA10 = IF(DALDARA == 2 & AcumP == 2 & CloseDn,STOCK,double.NaN);AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGreen,COLORGreen");
			FormulaData AA11 = IF(DALDARA == 2 & DispP == -2 & Closeup,STOCK,double.NaN);AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12 = IF(DALDARA == 2 & DispP == -2 & CloseDn,STOCK,double.NaN);AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13 = IF(DALDARA == 2 & BullP == 3 & Closeup,STOCK,double.NaN);AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA14 = IF(DALDARA == 2 & BullP == 3 & CloseDn,STOCK,double.NaN);AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA15 = IF(DALDARA == 2 & BearP == -3 & Closeup,STOCK,double.NaN);AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA16 = IF(DALDARA == 2 & BearP == -3 & CloseDn,STOCK,double.NaN);AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// A close below PLmn is red, at or above PLmx blue, and strictly between them gold. A
			// close equal to PLmn while PLmn is below PLmx matches none of the three and stays
			// uncoloured.
			FormulaData AA17 = IF(DALDARA == 3 & CLOSE < PLmn & Closeup,STOCK,double.NaN);AA17.Name="AA17";AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA18 = IF(DALDARA == 3 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);AA18.Name="AA18";AA18.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA19 = IF(DALDARA == 3 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);AA19.Name="AA19";AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA20 = IF(DALDARA == 3 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);AA20.Name="AA20";AA20.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA21 = IF(DALDARA == 3 & CLOSE > PLmn & CLOSE < PLmx & Closeup,STOCK, double.NaN);AA21.Name="AA21";AA21.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA22 = IF(DALDARA == 3 & CLOSE > PLmn & CLOSE < PLmx & CloseDn,STOCK, double.NaN);AA22.Name="AA22";AA22.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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
			SETTEXTVISIBLE(AA17,false);
			SETTEXTVISIBLE(AA18,false);
			SETTEXTVISIBLE(AA19,false);
			SETTEXTVISIBLE(AA20,false);
			SETTEXTVISIBLE(AA21,false);
			SETTEXTVISIBLE(AA22,false);

			// The order of this array is the order of the returned series. The intermediate series
			// listed above are left out, so they are computed but not drawn.
			return new FormulaPackage(new FormulaData[]{
			hh,hl,lh,ll,DCA1,DCA2,DCA3,FILL1,FILL2,
			MA1,MA2,FILLbull,FILLbear,
			DD,DD1,WD,
			FILLgold,FILLurt,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16, AA17, AA18, AA19, AA20, AA21, AA22
		},"");}
			
		public override string LongName { get { return "Bands"; } }
		public override string Description { get { return ""; } }				
	}
}
