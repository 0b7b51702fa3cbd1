/*
 * Builds a chart overlay from price bars. It draws ATR-scaled bands around a lagged average,
 * Ichimoku lines with shaded regions, two short pivot averages with fills, and sixteen conditional
 * bar series that recolour candles. Run derives every series from H, L, C or from series built
 * earlier in the method, so the statements depend on their order. When DALDARA is 1, bar colour
 * comes from comparing a momentum score (Bull) with a smoothed line (Bear). Modes 2 and 3 colour
 * bars by where the close sits against the pivot averages or against Tenkan and Kijun.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{    
    [UserCategory("HK")]
	public class DALDARA_HK_Savage_2_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		// Declaring parameters
		public double BBN;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double P1;
		public double P2;
		public double DALDARA;
		// Constructor
        public DALDARA_HK_Savage_2_w_IC_ATR_Bands_PL_Dots()
        {
            // Defining Parameters
            AddParam("BBN", "60", "10", "100", "", FormulaParamType.Double);
            AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.Double);
            AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.Double);
            AddParam("Chikou_Plt", "0", "0", "100", "", FormulaParamType.Double);
            AddParam("P1", "1", ".8", "3", "", FormulaParamType.Double);
            AddParam("P2", "2", "1.8", "4", "", FormulaParamType.Double);
            // Every parameter is a Double, so the DALDARA == 1, 2 or 3 tests below need an exact
            // whole value.
            AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Double);
        }                                                  
         
        // Calculation of the formula
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built so that H, L, C and the functions below read the
            // supplied data.
            DataProvider = DP; 
			
			//Bands
			FormulaData MID=REF(MA((H+L+C)/3,BBN),1);
			// MID is the typical price averaged over BBN bars and taken from the previous bar. It
			// feeds Base and is not itself in the returned package.
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			FormulaData Base=MA(MID,60);
			Base.Name="Base"; 
			FormulaData A=1*ATR(10);
			A.Name="A";
			// TR is a 60-bar average of the 10-bar ATR, and every band is Base plus or minus a
			// multiple of it. For example, with Base 100 and TR 2, UB1 = 103.236, UB4 = 113.7 and
			// LB1 = 96.764.
			FormulaData TR=MA(A,60);
			TR.Name="TR";
			FormulaData UB4=Base+ 6.85*TR;
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			FormulaData UB3=Base+4.25*TR;
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			FormulaData UB2=Base+2.618*TR;
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			FormulaData UB1=Base+1.618*TR;
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			FormulaData Cen=Base.Clone();
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			FormulaData LB1=Base-1.618*TR;
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			FormulaData LB2=Base-2.618*TR;
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			FormulaData LB3=Base-4.25*TR;
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			FormulaData LB4=Base-6.85*TR;
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);
			
			//IC
			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;
			// Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars.
			// For example, a 9-bar high of 110 and low of 100 give 105.
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// With the default CHIKOU_PLT of 0, the line is NaN on every bar and stays hidden.
			// Otherwise each bar shows the close from KIJUNPERIOD bars ahead.
			FormulaData Chikou=IF(CHIKOU_PLT==0,Double.NaN,REF(C,-KIJUNPERIOD));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			// REF with KIJUNPERIOD means each bar shows the Tenkan/Kijun average computed
			// KIJUNPERIOD bars earlier.
			FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			// The window is doubled, so the default Kijun of 26 gives a 52-bar midpoint, shifted
			// like SenkouA.
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			// MnTK and MxTK bound both the C1/C2 fills and the DALDARA = 3 colour zones.
			FormulaData MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
			FormulaData MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
			(Tenkan>=Kijun).Name="BLTK";
			(Tenkan<Kijun).Name="BRTK";
			FormulaData MnSAB=MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
			FormulaData MxSAB=MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";
			(SenkouA>=SenkouB).Name="BLSAB";
			(SenkouA<SenkouB).Name="BRSAB";
			// C1 shades only bars where both Tenkan and Kijun sit above the cloud top. C2 shades
			// bars where both sit below the cloud bottom.
			FormulaData C1=FILLRGN(MnTK>MxSAB, MnTK, MxSAB);
			C1.SetAttrs("Brush#307FFF00");
			FormulaData C2=FILLRGN(MxTK<MnSAB, MxTK, MnSAB);
			C2.SetAttrs("Brush#30F4A460");
			FormulaData C3=FILLRGN(SenkouA>SenkouB, SenkouA, SenkouB);
			C3.SetAttrs("Brush#300000FF");
			// C3 and C4 pass the same two edges, so only the condition decides which colour fills
			// the cloud. Bars where SenkouA equals SenkouB get neither fill.
			FormulaData C4=FILLRGN(SenkouB>SenkouA, SenkouA, SenkouB);
			C4.SetAttrs("Brush#30FF0000");
			FormulaData C5=FILLRGN(Tenkan>Kijun, Tenkan, Kijun);
			C5.SetAttrs("Brush#3500FFFF");
			FormulaData C6=FILLRGN(Kijun>Tenkan, Tenkan, Kijun);
			C6.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

			//PL
            FormulaData a = REF(MA((H + L + C) / 3, 3), 1);
            // DD is a 3-bar typical-price average from the previous bar, and DD1 is that value one
            // bar further back. So a > b means the short average rose.
            a.Name = "DD";
            a.SetAttrs("Width2,ColorDarkGreen");
            FormulaData b = REF(a, 1);
            b.Name = "DD1";
            b.SetAttrs("Width2,ColorDarkGreen");
			// WD is a 15-bar version of the same average. It is drawn but used by none of the
			// colour conditions.
			FormulaData g = REF(MA((H + L + C) / 3, 15), 1);
            g.Name = "WD";
            g.SetAttrs("Width3,ColorRed");
			FormulaData PLmx=MAX(a,b);
            PLmx.Name = "PLmx";
			FormulaData PLmn=MIN(a,b);
            PLmn.Name = "PLmn";
            SETTEXTVISIBLE(a, false);
            SETTEXTVISIBLE(b, false);
			SETTEXTVISIBLE(g, false);
			
			// D and E shade between DD and DD1 by direction. Bars where the two are equal get no
			// shading.
			FormulaData D=FILLRGN((a>b), a, b);
			D.SetAttrs("Brush#5000FF00");
			FormulaData E=FILLRGN((a<b), a, b);
			E.SetAttrs("Brush#80008000");
			
			// K1 places the close within the 17-bar low-to-high range on a 0 to 100 scale. For
			// example, low 100, high 110 and close 105 give 50.
			FormulaData K1 = ((C-LLV(L,17))/(HHV(H,17)-LLV(L,17))*100);
			K1.Name="K1";
			FormulaData D1=MA(K1,5);
			D1.Name="D1";
			D1.SetAttrs("Width2,ColorBlack");
			FormulaData K2 = ((C-LLV(L,34))/(HHV(H,34)-LLV(L,34))*100);
			K2.Name="K2";
			FormulaData D2=MA(K2,5);
			D2.Name="D2";
			D2.SetAttrs("Width2,ColorBlack");
			
			// Pulls the RSI line of a 2-period RSI formula through FML, so it depends on that
			// formula being available to DP.
			FormulaData R1=FML(DP,"RSI(2)[RSI]");
			R1.Name="R1";
			// Each input is clamped to the range -100 to 100, then centred at 50 and divided by
			// 50.01. So 50 maps to 0, 100 to about 0.9998 and 80 to about 0.6.
			FormulaData S1=((MAX(-100,MIN(100,D1)))-50)/(50.01);
			S1.Name="S1";
			FormulaData S2=((MAX(-100,MIN(100,D2)))-50)/(50.01);
			S2.Name="S2";			
			FormulaData S3=((MAX(-100,MIN(100,R1)))-50)/(50.01);
			S3.Name="S3";	
			
			// An EMA of period 1 gives full weight to the current value. Bull is therefore ten
			// times the mean of S1, S2 and S3, roughly -10 to 10.
			FormulaData Bull=EMA((S1+S2+S3)/3,1)*10;
			Bull.Name="Bull";
			Bull.SetAttrs("Width2,ColorGreen");
			// The smoothing is slower (20-bar WMA) while Bull is below 1.5. For example, Bull 2
			// with a 10-bar WMA of 3 gives SpdChng 1.5, Bear -0.5, and blue bars.
			FormulaData SpdChng=IF((Bull<1.5),(WMA(Bull,20)-1.5),(WMA(Bull,10)-1.5));   
			SpdChng.Name="SpdChng";
			FormulaData Bear=(SpdChng-Bull);
			Bear.Name="Bear";
			Bear.SetAttrs("Width2,ColorRed");	
			
			// An unchanged close counts as up, so it gets the hollow white-bodied style.
			FormulaData Closeup= CLOSE>=REF(CLOSE,1);
			Closeup.Name="Closeup";
			FormulaData CloseDn= CLOSE<REF(CLOSE,1);
			CloseDn.Name="CloseDn";
			
			// Each of the sixteen AA series shows the bar only when its own DALDARA value matches and
			// NaN otherwise. Setting DALDARA to 0, or to anything but exactly 1, 2 or 3, hides every
			// coloured bar.
			FormulaData AA1=IF((DALDARA==1)&(Bull<Bear)&Closeup,STOCK,Double.NaN);
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA2=IF((DALDARA==1)&(Bull<Bear)&CloseDn,STOCK,Double.NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// A tie between Bull and Bear falls into the blue branch.
			FormulaData AA3=IF((DALDARA==1)&(Bull>=Bear)&Closeup,STOCK,Double.NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");			
			FormulaData AA4=IF((DALDARA==1)&(Bull>=Bear)&CloseDn,STOCK,Double.NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			// With DALDARA = 2, bars colour by where the close sits relative to the two pivot lines,
			// DD and DD1. A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA5=IF((DALDARA==2)&(CLOSE<PLmn)&Closeup,STOCK,Double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA6=IF((DALDARA==2)&(CLOSE<PLmn)&CloseDn,STOCK,Double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			// The three mode-2 zones (below PLmn, at or above PLmx, and between) do not overlap.
			// When DD equals DD1, the gold zone is empty.
			FormulaData AA7=IF((DALDARA==2)&(CLOSE>=PLmx)&Closeup,STOCK,Double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");			
			FormulaData AA8=IF((DALDARA==2)&(CLOSE>=PLmx)&CloseDn,STOCK,Double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA9=IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&Closeup,STOCK,Double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");			
			FormulaData AA10=IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&CloseDn,STOCK,Double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// With DALDARA = 3, the same bands use Tenkan and Kijun instead. A close exactly on
			// MnTK, below MxTK, is gold.
			FormulaData AA11=IF((DALDARA==3)&(CLOSE<MnTK)&Closeup,STOCK,Double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA12=IF((DALDARA==3)&(CLOSE<MnTK)&CloseDn,STOCK,Double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA13=IF((DALDARA==3)&(CLOSE>=MxTK)&Closeup,STOCK,Double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");			
			FormulaData AA14=IF((DALDARA==3)&(CLOSE>=MxTK)&CloseDn,STOCK,Double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA15=IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&Closeup,STOCK,Double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");			
			FormulaData AA16=IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&CloseDn,STOCK,Double.NaN);
			AA16.Name="AA16";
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
			
            // The package holds 41 series. MID, Base, TR, MnTK, MxTK and the momentum series are
            // computed but not included.
            return new FormulaPackage(new FormulaData[] 
			{UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,Tenkan,Kijun,Chikou,SenkouA,SenkouB,C1,C2,C3,C4,C5,C6,a,b,g,D,E,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16}, "");
        }

        // Name that is shown for that formula in Custom Column section
        public override string LongName
        {
            get { return "Bands"; }
        }
        // Description that is shown in Custom Column section
        public override string Description
        {
            get { return ""; }
        }
	}	  
}
