/*
 * Builds one chart overlay from the data provider's price series and returns it as a
 * FormulaPackage of 41 series. Run computes three groups in order: price bands around a lagged
 * average, Tenkan/Kijun/Senkou lines with shaded fills, and a short/long average pair with an
 * oscillator. Later groups reuse earlier ones: the mode 2 and mode 3 bar colouring tests the close
 * against the DD pair and the Tenkan/Kijun pair. Run reads the seven public fields, so they must
 * hold their values before it is called.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_ACC_Blue_IC_BB60_PL_Dots : FormulaBase
	{

		/// <summary>
		/// Run uses these as plain numbers. Each has a parameter registered in the constructor
		/// under the same name, though Pz1 and Pz2 differ in case from PZ1 and PZ2.
		/// </summary>
		public double BBN;
		public double PZ1;
		public double PZ2;
		public double TENKANPERIOD;
		public double KIJUNPERIOD;
		public double CHIKOU_PLT;
		
		/// <summary>
		/// Picks the bar colouring: 1 uses the Ost oscillator states, 2 uses the PLmn..PLmx band
		/// and 3 uses the MnTK..MxTK band.
		/// </summary>
		public double DALDARA;
		
		public DALDARA_HK_ACC_Blue_IC_BB60_PL_Dots()
		{
			this.AddParam("BBN", "60", "10", "100", "",FormulaParamType.General);
			this.AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.General);
			this.AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.General);
			this.AddParam("TenkanPeriod", "9", "0", "100", "",FormulaParamType.General);
			this.AddParam("KijunPeriod", "26", "0", "100", "",FormulaParamType.General);
			this.AddParam("Chikou_Plt", "0", "0", "1", "",FormulaParamType.General);
			this.AddParam("DALDARA", "1", "0", "21", "", FormulaParamType.General);
			
		}
		/// <summary>
		/// Assigns DP to DataProvider before anything else, because every series below (H, L, C,
		/// CLOSE, STOCK) is taken from the provider. Nothing is drawn from a series unless it is in
		/// the returned array.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP;
			
			//USE BB TEMPLATE
			
			FormulaData ME=REF(MA((H+L+C)/3,BBN),1);ME.Name="MID";ME.SetAttrs("Width3,ColorBlue");
			// ME is the typical price (H+L+C)/3 passed through MA over BBN bars and REF by 1. For
			// example, with ME=100, STDP=2, PZ1=1 and PZ2=2, the bands sit at 102/98 and 104/96.
			FormulaData UH=ME+PZ1*STDP(CLOSE,BBN);UH.Name="HL";UH.SetAttrs("Width2,ColorBlack");
			FormulaData LH=ME-PZ1*STDP(CLOSE,BBN);LH.Name="LL";LH.SetAttrs("Width2,ColorBlack");
			FormulaData UH2=ME+PZ2*STDP(CLOSE,BBN);UH2.Name="HL2";UH2.SetAttrs("Width2,ColorBlack");
			FormulaData LH2=ME-PZ2*STDP(CLOSE,BBN);LH2.Name="LL2";LH2.SetAttrs("Width2,ColorBlack");
			this.SETTEXTVISIBLE(ME,false);this.SETTEXTVISIBLE(UH,false);this.SETTEXTVISIBLE(LH,false);this.SETTEXTVISIBLE(UH2,false);this.SETTEXTVISIBLE(LH2,false);
			
			//USE ICM TEMPLATE
			
			FormulaData Tankan=(HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2; Tankan.Name="Tenkan"; Tankan.SetAttrs("ColorCyan");
			// Like Tenkan, this is the midpoint of the highest high and lowest low over its
			// window: HHV 20 and LLV 10 give 15.
			FormulaData Kijun=(HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2; Kijun.Name="Kijun"; Kijun.SetAttrs("ColorMagenta");
			// With Chikou_Plt at 0, every value is NaN. Any other value uses the close REF'd by
			// minus KIJUNPERIOD.
			FormulaData Chikou=IF(CHIKOU_PLT==0,double.NaN,REF(C,-KIJUNPERIOD)); Chikou.Name="Chikou"; Chikou.SetAttrs("ColorBlack");
			
			// MnTK and MxTK bound the Tenkan/Kijun pair. The fills and mode 3 test against them.
			FormulaData MnTK=MIN(Tankan,Kijun); MnTK.Name="MnTK";
			FormulaData MxTK=MAX(Tankan,Kijun); MxTK.Name="MxTK";
			(Tankan>=Kijun).Name="BLTK";
			(Tankan<Kijun).Name="BRTK";
			
			FormulaData SenkouA=REF((Tankan+Kijun)/2,KIJUNPERIOD); SenkouA.Name="SenkouA"; SenkouA.SetAttrs("colorBlue");
			// Takes the high/low midpoint over twice the Kijun window (52 bars at the default 26),
			// then REFs it by KIJUNPERIOD, as SenkouA is.
			FormulaData SenkouB=REF((HHV(H,2*KIJUNPERIOD)+LLV(L,2*KIJUNPERIOD))/2,KIJUNPERIOD); SenkouB.Name="SenkouB"; SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB=MIN(SenkouA,SenkouB); MnSAB.Name="MnSAB";
			FormulaData MxSAB=MAX(SenkouA,SenkouB); MxSAB.Name="MxSAB";
			(SenkouA >= SenkouB).Name="BLSAB";
			(SenkouA < SenkouB).Name="BRSAB";
			
			// TKG is shaded only where both Tenkan and Kijun are above both Senkou lines, and TKK
			// only where both are below. Where the lines straddle the span, neither is shaded.
			FormulaData TKG=FILLRGN(MnTK>MxSAB,MnTK,MxSAB); TKG.SetAttrs("Brush#307FFF00");
			FormulaData TKK=FILLRGN(MxTK<MnSAB,MxTK,MnSAB); TKK.SetAttrs("Brush#30F4A460");
			FormulaData SBU=FILLRGN(SenkouA>SenkouB,SenkouA,SenkouB); SBU.SetAttrs("Brush#300000FF");
			FormulaData SBD=FILLRGN(SenkouB>SenkouA,SenkouA,SenkouB); SBD.SetAttrs("Brush#30FF0000");
			FormulaData BLTKMAST=FILLRGN(Tankan>Kijun,Tankan,Kijun); BLTKMAST.SetAttrs("Brush#3500FFFF");
			FormulaData BRTKMAST=FILLRGN(Kijun>Tankan,Tankan,Kijun); BRTKMAST.SetAttrs("Brush#30FF00FF");
			
			this.SETTEXTVISIBLE(Tankan,false);this.SETTEXTVISIBLE(Kijun,false);this.SETTEXTVISIBLE(Chikou,false);
			this.SETTEXTVISIBLE(SenkouA,false);this.SETTEXTVISIBLE(SenkouB,false);
			
			//USE DALDARA TEMPLATE
			
			FormulaData DD=REF(MA((H+L+C)/3,3),1);DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");
			// DD1 is DD one further bar back, so DD>DD1 means the short average rose on that bar.
			FormulaData DD1=REF(DD,1);DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");
			FormulaData WD=REF(MA((H+L+C)/3,15),1);WD.Name="WD";WD.SetAttrs("Width3,ColorRed");
			// For example, DD=10 and DD1=12 give PLmn=10 and PLmx=12.
			FormulaData PLmx=MAX(DD,DD1);PLmx.Name="PLmx";
			FormulaData PLmn=MIN(DD,DD1);PLmn.Name="PLmn";
			
			this.SETTEXTVISIBLE(DD,false); this.SETTEXTVISIBLE(DD1,false); this.SETTEXTVISIBLE(WD,false);
			
			// If DD equals DD1, neither band is filled on that bar.
			FormulaData UPBAND=FILLRGN(DD>DD1,DD,DD1);UPBAND.SetAttrs("Brush#5000FF00");
			FormulaData DNBAND=FILLRGN(DD<DD1,DD,DD1);DNBAND.SetAttrs("Brush#80008000");
			
			// Ost is the 10-bar minus 70-bar average of (H+L)/2, less a 10-bar average of that
			// same difference. A difference of 5 against an average of 3 gives Ost=2.
			FormulaData Ost=MA((H+L)/2,10)-MA((H+L)/2,70)-MA(MA((H+L)/2,10)-MA((H+L)/2,70),10);Ost.Name="Ost";
			FormulaData Con1=Ost>=0;Con1.Name="Con1";
			FormulaData Con2=Ost<0;Con2.Name="Con2";
			// Con3 and Con4 are both false when Ost is unchanged from the previous bar. Mode 1
			// then colours no bar there.
			FormulaData Con3=Ost>REF(Ost,1);Con3.Name="Con3";
			FormulaData Con4=Ost<REF(Ost,1);Con4.Name="Con4";
			// These four series hold 1 or NaN, so the tests below compare them with 1.
			FormulaData BullRise=IF(Con1&Con3,1,double.NaN);BullRise.Name="BullRise";BullRise.SetAttrs("partline,Width2,ColorLime");
			FormulaData BullFall=IF(Con1&Con4,1,double.NaN);BullFall.Name="BullFall";BullFall.SetAttrs("partline,Width2,ColorGreen");
			FormulaData BearFall=IF(Con2&Con4,1,double.NaN);BearFall.Name="BearFall";BearFall.SetAttrs("partline,Width2,ColorDarkRed");
			FormulaData BearRise=IF(Con2&Con3,1,double.NaN);BearRise.Name="BearRise";BearRise.SetAttrs("partline,Width2,ColorRed");
			// An unchanged close counts as Closeup, so Closeup and CloseDn together cover every
			// bar that has a previous close.
			FormulaData Closeup=CLOSE>=REF(CLOSE,1);Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<REF(CLOSE,1);CloseDn.Name="CloseDn";
			// In every mode, an up close gets a white brush and a down close gets a brush in the
			// outline colour.
			FormulaData AA1=IF(DALDARA==1&BullFall==1&Closeup,STOCK,double.NaN);
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");
			FormulaData AA2=IF(DALDARA==1&BullFall==1&CloseDn,STOCK,double.NaN);
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");
			FormulaData AA3=IF(DALDARA==1&BullRise==1&Closeup,STOCK,double.NaN);
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");
			FormulaData AA4=IF(DALDARA==1&BullRise==1&CloseDn,STOCK,double.NaN);
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");
			FormulaData AA5=IF(DALDARA==1&BearFall==1&Closeup,STOCK,double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
			FormulaData AA6=IF(DALDARA==1&BearFall==1&CloseDn,STOCK,double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
			FormulaData AA7=IF(DALDARA==1&BearRise==1&Closeup,STOCK,double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA8=IF(DALDARA==1&BearRise==1&CloseDn,STOCK,double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			
			// Mode 2 colours against the PLmn..PLmx band: red below it, blue at or above its top,
			// gold inside (or on PLmn). A close exactly on PLmn, below PLmx, is gold.
			FormulaData AA9=IF((DALDARA==2)&(CLOSE<PLmn)&Closeup,STOCK,double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA10=IF((DALDARA==2)&(CLOSE<PLmn)&CloseDn,STOCK,double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA11=IF((DALDARA==2)&(CLOSE>=PLmx)&Closeup,STOCK,double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA12=IF((DALDARA==2)&(CLOSE>=PLmx)&CloseDn,STOCK,double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA13=IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&Closeup,STOCK,double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA14=IF((DALDARA==2)&(CLOSE>=PLmn)&(CLOSE<PLmx)&CloseDn,STOCK,double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			// Mode 3 applies the same three-way split to the Tenkan/Kijun band MnTK..MxTK, with
			// the same rule when a close equals MnTK. DALDARA values other than 1, 2 or 3 colour
			// no bars.
			FormulaData AA15=IF((DALDARA==3)&(CLOSE<MnTK)&Closeup,STOCK,double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");
			FormulaData AA16=IF((DALDARA==3)&(CLOSE<MnTK)&CloseDn,STOCK,double.NaN);
			AA16.Name="AA16";
			AA16.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
			FormulaData AA17=IF((DALDARA==3)&(CLOSE>=MxTK)&Closeup,STOCK,double.NaN);
			AA17.Name="AA17";
			AA17.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
			FormulaData AA18=IF((DALDARA==3)&(CLOSE>=MxTK)&CloseDn,STOCK,double.NaN);
			AA18.Name="AA18";
			AA18.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
			FormulaData AA19=IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&Closeup,STOCK,double.NaN);
			AA19.Name="AA19";
			AA19.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
			FormulaData AA20=IF((DALDARA==3)&(CLOSE>=MnTK)&(CLOSE<MxTK)&CloseDn,STOCK,double.NaN);
			AA20.Name="AA20";
			AA20.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");
			
			
			// Hides the value text of all twenty colouring series.
			this.SETTEXTVISIBLE(AA1, false);this.SETTEXTVISIBLE(AA2, false);this.SETTEXTVISIBLE(AA3, false);
			this.SETTEXTVISIBLE(AA4, false); this.SETTEXTVISIBLE(AA5, false); this.SETTEXTVISIBLE(AA6, false);
			this.SETTEXTVISIBLE(AA7, false);this.SETTEXTVISIBLE(AA8, false);this.SETTEXTVISIBLE(AA9, false);
			this.SETTEXTVISIBLE(AA10, false);this.SETTEXTVISIBLE(AA11, false);this.SETTEXTVISIBLE(AA12, false);
			this.SETTEXTVISIBLE(AA13, false); this.SETTEXTVISIBLE(AA14, false); this.SETTEXTVISIBLE(AA15, false);
			this.SETTEXTVISIBLE(AA16, false);this.SETTEXTVISIBLE(AA17, false);this.SETTEXTVISIBLE(AA18, false);
			this.SETTEXTVISIBLE(AA19, false);this.SETTEXTVISIBLE(AA20, false);
			
			// Intermediate series such as Ost, Con1..Con4, the four state series, PLmx, PLmn, MnTK
			// and MxTK are left out; they only feed the returned ones.
			return new FormulaPackage(new FormulaData[]{ME,UH,LH,UH2,LH2,Tankan, Kijun, Chikou,
			                           SenkouA, SenkouB, TKG, TKK, SBU, SBD,BLTKMAST, BRTKMAST,
			                           DD, DD1, WD, UPBAND, DNBAND, AA1, AA2, AA3, AA4, AA5, AA6, AA7,
			                           AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18,AA19,AA20}, "");
			
		}

		/// <summary>
		/// Returns the fixed name "Clouds".
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Clouds";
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
