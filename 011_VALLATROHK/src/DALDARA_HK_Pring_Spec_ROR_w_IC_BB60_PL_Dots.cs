/*
 * Builds a chart overlay for the JalveVel Edge scripting host: Run reads bar data through the
 * provider and derives a set of FormulaData series, which are returned together in one
 * FormulaPackage. First come price bands around a shifted typical-price average, Ichimoku lines
 * with shaded regions, and a short pair of averages with a fill between them. A weighted
 * oscillator built from many smoothed ROR terms is plotted next to a zero line. The DALDARA
 * parameter then picks one of three rules that recolour the price bars; each bar series copies
 * STOCK where its condition holds and is NaN elsewhere.
 */
using System.Drawing;
using System.Xml.Serialization;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	[JalveVel.Edge.UserCategoryAttribute("HK")] //this is optional but it puts the formula in a user category.   Users like to do that when have formulas lit this maintain the # that don't really classify in edge categories
	public class DALDARA_HK_Pring_Spec_ROR_w_IC_BB60_PL_Dots :  FormulaBase
	{
/// <summary>
/// Run reads BBN, PZ1, PZ2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA from these fields
/// when it builds the series.
/// </summary>
public
				double N1;

public
				double N2;

public
				double N3;

public
				double TYPE1;

public
				double BBN;

public
				double PZ1;

public
				double PZ2;

public
             double TENKANPERIOD;

public
             double KIJUNPERIOD;

/// <summary>
/// Run compares this with 0 only, so 0 hides the Chikou line and any other value shows it.
/// </summary>
public
             double CHIKOU_PLT;

public
             double DALDARA;

		
		/// <summary>
		/// Registers each tunable value by name with three numeric strings; in every entry the
		/// first lies within the range of the next two, e.g. BBN 60 within 10 to 100.
		/// </summary>
		public DALDARA_HK_Pring_Spec_ROR_w_IC_BB60_PL_Dots()
		{
			AddParam("N1", "5", "2", "200", "", FormulaParamType.REGULAR);
			AddParam("N2", "17", "3", "400", "", FormulaParamType.REGULAR);
			AddParam("N3", "5", "2", "200", "", FormulaParamType.REGULAR);
			AddParam("Type1", "5", "1", "8", "", FormulaParamType.REGULAR);
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.REGULAR);
			AddParam("Pz1", "1", ".8", "3", "", FormulaParamType.REGULAR);
			AddParam("Pz2", "2", "1.8", "4", "", FormulaParamType.REGULAR);
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.REGULAR);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.REGULAR);
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.REGULAR);
			AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.REGULAR);
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Assigned before any series is built, because the price series used below are read
			// through this provider.
			DataProvider = DP;
			
			FormulaData OoHLC = ((H+L+C)/3);
			// REF(...,1) shifts the average back one bar, so with BBN = 60 the MID value on bar
			// 100 averages the typical prices of bars 40 to 99 and excludes the current bar.
			OoHLC=REF(MA(OoHLC,BBN),1);
			OoHLC.Name = "MID";
			OoHLC.SetAttrs("Width3,ColorBlue");

			// The band width is STDP of CLOSE over BBN bars, and it is not shifted. Despite the
			// Dn/Up names, HL lies above MID and LL below: with MID 100, STDP 2, PZ1 1 and PZ2 2,
			// the lines are HL 102, LL 98, HL2 104 and LL2 96.
			FormulaData CsDn = OoHLC + (PZ1 * STDP(CLOSE,BBN));
			CsDn.Name = "HL";
			CsDn.SetAttrs("Width2,ColorBlack");

			FormulaData CsUp = OoHLC - (PZ1 * STDP(CLOSE,BBN));
			CsUp.Name = "LL";
			CsUp.SetAttrs("Width2,ColorBlack");

			FormulaData CsDn2 = OoHLC + (PZ2 * STDP(CLOSE,BBN));
			CsDn2.Name = "HL2";
			CsDn2.SetAttrs("Width2,ColorBlack");

			FormulaData CsUp2 = OoHLC - (PZ2 * STDP(CLOSE,BBN));
			CsUp2.Name = "LL2";
			CsUp2.SetAttrs("Width2,ColorBlack");

			SETTEXTVISIBLE(OoHLC,false);
			SETTEXTVISIBLE(CsDn,false);
			SETTEXTVISIBLE(CsUp,false);
			SETTEXTVISIBLE(CsDn2,false);
			SETTEXTVISIBLE(CsUp2,false);

             // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars; a
             // 9-bar high of 110 and low of 100 gives 105.
             FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
             Tenkan.Name = "Tenkan";
             Tenkan.SetAttrs("ColorCyan");
                
             FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
             Kijun.Name = "Kijun";
             Kijun.SetAttrs("ColorMagenta");
                
             // The negative offset makes REF read the close KIJUNPERIOD bars ahead, so each close
             // is plotted that many bars earlier. The last KIJUNPERIOD bars therefore have no
             // future value to show.
             FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF(C, -KIJUNPERIOD));
             Chikou.Name = "Chikou";
             Chikou.SetAttrs("ColorBlack");

             // Ichimoku中身の色付け
             FormulaData MnTK = MIN(Tenkan, Kijun);
             // The lower and higher of Tenkan and Kijun on each bar; the shading and the
             // DALDARA==3 tests below use them.
             FormulaData MxTK = MAX(Tenkan, Kijun);

             MnTK.Name = "MnTK";
             MxTK.Name = "MxTK";

             FormulaData BLTK = Tenkan >= Kijun;
             FormulaData BRTK = Tenkan < Kijun;
             BLTK.Name = "BLTK";
             BRTK.Name = "BRTK";

             // 雲の塗分け
             FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
             SenkouA.Name = "SenkouA";
             SenkouA.SetAttrs("colorBlue");

             // Both Senkou lines use REF with a positive KIJUNPERIOD, so each bar shows the value
             // computed KIJUNPERIOD bars earlier. SenkouB takes its high-low midpoint over twice
             // that window, which is 52 bars with the default of 26.
             FormulaData SenkouB = REF((HHV(H, KIJUNPERIOD * 2) + LLV(L, KIJUNPERIOD * 2)) / 2, KIJUNPERIOD);
             SenkouB.Name = "SenkouB";
             SenkouB.SetAttrs("Colorred");

             FormulaData MnSAB = MIN(SenkouA, SenkouB);
             FormulaData MxSAB = MAX(SenkouA, SenkouB);
             FormulaData BLSAB = SenkouA >= SenkouB;
             FormulaData BRSAB = SenkouA < SenkouB;
             MnSAB.Name = "MnSAB";
             MxSAB.Name = "MxSAB";
             BLSAB.Name = "BLSAB";
             BRSAB.Name = "BRSAB";

             // The first fill is drawn only where both Tenkan and Kijun sit above the higher
             // Senkou line, and the second only where both sit below the lower one.
             FormulaData AAexp2_ = FILLRGN((MnTK > MxSAB),MnTK,MxSAB);
             AAexp2_.SetAttrs("Brush#307FFF00");
             FormulaData AAexp3_ = FILLRGN((MxTK < MnSAB),MxTK,MnSAB);
             AAexp3_.SetAttrs("Brush#30F4A460");
             FormulaData AAexp4_ = FILLRGN((SenkouA > SenkouB),SenkouA,SenkouB);
             AAexp4_.SetAttrs("Brush#300000FF");
             // Both cloud fills pass SenkouA and SenkouB in the same order, so only the condition
             // decides which fill shades a bar; on bars where the two are equal, neither fills.
             FormulaData AAexp5_ = FILLRGN((SenkouB > SenkouA),SenkouA,SenkouB);
             AAexp5_.SetAttrs("Brush#30FF0000");
             FormulaData AAexp6_ = FILLRGN((Tenkan > Kijun),Tenkan,Kijun);
             AAexp6_.SetAttrs("Brush#3500FFFF");
             FormulaData AAexp7_ = FILLRGN((Kijun > Tenkan),Tenkan,Kijun);
             AAexp7_.SetAttrs("Brush#30FF00FF");

             SETTEXTVISIBLE(Tenkan,false);
             SETTEXTVISIBLE(Kijun,false);
             SETTEXTVISIBLE(Chikou,false);
             SETTEXTVISIBLE(SenkouA,false);
             SETTEXTVISIBLE(SenkouB,false);


             // DD is a 3-bar typical-price average shifted back one bar, and DD1 is the same value
             // one bar older still. WD does the same over 15 bars.
             FormulaData DD= REF(MA((H+L+C)/3,3),1);
			DD.Name = "DD";
			DD.SetAttrs("Width2,ColorDarkGreen");


			FormulaData DD1= REF(DD,1);
			DD1.Name = "DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD= REF(MA((H+L+C)/3,15),1);
			WD.Name = "WD";
			WD.SetAttrs("Width3,ColorRed");

             // PLmx and PLmn are the bounds that the DALDARA==2 rule compares the close against.
             FormulaData PLmx = MAX(DD, DD1);
             PLmx.Name = "PLmx";
             FormulaData PLmn = MIN(DD, DD1);
             PLmn.Name = "PLmn";

			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);


			// The two fills split on whether DD rose or fell from the previous bar; where DD
			// equals DD1, neither fills.
			FormulaData PL_Crs_Gr = FILLRGN((DD>DD1),DD,DD1);
			PL_Crs_Gr.SetAttrs("Brush#5000FF00");
			
			FormulaData PL_Crs_Dk_Gr = FILLRGN((DD<DD1),DD,DD1);
			PL_Crs_Dk_Gr.SetAttrs("Brush#80008000");

			// Twelve ROR terms over 10 to 530 bars, each smoothed by MA, are weighted in four
			// cycles of 1, 2, 3, 4. The weights total 30, and the weighted sum is then multiplied
			// by 100/2485.
			FormulaData Special_Oscillator = (((MA(ROR(C,10),10)*1)+(MA(ROR(C,15),10)*2)+(MA(ROR(C,20),10)*3)+(MA(ROR(C,30),15)*4)+(MA(ROR(C,50),50)*1)+(MA(ROR(C,65),65)*2)+(MA(ROR(C,75),75)*3)+(MA(ROR(C,100),100)*4)+(MA(ROR(C,195),130)*1)+(MA(ROR(C,265),130)*2)+(MA(ROR(C,390),130)*3)+(MA(ROR(C,530),195)*4))*100/2485);
			Special_Oscillator.Name = "SpecK";
			Special_Oscillator.SetAttrs("ColorGreen");

			FormulaData Zero = (0);
			Zero.Name = "Zero";
			Zero.SetAttrs("ColorBlack");




			// Con1 and Con2 split bars on the oscillator's sign, and zero counts as bullish.
			FormulaData Con1 = Special_Oscillator>=0;
			Con1.Name = "Con1";

			FormulaData Con2 = Special_Oscillator<0;
			Con2.Name = "Con2";

			// The rising/falling tests compare with the previous bar. When the value is unchanged,
			// both Con3 and Con4 are false, and no bar from the DALDARA==1 set is drawn for that bar.
			FormulaData Con3 = Special_Oscillator>REF(Special_Oscillator,1);
			Con3.Name = "Con3";

			FormulaData Con4 = Special_Oscillator<REF(Special_Oscillator,1);
			Con4.Name = "Con4";


			// Each bar is flagged 1 in at most one of the four sign-and-slope states; a flat
			// oscillator leaves all four at 0.
			FormulaData BullRise = IF(Con1 & Con3,1,0);
			BullRise.Name = "BullRise";
			BullRise.SetAttrs(" Width2,ColorLime");

			FormulaData BullFall = IF(Con1 & Con4,1,0);
			BullFall.Name = "BullFall";
			BullFall.SetAttrs(" Width2,ColorGreen");


			FormulaData BearFall = IF(Con2 & Con4,1,0);
			BearFall.Name = "BearFall";
			BearFall.SetAttrs(" Width2,ColorRed");

			FormulaData BearRise = IF(Con2 & Con3,1,0);
			BearRise.Name = "BearRise";
			BearRise.SetAttrs(" Width2,ColorDarkRed");



			// Closeup includes an unchanged close, so every bar whose close and previous close are
			// both present falls in exactly one of Closeup and CloseDn.
			FormulaData Closeup = CLOSE >= REF(CLOSE,1);
			Closeup.Name = "Closeup";

			FormulaData CloseDn	= CLOSE < REF(CLOSE,1);
			CloseDn.Name ="CloseDn";
			
			

			// DALDARA selects one of three colouring rules: 1 uses the oscillator sign and slope, 2
			// uses price against the pivot pair, and 3 uses price against Tenkan/Kijun. Any other
			// value draws no coloured bars. Every bar series is NaN outside its own rule, so only
			// one set is visible.
			FormulaData DsAA1 = IF(DALDARA==1 & BullFall==1 & Closeup,STOCK,double.NaN);
			DsAA1.Name ="AA1";
			// In each pair, the Closeup series gets a white brush and the CloseDn series uses its
			// line colour as the brush, so rising or unchanged closes have a white body.
			DsAA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkGreen");

			FormulaData DsAA2 = IF(DALDARA==1 & BullFall==1 & CloseDn,STOCK,double.NaN);
			DsAA2.Name ="AA2";
			DsAA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkGreen,COLORDarkGreen");



			FormulaData UsAA3 = IF(DALDARA==1 & BullRise==1 & Closeup,STOCK,double.NaN);
			UsAA3.Name ="AA3";
			UsAA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLime");

			FormulaData UsAA4 = IF(DALDARA==1 & BullRise==1 & CloseDn,STOCK,double.NaN);
			UsAA4.Name ="AA4";
			UsAA4.SetAttrs("width2,MONOSTOCK,BRUSHLime,COLORLime");



			FormulaData DrAA5 = IF(DALDARA==1 & BearFall==1 & Closeup,STOCK,double.NaN);
			DrAA5.Name ="AA5";
			DrAA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData DrAA6 = IF(DALDARA==1 & BearFall==1 & CloseDn,STOCK,double.NaN);
			DrAA6.Name ="AA6";
			DrAA6.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");



			FormulaData UrAA7 = IF(DALDARA==1 & BearRise==1 & Closeup,STOCK,double.NaN);
			UrAA7.Name ="AA7";
			UrAA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData UrAA8 = IF(DALDARA==1 & BearRise==1 & CloseDn,STOCK,double.NaN);
			UrAA8.Name ="AA8";
			UrAA8.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



			// The bearish test uses < and the neutral test uses >= on PLmn. A close exactly on
			// PLmn, below PLmx, is gold.
			FormulaData NSD = IF(DALDARA==2 & CLOSE<PLmn & Closeup,STOCK,double.NaN);
			NSD.Name ="AA9";
			NSD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData NSU = IF(DALDARA==2 & CLOSE<PLmn & CloseDn,STOCK,double.NaN);
			NSU.Name ="AA10";
			NSU.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



			FormulaData NBD = IF(DALDARA==2 & CLOSE>=PLmx & Closeup,STOCK,double.NaN);
			NBD.Name ="AA11";
			NBD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData NBU = IF(DALDARA==2 & CLOSE>=PLmx & CloseDn,STOCK,double.NaN);
			NBU.Name ="AA12";
			NBU.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");



			// When DD equals DD1, PLmn equals PLmx and this gold range is empty, so every close is
			// red or blue.
			FormulaData NND = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,double.NaN);
			NND.Name ="AA13";
			NND.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData NNU = IF(DALDARA==2 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,double.NaN);
			NNU.Name ="AA14";
			NNU.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			    
			// A close exactly on MnTK, below MxTK, is gold.
			FormulaData KSD = IF(DALDARA==3 & CLOSE<MnTK & Closeup,STOCK,double.NaN);
			KSD.Name ="AA15";
			KSD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData KSU = IF(DALDARA==3 & CLOSE< MnTK & CloseDn,STOCK,double.NaN);
			KSU.Name ="AA16";
			KSU.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");



			FormulaData KBD = IF(DALDARA==3 & CLOSE>=MxTK & Closeup,STOCK,double.NaN);
			KBD.Name ="AA17";
			KBD.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData KBU = IF(DALDARA==3 & CLOSE>=MxTK & CloseDn,STOCK,double.NaN);
			KBU.Name ="AA18";
			KBU.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");


			FormulaData KND = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,double.NaN);
			KND.Name ="AA19";
			KND.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData KNU = IF(DALDARA==3 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,double.NaN);
			KNU.Name ="AA20";
			KNU.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// Turns off text display for every coloured bar series.
			SETTEXTVISIBLE(DsAA1,false);
			SETTEXTVISIBLE(DsAA2,false);
			SETTEXTVISIBLE(UsAA3,false);
			SETTEXTVISIBLE(UsAA4,false);
			SETTEXTVISIBLE(DrAA5,false);
			SETTEXTVISIBLE(DrAA6,false);
			SETTEXTVISIBLE(UrAA7,false);
			SETTEXTVISIBLE(UrAA8,false);
			SETTEXTVISIBLE(NSD,false);
			SETTEXTVISIBLE(NSU,false);
			SETTEXTVISIBLE(NBD,false);
			SETTEXTVISIBLE(NBU,false);
			SETTEXTVISIBLE(NND,false);
			SETTEXTVISIBLE(NNU,false);
			SETTEXTVISIBLE(KSD,false);
			SETTEXTVISIBLE(KSU,false);
			SETTEXTVISIBLE(KBD,false);
			SETTEXTVISIBLE(KBU,false);
			SETTEXTVISIBLE(KND,false);
			SETTEXTVISIBLE(KNU,false);

     // Return the package:
return new FormulaPackage(new FormulaData[] { 
	OoHLC,CsDn,CsUp,CsDn2,CsUp2,Tenkan,Kijun,Chikou,SenkouA,SenkouB,AAexp2_,AAexp3_,AAexp4_,AAexp5_,AAexp6_,AAexp7_,DD,DD1,WD,  PL_Crs_Gr,PL_Crs_Dk_Gr,
	Special_Oscillator,Zero,
	DsAA1,DsAA2,UsAA3,UsAA4,DrAA5,DrAA6,UrAA7,UrAA8
	,NSD,NSU,NBD,NBU,NND,NNU,KSD,KSU,KBD,KBU,KND,KNU }, ""); //Put the trade directions here (AA1, AA2,etc). Are ok if no Trade directions


		}

		//Give the formula a Long Name

		public override string LongName
		{
			// The long name shown for this formula is just "Bands".
			get { return "Bands"; }
		}

		public override string Description
		{
			// The text describes a Type1 price choice from 1 to 8 and lists number triples such as
			// 5/17/5, which matches the N1/N2/N3 defaults.
			get { return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));"+"\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25"; }
		}

	}


}
