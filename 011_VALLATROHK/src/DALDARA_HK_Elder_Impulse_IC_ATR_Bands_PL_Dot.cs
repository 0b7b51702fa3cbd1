/*
 * Draws a price chart overlay: ATR-scaled bands around a doubly smoothed typical price, Ichimoku
 * lines with shaded clouds, a short lagged average pair with fills, and recoloured candles. Run
 * builds every series from the data provider in one pass. Later series reuse earlier ones: the
 * band centre feeds the bands, Tenkan and Kijun feed the cloud, and the short averages feed one
 * candle mode. The DALDARA parameter picks which of three candle colouring rules draws; any other
 * value draws no candles.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_Elder_Impulse_IC_ATR_Bands_PL_Dot : FormulaBase
   { 
	   public DALDARA_HK_Elder_Impulse_IC_ATR_Bands_PL_Dot()
	   {	
			AddParam("BBN", "60", "0", "100", "", FormulaParamType.IntParam);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.IntParam);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.IntParam);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.IntParam);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.IntParam);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.IntParam);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.IntParam);
		}	

		/// <summary>
		/// The engine fills these fields from the parameters added in the constructor. Run reads
		/// BBN, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA; PZ1 and PZ2 are never read.
		/// </summary>
		public double BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT, DALDARA;
		
		public override FormulaPackage Run(IDataProvider DP)
		{
  	  		// Set first, so that H, L, C, CLOSE and the indicator functions below read this call's
  	  		// bars.
  	  		DataProvider = DP;
			 //Bands
			 FormulaData MID=REF(MA((H+L+C)/3d,BBN),1d);
			 MID.Name="MID";
			 MID.SetAttrs("Width3,ColorBlue");
			 FormulaData Base=MA(MID,60);
			 Base.Name="Base";
			 
			 // TR is the 60-bar mean of a 10-bar ATR, and each band is Base plus or minus a
			 // multiple of it. With Base 100 and TR 2, UB1 is 103.236, LB1 is 96.764, UB4 is 113.7
			 // and LB4 is 86.3.
			 FormulaData A=1d*ATR(10); A.Name="A";
			 FormulaData TR=MA(A,60); TR.Name="TR";
			 FormulaData UB4=(Base+ 6.85 *TR); UB4.Name="UB4"; UB4.SetAttrs("width2,colorGray"); SETTEXTVISIBLE(UB4,false);
			 FormulaData UB3=(Base+ 4.25 * TR); UB3.Name="UB3";UB3.SetAttrs("width2,ColorOrange"); SETTEXTVISIBLE(UB3,false);
	   		 FormulaData UB2=(Base+ 2.618 * TR); UB2.Name= "UB2"; UB2.SetAttrs("width2,ColorGray");SETTEXTVISIBLE(UB2,false);
			 FormulaData UB1=(Base+ 1.618 * TR); UB1.Name= "UB1"; UB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(UB1,false);
     

			 // Cen draws the same values as Base, as the thick blue middle line.
			 FormulaData Cen=(FormulaData)(object)Base.Clone(); Cen.Name = "Cen"; Cen.SetAttrs("Width3,ColorBlue");SETTEXTVISIBLE(Cen,false);

			 FormulaData LB1=(Base- 1.618 *TR);LB1.Name="LB1";LB1.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB1,false);
			 FormulaData LB2=(Base- 2.618 *TR);LB2.Name="LB2";LB2.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB2,false);
			 FormulaData LB3=(Base- 4.25 *TR);LB3.Name="LB3";LB3.SetAttrs("width2,ColorOrange");SETTEXTVISIBLE(LB3,false);
			 FormulaData LB4=(Base- 6.85 *TR);LB4.Name="LB4";LB4.SetAttrs("width2,ColorGray"); SETTEXTVISIBLE(LB4,false);



			//Ichimoku Cloud
             FormulaData TENKAN=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2d; TENKAN.Name="Tenkan";TENKAN.SetAttrs("ColorCyan");
			 // Tenkan and Kijun are each the midpoint of the highest high and lowest low over
			 // their periods.
			 FormulaData KIJUN=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2d; KIJUN.Name="Kijun";KIJUN.SetAttrs("ColorMagenta");
			 // A negative offset puts the close from KIJUNPERIOD bars later on bar t. With the
			 // default 26, bar t shows the close of bar t+26. Chikou_Plt 0 gives NaN, so the line
			 // is hidden.
			 FormulaData CHIKOU=IF(CHIKOU_PLT==0d,double.NaN,REF(C,-KIJUNPERIOD));CHIKOU.Name="Chikou"; CHIKOU.SetAttrs("ColorBlack");
			
			 // The lower and upper of Tenkan and Kijun set the zones for candle mode 3.
			 FormulaData MnTK=MIN(TENKAN,KIJUN); MnTK.Name="MnTK";
			 FormulaData MxTK=MAX(TENKAN,KIJUN); MxTK.Name="MxTK";
			 (TENKAN>=KIJUN).Name="BLTK"; (TENKAN<KIJUN).Name="BRTK";
			 // Both spans are shifted KIJUNPERIOD bars forward. SenkouB takes its midpoint over
			 // twice that window, 52 bars by default.
			 FormulaData SenkouA=REF((TENKAN+KIJUN)/2d,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			 FormulaData SenkouB=REF((HHV(H,2d*KIJUNPERIOD)+LLV(L,2d*KIJUNPERIOD))/2d,KIJUNPERIOD); SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
	 
			 FormulaData MnSAB=MIN(SenkouA,SenkouB);MnSAB.Name="MnSAB";
			 FormulaData MxSAB= MAX(SenkouA,SenkouB);MxSAB.Name="MxSAB";
			 (SenkouA>=SenkouB).Name="BLSAB";(SenkouA<SenkouB).Name="BRSAB";

			 // FILLRGN shades between its two series where its condition holds. The first two
			 // fills mark bars where both Tenkan and Kijun lie above the whole cloud or both lie
			 // below it.
			 FormulaData FILLRGN1=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); FILLRGN1.SetAttrs("Brush#307FFF00");
			 FormulaData FILLRGN2=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); FILLRGN2.SetAttrs("Brush#30F4A460");
			 // Fills 3 and 4 shade the cloud by which span is higher, and fills 5 and 6 shade by
			 // which of Tenkan and Kijun is higher. Equal values leave the bar unshaded.
			 FormulaData FILLRGN3=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB);FILLRGN3.SetAttrs("Brush#300000FF");
			 FormulaData FILLRGN4=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); FILLRGN4.SetAttrs("Brush#30FF0000");
			 FormulaData FILLRGN5=FILLRGN(TENKAN>KIJUN,TENKAN,KIJUN);FILLRGN5.SetAttrs("Brush#3500FFFF");
			 FormulaData FILLRGN6=FILLRGN(KIJUN>TENKAN,TENKAN,KIJUN);FILLRGN6.SetAttrs("Brush#30FF00FF");
			 SETTEXTVISIBLE(TENKAN,false);SETTEXTVISIBLE(KIJUN,false);SETTEXTVISIBLE(CHIKOU,false);
			 SETTEXTVISIBLE(SenkouA,false);SETTEXTVISIBLE(SenkouB,false);

			 //PLine
			 FormulaData DD=REF(MA((H+L+C)/3d,3),1d);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
 			 FormulaData DD1=REF(DD,1d);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
             FormulaData WD=REF(MA((H+L+C)/3d,15),1d);WD.Name="WD"; WD.SetAttrs("Width3,ColorDarkRed");
			 FormulaData PLmx=MAX(DD,DD1);PLmx.Name="PLmx";
			 FormulaData PLmn=MIN(DD,DD1);PLmn.Name="PLmn";
			 SETTEXTVISIBLE(DD,false);SETTEXTVISIBLE(DD1,false);SETTEXTVISIBLE(WD,false);
			 //PLINEBRUSH
			 FormulaData FIL1=FILLRGN(DD>DD1,DD,DD1); FIL1.SetAttrs("Brush#5000FF00");
			 FormulaData FIL2=FILLRGN(DD<DD1,DD,DD1); FIL2.SetAttrs("Brush#80008000");

			 //Trade Signal
			 FormulaData EMA13=EMA(C,13); EMA13.Name="EMA13";
			 // The MACD histogram is read through the engine's formula lookup, not computed here.
			 FormulaData MacdHist=FML("MACD(12,26,9)[HIST]"); MacdHist.Name="MacdHist";
			 // Up needs both the 13-bar EMA and the histogram to rise from the previous bar, and
			 // Down needs both to fall. The two can't hold together, and Neutral covers every
			 // other bar, for example when the EMA rises but the histogram falls.
			 FormulaData Up=((EMA13 > REF(EMA13, 1d))) & (MacdHist > REF(MacdHist,1d));Up.Name="Up"; Up.SetAttrs("Width2,ColorGreen");
			 FormulaData Down=((EMA13 < REF(EMA13,1d))) & (MacdHist < REF(MacdHist,1d));Down.Name="Down"; Down.SetAttrs("Width2,ColorRed");
			 FormulaData Neutral=NOT(Up)& NOT(Down);Neutral.Name="Neutral"; Neutral.SetAttrs("Width2,ColorBlue");

			 // A close equal to the previous close counts as up, so each bar is either AUp or ADn.
			 // The up case draws a white body and the down case a filled body.
			 FormulaData AUp=CLOSE>=REF(CLOSE, 1d);AUp.Name="Closeup";
			 FormulaData ADn=CLOSE<REF(CLOSE, 1d);ADn.Name="CloseDn";
			 //Impulse
			 FormulaData AA1=IF(DALDARA==1d & Down==1d& AUp,STOCK,double.NaN );AA1.Name="AA1";AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			 FormulaData AA2=IF(DALDARA==1d & Down==1d& ADn,STOCK,double.NaN);AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			 FormulaData AA3=IF(DALDARA==1d & Up==1d& AUp,STOCK,double.NaN); AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			 FormulaData AA4=IF(DALDARA==1d & Up==1d& ADn,STOCK,double.NaN);AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBLUE,COLORBlue");
			 FormulaData AA5=IF(DALDARA==1d & Neutral==1d & AUp,STOCK,double.NaN);AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			 FormulaData AA6=IF(DALDARA==1d & Neutral==1d & ADn,STOCK,double.NaN);AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			 //Colouur Candle
			 FormulaData AA7=IF(DALDARA==2d & CLOSE<PLmn & AUp,STOCK,double.NaN);AA7.Name="AA7"; AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			 FormulaData AA8=IF(DALDARA==2d & CLOSE<PLmn & ADn,STOCK,double.NaN);AA8.Name="AA8"; AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			 FormulaData AA9=IF(DALDARA==2d & CLOSE>=PLmx & AUp,STOCK,double.NaN);AA9.Name="AA9"; AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			 FormulaData AA10=IF(DALDARA==2d & CLOSE>=PLmx & ADn,STOCK,double.NaN);AA10.Name="AA10"; AA10.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			 // A close exactly on PLmn, below PLmx, is gold. AA17 and AA18 have the same rule
			 // at MnTK.
			 FormulaData AA11=IF(DALDARA==2d & CLOSE>=PLmn & CLOSE<PLmx & AUp,STOCK,double.NaN);AA11.Name="AA11"; AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			 FormulaData AA12=IF(DALDARA==2d & CLOSE>=PLmn & CLOSE<PLmx & ADn,STOCK,double.NaN);AA12.Name="AA12"; AA12.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			 //Tenkan/Kijun brush
			 FormulaData AA13=IF(DALDARA==3d & CLOSE<MnTK & AUp,STOCK,double.NaN);AA13.Name="AA13"; AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			 FormulaData AA14=IF(DALDARA==3d & CLOSE<MnTK & ADn,STOCK,double.NaN);AA14.Name="AA14"; AA14.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			 FormulaData AA15=IF(DALDARA==3d & CLOSE>=MxTK & AUp,STOCK,double.NaN);AA15.Name="AA15"; AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			 FormulaData AA16=IF(DALDARA==3d & CLOSE>=MxTK & ADn,STOCK,double.NaN);AA16.Name="AA16"; AA16.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			 FormulaData AA17=IF(DALDARA==3d & CLOSE>=MnTK & CLOSE<MxTK & AUp,STOCK,double.NaN); AA17.Name="AA17"; AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			 FormulaData AA18=IF(DALDARA==3d & CLOSE>=MnTK & CLOSE<MxTK & ADn,STOCK,double.NaN);AA18.Name="AA18"; AA18.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			 // This hides the value labels of all eighteen candle series.
			 SETTEXTVISIBLE(AA1,false);SETTEXTVISIBLE(AA2,false);SETTEXTVISIBLE(AA3,false);SETTEXTVISIBLE(AA4,false);
			 SETTEXTVISIBLE(AA5,false);SETTEXTVISIBLE(AA6,false);SETTEXTVISIBLE(AA7,false);SETTEXTVISIBLE(AA8,false);
			 SETTEXTVISIBLE(AA9,false);SETTEXTVISIBLE(AA10,false);SETTEXTVISIBLE(AA11,false);SETTEXTVISIBLE(AA12,false);
			 SETTEXTVISIBLE(AA13,false);SETTEXTVISIBLE(AA14,false);SETTEXTVISIBLE(AA15,false);SETTEXTVISIBLE(AA16,false);
			 SETTEXTVISIBLE(AA17,false);SETTEXTVISIBLE(AA18,false);

			//OUTPUT
			return new FormulaPackage(new FormulaData[]{
			UB4,UB3,UB2,UB1,Cen,LB1,LB2,LB3,LB4,
			TENKAN,KIJUN,CHIKOU,
			SenkouA,SenkouB,FILLRGN1,FILLRGN2,FILLRGN3,FILLRGN4,FILLRGN5,FILLRGN6,
			DD,DD1,WD,FIL1,FIL2,
			Up,Down,Neutral,
			AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18}, "");
		}
		/// <summary>
		/// This is the display name the chart shows.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}

		public override string Description
		{
			get
			{
				return "";
			}
		}
	}
}
