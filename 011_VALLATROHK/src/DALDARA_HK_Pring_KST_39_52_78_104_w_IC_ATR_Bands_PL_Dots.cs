/*
 * Builds a chart overlay from price bars. It draws ATR bands around a twice-smoothed typical-price
 * average, Tenkan, Kijun, Chikou and Senkou lines with shaded regions, and two short averages with
 * a fill between them. It also colours the price bars. Run computes every series in one pass from
 * the data provider, reading periods and modes from the public parameter fields. DALDARA picks
 * which bar-colouring mode applies: a KST value built from four smoothed ROR terms, the
 * Tenkan/Kijun pair, or the short averages. Only the series placed in the returned package are
 * drawn; the others are intermediates.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using VALLATRO.HK;

namespace VALLATRO.HK
{
	/// <summary>
	/// Formula registered under the "HK" user category; its output is the package built in Run.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_Pring_KST_39_52_78_104_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Each field has the upper-case name of a parameter registered in the constructor; Run
		/// reads BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA.
		/// </summary>
		public double N1;
		public double N2;
		public double N3;
		public double TYPE1;
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;

		public DALDARA_HK_Pring_KST_39_52_78_104_w_IC_ATR_Bands_PL_Dots() : base()
		{
			// Every parameter is registered as an integer, with its value strings given in the
			// same order on each call.
			AddParam("N1", "5", "2", "200", "", FormulaParamType.INT);
			AddParam("N2", "17", "3", "400", "", FormulaParamType.INT);
			AddParam("N3", "5", "2", "200", "", FormulaParamType.INT);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.INT);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.INT);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.INT);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.INT);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.INT);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.INT);
			// Chikou_Plt defaults to 0, and at 0 Run fills Chikou with NaN, so the line is off
			// unless this is set to a non-zero value.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.INT);
			// Run compares DALDARA with 1, 2 and 3 to choose a bar-colouring mode; at 0 no AA
			// series holds a bar.
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.INT);
			return;
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
		    // DataProvider must be set before any series call below, since H, L, C, CLOSE and
		    // STOCK are all read through it.
		    DataProvider = DP;
			// REF by 1 takes the previous bar's average, so the current bar's own price never
			// enters MID; with BBN at 60 and the 60-bar MA below, Base needs about 120 bars of
			// history.
			FormulaData MID = REF(MA((H+L+C)/3.0, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base = MA(MID, 60.0);
			Base.Name = "Base";
			FormulaData A = 1.0*ATR(10.0);
			A.Name = "A";
			// TR smooths the 10-bar ATR over 60 bars and sets the width unit for all eight bands.
			FormulaData fD0001 = MA(A, 60.0);
			fD0001.Name = "TR";
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR; for example
			// Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5, UB4 113.7 and LB1
			// 96.764.
			FormulaData UB4 = (Base+6.85*fD0001);
			UB4.Name = "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3 = (Base+4.25*fD0001);
			UB3.Name = "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2 = (Base+2.618*fD0001);
			UB2.Name = "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1 = (Base+1.618*fD0001);
			UB1.Name = "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			// Cen plots the same values as Base under its own name and style.
			FormulaData CenLine = Base.Clone();
			CenLine.Name = "Cen";
			CenLine.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(CenLine, false);
			FormulaData LB1 = (Base-1.618*fD0001);
			LB1.Name = "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2 = (Base-2.618*fD0001);
			LB2.Name = "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3 = (Base-4.25*fD0001);
			LB3.Name = "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4 = (Base-6.85*fD0001);
			LB4.Name = "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
			// 9-bar high of 110 and low of 100 give 105.
			FormulaData Tenkan = ((HHV(H, TENKANPERIOD)+LLV(L, TENKANPERIOD))/2.0);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = ((HHV(H, KIJUNPERIOD)+LLV(L, KIJUNPERIOD))/2.0);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// REF is given the negated Kijun period, the opposite direction from the positive
			// shifts used for SenkouA and SenkouB.
			FormulaData Chikou = IF((CHIKOU_PLT==0), double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			FormulaData MnTK = MIN(Tenkan, Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan, Kijun);
			MxTK.Name = "MxTK";
			FormulaData BLTK = (Tenkan>=Kijun);
			BLTK.Name = "BLTK";
			FormulaData BRTK = (Tenkan<Kijun);
			BRTK.Name = "BRTK";
			// Shifting by KIJUNPERIOD moves the Tenkan/Kijun midpoint by 26 bars with the default
			// period.
			FormulaData SenkouA = REF(((Tenkan+Kijun)/2.0), KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// SenkouB uses a window twice the Kijun period, 52 bars by default, then the same
			// shift as SenkouA.
			FormulaData SenkouB = REF(((HHV(H, (2.0*KIJUNPERIOD))+LLV(L, (2.0*KIJUNPERIOD)))/2.0), KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA, SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name = "MxSAB";
			FormulaData BLSAB = (SenkouA>=SenkouB);
			BLSAB.Name = "BLSAB";
			FormulaData BRSAB = (SenkouA<SenkouB);
			BRSAB.Name = "BRSAB";
			// These two fills shade the gap between the Tenkan/Kijun pair and the Senkou cloud
			// only when the pair lies entirely above or entirely below the cloud.
			FormulaData fD0002 = FILLRGN((MnTK>MxSAB), MnTK, MxSAB);
			fD0002.SetAttrs("Brush#307FFF00");
			FormulaData fD0003 = FILLRGN((MxTK<MnSAB), MxTK, MnSAB);
			fD0003.SetAttrs("Brush#30F4A460");
			// Each pair of fills covers opposite orderings of the same two lines, so the colour
			// shows which line is on top; bars where the lines are equal get neither fill.
			FormulaData fD0004 = FILLRGN((SenkouA>SenkouB), SenkouA, SenkouB);
			fD0004.SetAttrs("Brush#300000FF");
			FormulaData fD0005 = FILLRGN((SenkouB>SenkouA), SenkouA, SenkouB);
			fD0005.SetAttrs("Brush#30FF0000");
			FormulaData fD0006 = FILLRGN((Tenkan>Kijun), Tenkan, Kijun);
			fD0006.SetAttrs("Brush#3500FFFF");
			FormulaData fD0007 = FILLRGN((Kijun>Tenkan), Tenkan, Kijun);
			fD0007.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);
			// DD is the 3-bar typical-price average as of the previous bar, and DD1 is that value
			// one bar earlier, so the two lines form a band whose order shows the short-term
			// direction.
			FormulaData PLine = REF(MA(((H+L+C)/3.0), 3.0), 1);
			PLine.Name = "DD";
			PLine.SetAttrs("Width2,ColorDarkGreen");
			FormulaData PLine3 = REF(PLine, 1);
			PLine3.Name = "DD1";
			PLine3.SetAttrs("Width2,ColorDarkGreen");
			FormulaData PLine2 = REF(MA(((H+L+C)/3.0), 15.0), 1);
			PLine2.Name = "WD";
			PLine2.SetAttrs("Width3,ColorRed");
			// PLmx and PLmn bound the DD/DD1 band and serve as the zone edges for DALDARA mode 2.
			FormulaData PLmx = MAX(PLine, PLine3);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(PLine, PLine3);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(PLine, false);
			SETTEXTVISIBLE(PLine3, false);
			SETTEXTVISIBLE(PLine2, false);
			FormulaData fD0008 = FILLRGN((PLine>PLine3), PLine, PLine3);
			fD0008.SetAttrs("Brush#5000FF00");
			FormulaData fD0009 = FILLRGN((PLine<PLine3), PLine, PLine3);
			fD0009.SetAttrs("Brush#80008000");
			// The weights 1 to 4 add up to 10, so dividing by 10 gives a weighted average; for
			// example smoothed terms 2, 1, 0 and -1 give (2+2+0-4)/10 = 0.
			FormulaData KST = ((((EMA(ROR(C, 39.0), 26.0)*1.0)+(EMA(ROR(C, 52.0), 26.0)*2.0))+(EMA(ROR(C, 78.0), 26.0)*3.0)+(EMA(ROR(C, 104.0), 39.0)*4.0))/10.0);
			KST.Name = "KST";
			// A KST of exactly 0 counts as bullish, since Con1 uses >= and Con2 uses <.
			FormulaData Con1 = (KST>=0.0);
			Con1.Name = "Con1";
			FormulaData Con2 = (KST<0.0);
			Con2.Name = "Con2";
			// Con3 and Con4 are both false when KST equals its previous value. On such a bar all
			// four Bull/Bear flags are 0, so no DALDARA 1 bar is drawn.
			FormulaData Con3 = (KST>REF(KST, 1));
			Con3.Name = "Con3";
			FormulaData Con4 = (KST<REF(KST, 1));
			Con4.Name = "Con4";
			// The sign flags and direction flags combine into four mutually exclusive states, and
			// each flag is 1 or 0 for use in the AA conditions.
			FormulaData BullRise = IF((Con1&Con3), 1.0, 0.0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs(" Width2,ColorLime");
			FormulaData BullFall = IF((Con1&Con4), 1.0, 0.0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs(" Width2,ColorGreen");
			FormulaData BearFall = IF((Con2&Con4), 1.0, 0.0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs(" Width2,ColorRed");
			FormulaData BearRise = IF((Con2&Con3), 1.0, 0.0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs(" Width2,ColorDarkRed");
			// An unchanged close counts as up, so it goes to the white-brush variant in every AA
			// pair.
			FormulaData Closeup = (CLOSE>=REF(CLOSE, 1));
			Closeup.Name = "Closeup";
			FormulaData CloseDn = (CLOSE<REF(CLOSE, 1));
			CloseDn.Name = "CloseDn";
			// Each AA series holds the bar only where its mode and condition hold and NaN
			// elsewhere. Within one DALDARA mode the conditions pick one colour per bar, and any DALDARA
			// value other than 1, 2 or 3 leaves every bar uncoloured.
			FormulaData AA1 = IF((DALDARA==1)&(BullFall==1)&Closeup, STOCK, double.NaN);
			AA1.Name = "AA1";
			// In every AA pair the up-close series uses a white brush and the down-close series a
			// brush matching its outline colour.
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA2 = IF((DALDARA==1)&(BullFall==1)&CloseDn, STOCK, double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA3 = IF((DALDARA==1)&(BullRise==1)&Closeup, STOCK, double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
			FormulaData AA4 = IF((DALDARA==1)&(BullRise==1)&CloseDn, STOCK, double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
			FormulaData AA5 = IF((DALDARA==1)&(BearFall==1)&Closeup, STOCK, double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6 = IF((DALDARA==1)&(BearFall==1)&CloseDn, STOCK, double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA7 = IF((DALDARA==1)&(BearRise==1)&Closeup, STOCK, double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8 = IF((DALDARA==1)&(BearRise==1)&CloseDn, STOCK, double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A close exactly on PLmn, below PLmx, is gold. When PLmx equals PLmn, closes at or
			// above it fall under AA11/AA12.
			FormulaData AA9 = IF((DALDARA==2)&(CLOSE<PLmn)&Closeup, STOCK, double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA10 = IF((DALDARA==2)&(CLOSE<PLmn)&CloseDn, STOCK, double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// With PLmn 100 and PLmx 102, a close of 99 is red, 101 is gold and 102 is blue.
			FormulaData AA11 = IF((DALDARA==2)&(CLOSE>=PLmx)&Closeup, STOCK, double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12 = IF((DALDARA==2)&(CLOSE>=PLmx)&CloseDn, STOCK, double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA13 = IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&Closeup, STOCK, double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA14 = IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&CloseDn, STOCK, double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// The DALDARA 3 ranges use the same boundaries as DALDARA 2. A close exactly on MnTK, below
			// MxTK, is gold.
			FormulaData AA15 = IF((DALDARA==3)&(CLOSE<MnTK)&Closeup, STOCK, double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA16 = IF((DALDARA==3)&(CLOSE<MnTK)&CloseDn, STOCK, double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA17 = IF((DALDARA==3)&(CLOSE>=MxTK)&Closeup, STOCK, double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18 = IF((DALDARA==3)&(CLOSE>=MxTK)&CloseDn, STOCK, double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA19 = IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&Closeup, STOCK, double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA20 = IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&CloseDn, STOCK, double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			// Hiding the text of the twenty AA series keeps their values out of the chart's value
			// labels while the coloured bars still draw.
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
			// Only these 45 series are drawn, in this order; MID, Base, KST, the Con flags and the
			// other named intermediates feed them but are not returned.
			return new FormulaPackage(new FormulaData[]{UB4, UB3, UB2, UB1, CenLine, LB1, LB2, LB3, LB4, Tenkan, Kijun, Chikou, SenkouA, SenkouB, fD0002, fD0003, fD0004, fD0005, fD0006, fD0007, PLine, PLine3, PLine2, fD0008, fD0009, AA1, AA2, AA3, AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18, AA19, AA20}, "");
		}

		/// <summary>
		/// Short display name returned for the formula.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		/// <summary>
		/// Returns fixed text: a Price formula keyed on Type1, followed by a list of parameter
		/// combinations.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
			}
		}
	}
}
