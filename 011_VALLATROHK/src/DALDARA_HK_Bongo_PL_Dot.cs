/*
 * Draws a price overlay: a shifted typical-price average with two pairs of standard-deviation
 * bands, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded regions between them, a
 * short price line, and coloured bars. Run stores the data provider first and then builds every
 * series from the bar data and the parameter fields. Later series read earlier ones, so the order
 * of steps matters. The DALDARA setting picks one of three bar-colouring rules, each made of six
 * mutually exclusive bar series, and all series are returned in one FormulaPackage.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class DALDARA_HK_Bongo_PL_Dot : FormulaBase
    {
		
		/// <summary>
		/// Run reads these fields as the settings registered by AddParam in the constructor.
		/// </summary>
		public double BBN;
		public double P1;
		public double P2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		public double DALDARA;
		 
		public DALDARA_HK_Bongo_PL_Dot()   
        {
			// In each call the second value is the default and the next two bound it. For example,
			// BBN defaults to 60 within 10 to 100, and P1 defaults to 1 within 0.8 to 3.
			AddParam("BBN", "60", "10", "100",  "", FormulaParamType.Default);
			AddParam("P1", "1", ".8", "3",  "", FormulaParamType.Default);
			AddParam("P2", "2", "1.8", "4",  "", FormulaParamType.Default);
			AddParam("TenkanPeriod", "9", "0", "100",  "", FormulaParamType.Default);
			AddParam("KijunPeriod", "26", "0", "100",  "", FormulaParamType.Default);
			AddParam("Chikou_Plt", "0", "0", "1",  "", FormulaParamType.Default);
			AddParam("DALDARA", "1", "0", "3",  "", FormulaParamType.Default);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;


			// *********************************************
			// PAR LINE
			// *********************************************
			
			FormulaData MID = REF(MA((H+L+C)/3,BBN),1);
			// MID is the BBN-bar average of the typical price (H+L+C)/3, taken from the previous
			// bar, so the current bar does not feed its own centre line.
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");

			// Bands sit P1 or P2 population standard deviations of the close from MID. With MID
			// 100 and STDP 2, P1 = 1 gives 102/98 and P2 = 2 gives 104/96.
			FormulaData HL = MID + P1*STDP(CLOSE,BBN);
			HL.Name="HL";
			HL.SetAttrs("Width2,ColorBlack");

			FormulaData LL = MID - P1*STDP(CLOSE,BBN);
			LL.Name="LL";
			LL.SetAttrs("Width2,ColorBlack");
			
			FormulaData HL2 = MID + P2*STDP(CLOSE,BBN);
			HL2.Name="HL2";
			HL2.SetAttrs("Width2,ColorBlack");

			FormulaData LL2 = MID - P2*STDP(CLOSE,BBN);
			LL2.Name="LL2";
			LL2.SetAttrs("Width2,ColorBlack");

            SETTEXTVISIBLE(MID, false);
            SETTEXTVISIBLE(HL, false);
            SETTEXTVISIBLE(LL, false);
            SETTEXTVISIBLE(HL2, false);
            SETTEXTVISIBLE(LL2, false);
			
			
			
			// *********************************************
			// Cloud
			// *********************************************

			FormulaData Tenkan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2;	
			// Midpoint of the highest high and lowest low over TENKANPERIOD bars. A high of 110
			// and a low of 90 give 100. Kijun does the same over KIJUNPERIOD.
			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");

			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2;
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			
			// With Chikou_Plt at 0 the line is all NaN, so it is not drawn. Otherwise the close is
			// referenced with a negative offset, the opposite direction to every other REF here.
			FormulaData Chikou=IF(CHIKOU_PLT == 0, double.NaN, REF(C, (-KIJUNPERIOD)));
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");

			// Cloud-position colouring (DALDARA 3) compares the close with the lower and upper of
			// Tenkan and Kijun, not with the Senkou lines.
			FormulaData MnTK=MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";

			FormulaData MxTK=MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";

			FormulaData BLTK=Tenkan>=Kijun;
			BLTK.Name="BLTK";
			FormulaData BRTK=Tenkan<Kijun;
			BRTK.Name="BRTK";

			// The Tenkan/Kijun average is shifted by KIJUNPERIOD bars, which is 26 by default.
			FormulaData SenkouA=REF((Tenkan+Kijun)/2,KIJUNPERIOD);
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");

			// The range midpoint uses twice the Kijun window, 52 bars by default, and the same
			// KIJUNPERIOD shift as SenkouA.
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD);
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
		
			FormulaData MnSAB=MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";

			FormulaData MxSAB=MAX(SenkouA,SenkouB);
			MxSAB.Name="MxSAB";

			FormulaData BLSAB=SenkouA>=SenkouB;
			BLSAB.Name="BLSAB";
			FormulaData BRSAB=SenkouA<SenkouB;
			BRSAB.Name="BRSAB";

			
			// The first two fills shade between the Tenkan/Kijun pair and the Senkou pair only
			// when both Tenkan and Kijun are above the Senkou lines, or both are below them. The
			// other fills shade between SenkouA and SenkouB, or between Tenkan and Kijun, in one
			// colour for each ordering. Bars where the two lines are equal get neither colour.
			FormulaData AGRGNC1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB);
			AGRGNC1.SetAttrs("Brush#307FFF00");

			FormulaData RPRGNC2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB);
			RPRGNC2.SetAttrs("Brush#30F4A460");

			FormulaData AGRGNC=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);
			AGRGNC.SetAttrs("Brush#300000FF");
			
			FormulaData RPRGNC=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB);
			RPRGNC.SetAttrs("Brush#30FF0000");

			FormulaData UpRGNC=FILLRGN(Tenkan>Kijun,Tenkan,Kijun);
			UpRGNC.SetAttrs("Brush#3500FFFF");
			
			FormulaData DownRGNC=FILLRGN(Kijun>Tenkan,Tenkan,Kijun);
			DownRGNC.SetAttrs("Brush#30FF00FF");
			
			SETTEXTVISIBLE(Tenkan, false);
            SETTEXTVISIBLE(Kijun, false);
            SETTEXTVISIBLE(Chikou, false);
            SETTEXTVISIBLE(SenkouA, false);
            SETTEXTVISIBLE(SenkouB, false);
			
			
			// *****************************************
			// Price Line
			// *****************************************
			
			FormulaData DD=REF(MA((H+L+C)/3,3),1);
			// DD is a 3-bar typical-price average from the previous bar, and DD1 is that value one
			// bar further back. Their order gives the short-term direction.
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1=REF(DD,1);
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD=REF(MA((H+L+C)/3,15),1);
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn bound the last two DD values. DD 101 and DD1 99 give 101 and 99.
			FormulaData PLmx=MAX(DD,DD1);
			PLmx.Name="PLmx";

			FormulaData PLmn=MIN(DD,DD1);
			PLmn.Name="PLmn";

            SETTEXTVISIBLE(DD, false);
            SETTEXTVISIBLE(DD1, false);
            SETTEXTVISIBLE(WD, false);
			
			
			// *********************************************
			// Bearish & Bullish Line
			// *********************************************
			
			FormulaData Crossup=FILLRGN(DD>DD1,DD,DD1);
			// Green shading between DD and DD1 is drawn where DD is rising, and the darker shade
			// where it is falling.
			Crossup.SetAttrs("Brush#5000FF00");

			FormulaData CrossDN=FILLRGN(DD<DD1,DD,DD1);
			CrossDN.SetAttrs("Brush#80008000");
			

			// Series taken from another formula through FML. Sys treats each value only as a flag
			// that counts when it equals 1.
			FormulaData DDN=FML(DP, "Bongo[BongoDn]#DAY1");
			DDN.Name="DailyDn";

			FormulaData DUP=FML(DP, "Bongo[BongoUp]#DAY1");
			DUP.Name="DailyUp";

			// The up test is checked first, and each flag is paired with the close's side of DD.
			// With DUP = 1, DDN = 1 and DD = 100, a close of 101 gives 1 and a close of 99 gives
			// -1. With both flags 0, the result is 0.
			FormulaData Sys=IF(DUP == 1 & CLOSE >= DD,1,IF(CLOSE < DD & DDN == 1,-1,0));
			Sys.Name="Sys";

			// A close equal to the previous close counts as up, so Closeup and CloseDn never both
			// hold.
			FormulaData Closeup=CLOSE >= REF(CLOSE,1);
			Closeup.Name="Closeup";

			FormulaData CloseDn=CLOSE < REF(CLOSE,1);
			CloseDn.Name="CloseDn";


			// Each AA series holds the bar where its condition is true and NaN elsewhere, so only
			// the matching colour is drawn. Any DALDARA value other than 1, 2 or 3 colours no bars.
			FormulaData AA1=IF(DALDARA == 1 & Sys == -1 & Closeup, STOCK, double.NaN);
			// Under DALDARA 1, Sys is exactly -1, 0 or 1, so one colour applies per bar: red for
			// -1, blue for 1 and gold for 0. A white brush marks an up close and a filled brush
			// marks a down close.
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA2=IF(DALDARA == 1 & Sys == -1 & CloseDn, STOCK, double.NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA3=IF(DALDARA == 1 & Sys == 1 & Closeup, STOCK, double.NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA4=IF(DALDARA == 1 & Sys == 1 & CloseDn, STOCK, double.NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");

			FormulaData AA5=IF(DALDARA == 1 & Sys == 0 &  Closeup, STOCK, double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA6=IF(DALDARA == 1 & Sys == 0 &  CloseDn, STOCK, double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// *************************************************
			// Momentum Line
			// *************************************************
			
			FormulaData AA7=IF(DALDARA == 2 & CLOSE < PLmn & Closeup, STOCK, double.NaN);
			// DALDARA 2 colours the close against the last two DD values. If DD equals DD1, then
			// PLmn equals PLmx and the gold range is empty, so every bar is red or blue.
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA8=IF(DALDARA == 2 & CLOSE < PLmn & CloseDn, STOCK, double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA9=IF(DALDARA == 2 & CLOSE >= PLmx & Closeup, STOCK, double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA10=IF(DALDARA == 2 & CLOSE >= PLmx & CloseDn, STOCK, double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// A close exactly on PLmn, below PLmx, is gold. The same holds for MnTK in AA17 and
			// AA18.
			FormulaData AA11=IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & Closeup, STOCK, double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA12=IF(DALDARA == 2 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn, STOCK, double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// ***********************************************
			// Cloud Line
			// ***********************************************
			
			FormulaData AA13=IF(DALDARA == 3 & CLOSE < MnTK & Closeup, STOCK, double.NaN);
			// DALDARA 3 applies the same three-way split to MnTK and MxTK. When Tenkan equals
			// Kijun, no bar is gold.
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA14=IF(DALDARA == 3 & CLOSE < MnTK & CloseDn, STOCK, double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA15=IF(DALDARA == 3 & CLOSE >= MxTK & Closeup, STOCK, double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA16=IF(DALDARA == 3 & CLOSE >= MxTK & CloseDn, STOCK, double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData AA17=IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK, double.NaN);
			AA17.Name="AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA18=IF(DALDARA == 3 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK, double.NaN);
			AA18.Name="AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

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


			// Sys is returned with the drawn series. MnTK, MxTK, PLmx, PLmn, Closeup and CloseDn
			// are used only inside the conditions and are not returned.
			return new FormulaPackage(new FormulaData[]{MID, HL, LL, HL2, LL2, Tenkan, Kijun, Chikou, SenkouA, SenkouB, 
          	AGRGNC1,RPRGNC2,AGRGNC,RPRGNC,UpRGNC,DownRGNC, DD, DD1, WD, Crossup, CrossDN, Sys, AA1, AA2, AA3, 
			AA4, AA5, AA6, AA7, AA8, AA9, AA10, AA11, AA12, AA13, AA14, AA15, AA16, AA17, AA18}, "");
        }

        public override string LongName
        {
            // Both the long name and the description are empty strings.
            get { return ""; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
