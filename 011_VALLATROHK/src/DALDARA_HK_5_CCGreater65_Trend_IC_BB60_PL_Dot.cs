/*
 * Draws a price chart overlay made of bands around a one-bar-lagged 60-bar average of typical
 * price, Tenkan/Kijun/Senkou-style midpoint lines with shaded fills between pairs, and short
 * lagged averages. Run builds every series from the parameter fields, then turns some of them into
 * coloured bar series. QKSys (a trend state from the last five closes) and the PLmx/PLmn and
 * MnTK/MxTK envelopes feed those colour conditions. The DALDARA field decides which of the three
 * colour schemes has any non-NaN values.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_5_CCGreater65_Trend_IC_BB60_PL_Dot : FormulaBase
    {
        public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		/// <summary>
		/// Colour mode: 1 colours by QKSys, 2 by close against PLmn/PLmx, 3 by close against
		/// MnTK/MxTK; any other value leaves all eighteen AA series NaN.
		/// </summary>
		public double DALDARA;
		/// <summary>
		/// Registers the seven parameters, one for each public field above.
		/// </summary>
		public DALDARA_HK_5_CCGreater65_Trend_IC_BB60_PL_Dot() : base()
		{
			AddParam("BBN","60","0","100","",FormulaParamType.DECIMAL);
			AddParam("Pz1","1",".8","3","",FormulaParamType.DECIMAL);
			AddParam("Pz2","2","1.8","4","",FormulaParamType.DECIMAL);
			
			AddParam("TenkanPeriod","9","0","100","",FormulaParamType.DECIMAL);
			AddParam("KijunPeriod","26","0","100","",FormulaParamType.DECIMAL);
			AddParam("Chikou_Plt","0","0","1","",FormulaParamType.DECIMAL);
			AddParam("DALDARA","1","0","3","",FormulaParamType.DECIMAL);
		}
		public override FormulaPackage Run(IDataProvider DP)
		{
			DataProvider = DP;
			// REF(...,1) lags the average by one bar, so the current bar's own prices never enter
			// its MID value.
			FormulaData MID=REF(MA((H+L+C)/3,BBN),1);
			MID.Name = "MID";
			MID.SetAttrs("Width3,ColorBlue");
			// The band width uses the population deviation of CLOSE over BBN bars, unlagged, while
			// MID is lagged; e.g. MID 100, deviation 2, PZ1 1 gives HL 102 and LL 98, and PZ2 2
			// gives HL2 104 and LL2 96.
			FormulaData HL=MID+PZ1*STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL=MID-PZ1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			
			FormulaData HL2=MID+PZ2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");
			
			FormulaData LL2=MID-PZ2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");
			
			SETTEXTVISIBLE(MID,false);
			SETTEXTVISIBLE(HL,false);
			SETTEXTVISIBLE(LL,false);
			SETTEXTVISIBLE(HL2,false);
			SETTEXTVISIBLE(LL2,false);
			
			// Midpoint of the highest high and lowest low over the period; e.g. a 9-bar high of
			// 110 and low of 100 gives 105.
			FormulaData Tenkan= ((HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2);
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun= ((HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2);
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Chikou is NaN on every bar unless CHIKOU_PLT is non-zero; the negative offset shifts
			// close the opposite way from a positive REF.
			FormulaData Chikou= IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD ));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK bound the Tenkan/Kijun pair and are used only by the mode 3
			// conditions.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			
			// Both Senkou lines are shifted by KIJUNPERIOD; SenkouB's midpoint spans twice that,
			// 52 bars at the value 26.
			FormulaData SenkouA= REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB= REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA,SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			
			// Each fill uses a strict comparison, so bars where the two lines are equal get
			// neither colour.
			FormulaData KBup = FILLRGN(SenkouA > SenkouB,SenkouA,SenkouB);
			KBup.SetAttrs("Brush#300000FF");
			FormulaData KBdn = FILLRGN(SenkouB > SenkouA,SenkouA,SenkouB);
			KBdn.SetAttrs("Brush#30FF0000");
			FormulaData TKup = FILLRGN(Tenkan > Kijun,Tenkan,Kijun);
			TKup.SetAttrs("Brush#3500FFFF");
			FormulaData TKdn = FILLRGN(Kijun > Tenkan,Tenkan,Kijun);
			TKdn.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);	
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);
			
			// QKRowUp is QKRowDown one bar earlier, so PLmx and PLmn are the larger and smaller of
			// two consecutive 3-bar averages.
			FormulaData QKRowDown = REF(MA((H+L+C)/3,3),1);
			QKRowDown.Name = "DD";
			QKRowDown.SetAttrs("Width2,ColorDarkGreen");
			FormulaData QKRowUp = REF(QKRowDown,1);
			QKRowUp.Name = "DD1";
			QKRowUp.SetAttrs("Width2,ColorDarkGreen");
			FormulaData Twwwwwwww = REF(MA((H+L+C)/3,15),1);
			Twwwwwwww.Name = "WD";
			Twwwwwwww.SetAttrs("Width3,ColorDarkRed");
			FormulaData PLmx = MAX(QKRowDown,QKRowUp);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(QKRowDown,QKRowUp);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(QKRowDown,false);
			SETTEXTVISIBLE(QKRowUp,false);
			SETTEXTVISIBLE(Twwwwwwww,false);
			// PLup shades bars where the 3-bar average rose from the bar before, PLdn where it
			// fell.
			FormulaData PLup = FILLRGN(QKRowDown > QKRowUp,QKRowDown,QKRowUp);
			PLup.SetAttrs("Brush#5000FF00");
			FormulaData PLdn = FILLRGN(QKRowDown < QKRowUp,QKRowDown,QKRowUp);
			PLdn.SetAttrs("Brush#80008000");
			FormulaData Price = (H+L)/2;
			Price.Name="Price";
			// -1 only when all five of the last five closes are below the 65-bar average of
			// (H+L)/2, 1 only when all five are above; e.g. four below and one above gives 0, and
			// a close equal to the average counts for neither side.
			FormulaData QKSys= IF( SUM(C < MA(Price, 65), 5) > 4,-1, IF(SUM(C > MA(Price, 65), 5) > 4, 1, 0));
			QKSys.Name = "Sys";
			QKSys.SetAttrs("Colorstick");
			
			// Closeup includes an unchanged close and CloseDn is strict, so every bar with a prior
			// close falls in exactly one of the pair.
			FormulaData Closeup = CLOSE>=REF(CLOSE,1);
			Closeup.Name = "Closeup";
			FormulaData CloseDn = CLOSE<REF(CLOSE,1);
			CloseDn.Name = "CloseDn";
			
			// The DALDARA value picks exactly one mode's six series; every other series is NaN, so
			// only that mode's bar colours appear.
			FormulaData AA1 = IF(DALDARA==1 & QKSys ==-1 & Closeup,STOCK,double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			// In each pair the up bar gets a white brush and the down bar is filled with the
			// colour: red for QKSys -1, blue for 1, gold for 0.
			FormulaData AA2 = IF(DALDARA==1 & QKSys ==-1 & CloseDn,STOCK,double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA3 = IF(DALDARA==1 & QKSys ==1 & Closeup,STOCK,double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA4 = IF(DALDARA==1 & QKSys ==1 & CloseDn,STOCK,double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			
			FormulaData AA5 = IF(DALDARA==1 & QKSys ==0 & Closeup,STOCK,double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA6 = IF(DALDARA==1 & QKSys ==0 & CloseDn,STOCK,double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Red below PLmn, blue at or above PLmx, gold between; when PLmn equals PLmx the gold
			// range is empty, so each close is red or blue.
			FormulaData AA7 = IF(DALDARA==2 & CLOSE < PLmn & Closeup,STOCK,double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8 = IF(DALDARA==2 & CLOSE < PLmn & CloseDn,STOCK,double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA9 = IF(DALDARA==2 & CLOSE >= PLmx & Closeup,STOCK,double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA10 = IF(DALDARA==2 & CLOSE >= PLmx & CloseDn,STOCK,double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA11 = IF(DALDARA==2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup,STOCK,double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA12 = IF(DALDARA==2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn,STOCK,double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Same scheme as mode 2 with the Tenkan/Kijun envelope; e.g. Tenkan 105, Kijun 103 and
			// a close of 104 falls between them and is gold.
			FormulaData AA13 = IF(DALDARA==3 & CLOSE < MnTK & Closeup,STOCK,double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA14 = IF(DALDARA==3 & CLOSE < MnTK & CloseDn,STOCK,double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			FormulaData AA15 = IF(DALDARA==3 & CLOSE >= MxTK & Closeup,STOCK,double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA16 = IF(DALDARA==3 & CLOSE >= MxTK & CloseDn,STOCK,double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			
			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA17 = IF(DALDARA==3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup,STOCK,double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA18 = IF(DALDARA==3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn,STOCK,double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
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
			// PLmx, PLmn, MnTK, MxTK and QKSys serve only as inputs to the AA conditions and are
			// not part of the returned package, which holds the bands, midpoint lines, fills,
			// short averages and the eighteen bar series.
			return new FormulaPackage(new FormulaData[]{MID,HL,LL,HL2,LL2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,KBup,KBdn,TKup,TKdn,QKRowDown,QKRowUp,Twwwwwwww,PLup,PLdn,AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18},"");
		}
	
	
		 
	    public override string LongName { get { return "Bands"; } }
	    public override string Description { get { return ""; } } 
    }
}
