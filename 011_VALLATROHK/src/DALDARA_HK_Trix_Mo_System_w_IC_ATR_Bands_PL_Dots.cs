/*
 * Builds a price-chart study from one data provider. It draws eight volatility bands around a
 * smoothed, lagged typical-price average, with Tenkan/Kijun/Senkou lines and shaded regions
 * between them. It adds 3-bar and 15-bar lagged pivot averages and colored bar overlays. Run
 * assigns the provider before building any series, then derives each series from earlier ones. A
 * TRIX-based direction drives DALDARA mode 1, the pivot pair drives mode 2 and the Tenkan/Kijun
 * pair drives mode 3.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart study: volatility bands around a lagged typical-price average, cloud lines with shaded
    /// regions, short- and medium-term pivot lines, and bar painting chosen by DALDARA.
    /// </summary>
    [UserCategory("HK")]
    public class DALDARA_HK_Trix_Mo_System_w_IC_ATR_Bands_PL_Dots : FormulaBase
    {
        /// <summary>
        /// Values Run uses as periods, multipliers and the paint mode; the constructor declares a
        /// like-named parameter for each with AddParam.
        /// </summary>
        public double BBN;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double P1;
		public double P2;
		public double PDS;
		public double APDS;
        public double DALDARA;
        public DALDARA_HK_Trix_Mo_System_w_IC_ATR_Bands_PL_Dots()
        {
            // Each parameter gives a default, minimum and maximum. DALDARA 1, 2 or 3 picks a
            // bar-painting mode; 0 paints no bars.
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
			AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
			AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
			AddParam("Pds", "30", "5", "100", "", FormulaParamType.Double);
			AddParam("APds", "3", "0", "100", "", FormulaParamType.Double);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
			// Assigned before any series is built so that H, L, C and the series functions below
			// read from the given provider.
			DataProvider = DP;
			
			// REF(...,1) shifts the BBN-bar typical-price average back one bar, so each bar's
			// value ends at the previous bar; Base then smooths it over a fixed 60 bars.
			var MID=REF(MA((H+L+C)/3,(BBN)),1); MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			var Base= MA(MID,60); Base.Name= "Base";

			// A holds ATR here only long enough for TR to be built from it; it is reassigned to
			// TRIX further down, so TR must be computed before that.
			var A=1 * ATR(10); A.Name= "A";
			var TR = MA(A,60); TR.Name= "TR";

			// Bands are Base plus or minus a multiple of TR, e.g. Base 100 and TR 2 give UB4
			// 113.7, UB1 103.236, LB1 96.764 and LB4 86.3.
			var UB4=Base+6.85*TR; UB4.Name= "UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);

			var UB3=Base+4.25*TR; UB3.Name= "UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);

			var UB2=Base+2.618*TR; UB2.Name= "UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);

			var UB1=Base+1.618*TR; UB1.Name= "UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);

			// Cen is a copy of Base so it can carry its own name and style as a plotted line.
			var Cen=Base.Clone(); Cen.Name= "Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);

			var LB1=Base-1.618*TR; LB1.Name= "LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);

			var LB2=Base-2.618*TR; LB2.Name= "LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);

			var LB3=Base-4.25*TR; LB3.Name= "LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);

			var LB4=Base-6.85*TR; LB4.Name= "LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);

			// Midpoint of the highest high and lowest low over the period; with a 9-bar high of
			// 110 and low of 90 Tenkan is 100.
			var Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tenkan.Name= "Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			var Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name= "Kijun";
			Kijun.SetAttrs("ColorMagenta");

			// CHIKOU_PLT of 0 yields NaN on every bar, so nothing is drawn; otherwise the negative
			// shift shows the close from KIJUNPERIOD bars later.
			var Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name= "Chikou";
			Chikou.SetAttrs("ColorBlack");

			var MnTK=MIN(Tenkan,Kijun); MnTK.Name= "MnTK";

			var MxTK=MAX(Tenkan,Kijun); MxTK.Name= "MxTK";

			var BLTK= Tenkan >= Kijun; BLTK.Name= "BLTK";

			var BRTK= Tenkan < Kijun; BRTK.Name= "BRTK";

			// A positive REF shift plots each value KIJUNPERIOD bars after the bar it was computed
			// on; SenkouB uses a window twice as long, 52 bars at the default.
			var SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD); SenkouA.Name= "SenkouA";
			SenkouA.SetAttrs("colorBlue");

			var SenkouB=REF((HHV(H,KIJUNPERIOD*2)+LLV(L,KIJUNPERIOD*2))/2,KIJUNPERIOD); SenkouB.Name= "SenkouB";
			SenkouB.SetAttrs("Colorred");

			var MnSAB=MIN(SenkouA,SenkouB); MnSAB.Name= "MnSAB";

			var MxSAB=MAX(SenkouA,SenkouB); MxSAB.Name= "MxSAB";

			var BLSAB= SenkouA >= SenkouB; BLSAB.Name= "BLSAB";

			var BRSAB= SenkouA < SenkouB; BRSAB.Name= "BRSAB";

			// Shaded only where both Tenkan and Kijun sit above the higher Senkou line; the next
			// fill covers bars where both sit below the lower one.
			var GnLnSen= FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			GnLnSen.SetAttrs("Brush#307FFF00");
			
			var MxLnSen= FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			MxLnSen.SetAttrs("Brush#30F4A460");
			
			// Both cloud fills span SenkouA to SenkouB; only the condition chooses which color
			// shows, so each bar gets at most one.
			var B_KOSA= FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			B_KOSA.SetAttrs("Brush#300000FF");
			
			var R_KOSA= FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			R_KOSA.SetAttrs("Brush#30FF0000");
			
			var CyanKLn= FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			CyanKLn.SetAttrs("Brush#3500FFFF");
			
			var MagTLn= FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			MagTLn.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			// DD is a 3-bar typical-price average lagged one bar, and DD1 lags it one bar more;
			// PLmx and PLmn bound the pair for mode 2.
			var DD=REF(MA((H+L+C)/3,3),1); DD.Name= "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			
			var DD1=REF(DD,1); DD1.Name= "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			
			var WD=REF(MA((H+L+C)/3,15),1); WD.Name= "WD";
			WD.SetAttrs("Width3,ColorRed");

			var PLmx=MAX(DD,DD1); PLmx.Name="PLmx";

			var PLmn=MIN(DD,DD1); PLmn.Name="PLmn";
			
			SETTEXTVISIBLE(DD,false);
			
			SETTEXTVISIBLE(DD1,false);
			
			SETTEXTVISIBLE(WD,false);

			var G_PL=FILLRGN(DD>DD1,DD,DD1);
			G_PL.SetAttrs("Brush#5000FF00");
			
			var Y_PL=FILLRGN(DD<DD1,DD,DD1);
			Y_PL.SetAttrs("Brush#80008000");
			
			// A is rebound to the TRIX output of the named TRIX(12,20) formula; the Buy and Sell
			// tests below use this value, not ATR.
			A=FML(DP,"TRIX(12,20)[TRIX]"); A.Name= "A";
			
			// Sell needs a falling TRIX whose one-bar change is below its own 3-bar average.
			// Buy needs a rising TRIX whose change is above it.
			var Sell= A-REF(A,1)<0&MA(A-REF(A,1),3)>A-REF(A,1); Sell.Name= "Sell";

			var Buy= A-REF(A,1)>0&MA(A-REF(A,1),3)<A-REF(A,1); Buy.Name= "Buy";

			// D is 1 when a Buy is more recent than a Sell, -1 for the reverse and 0 when the
			// counts match. Buy 2 bars ago and Sell 5 bars ago give D=1. Buy and Sell never hold
			// on the same bar, because the change can't be both below and above zero.
			var D=IF(BARSSINCE(Buy)<BARSSINCE(Sell),1,IF(BARSSINCE(Buy)>BARSSINCE(Sell),-1,0));
			D.Name= "D";
			D.SetAttrs("Colorstick");

			// Closeup includes unchanged closes and CloseDn is strict, so every bar with a prior
			// close falls in exactly one of the two; up bars get a white brush, down bars a solid
			// one.
			var Closeup= CLOSE>=REF(CLOSE,1); Closeup.Name= "Closeup";

			var CloseDn= CLOSE<REF(CLOSE,1); CloseDn.Name= "CloseDn";
			
			
			// Each overlay shows the bar via STOCK or NaN to hide it; within a mode the conditions
			// exclude each other. In mode 1, D<0 paints red, D>0 blue and D=0 nothing.
			var AA1=IF(DALDARA==1&D<0&Closeup,STOCK,double.NaN);
			AA1.Name= "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA2=IF(DALDARA==1&D<0&CloseDn,STOCK,double.NaN);
			AA2.Name= "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA3=IF(DALDARA==1&D>0&Closeup,STOCK,double.NaN);
			AA3.Name= "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA4=IF(DALDARA==1&D>0&CloseDn,STOCK,double.NaN);
			AA4.Name= "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			// Mode 2 with DD 101 and DD1 99 gives PLmn 99 and PLmx 101: close 98 paints red, 100
			// gold and 101 blue.
			var AA5=IF(DALDARA==2&CLOSE<PLmn&Closeup,STOCK,double.NaN);
			AA5.Name= "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA6=IF(DALDARA==2&CLOSE<PLmn&CloseDn,STOCK,double.NaN);
			AA6.Name= "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA7=IF(DALDARA==2&CLOSE>=PLmx&Closeup,STOCK,double.NaN);
			AA7.Name= "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA8=IF(DALDARA==2&CLOSE>=PLmx&CloseDn,STOCK,double.NaN);
			AA8.Name= "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			var AA9=IF(DALDARA==2&CLOSE>=PLmn&CLOSE<PLmx&Closeup,STOCK,double.NaN);
			AA9.Name= "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA10=IF(DALDARA==2&CLOSE>=PLmn&CLOSE<PLmx&CloseDn,STOCK,double.NaN);
			AA10.Name= "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 3 applies the same red, gold and blue split using MnTK and MxTK in place of the
			// pivot pair.
			var AA11=IF(DALDARA==3&CLOSE<MnTK&Closeup,STOCK,double.NaN);
			AA11.Name= "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			var AA12=IF(DALDARA==3&CLOSE<MnTK&CloseDn,STOCK,double.NaN);
			AA12.Name= "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			var AA13=IF(DALDARA==3&CLOSE>=MxTK&Closeup,STOCK,double.NaN);
			AA13.Name= "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			var AA14=IF(DALDARA==3&CLOSE>=MxTK&CloseDn,STOCK,double.NaN);
			AA14.Name= "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			var AA15=IF(DALDARA==3&CLOSE>=MnTK&CLOSE<MxTK&Closeup,STOCK,double.NaN);
			AA15.Name= "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			var AA16=IF(DALDARA==3&CLOSE>=MnTK&CLOSE<MxTK&CloseDn,STOCK,double.NaN);
			AA16.Name= "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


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
			
            // MID, Base, TR and the boolean helpers are only inputs; just the series listed here
            // are returned.
            return new FormulaPackage(new FormulaData[]{
			UB4,UB3,UB2,UB1,Cen,
			LB1,LB2,LB3,LB4,
			Tenkan,Kijun,Chikou,SenkouA,
			SenkouB,GnLnSen,MxLnSen,B_KOSA,R_KOSA,
			CyanKLn,MagTLn,DD,DD1,WD,G_PL,
			Y_PL,AA1,AA2,AA3,AA4,AA5,AA6,AA7,
			AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,
			AA16
			}, "");
        }
        public override string LongName	{get{return "Bands";}}
		public override string Description {get{return "";}}
    }
}
