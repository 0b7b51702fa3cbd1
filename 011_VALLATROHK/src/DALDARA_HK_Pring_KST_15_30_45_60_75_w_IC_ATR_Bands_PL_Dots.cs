/*
 * Builds a chart overlay from price bars: volatility bands around a twice-smoothed typical price,
 * an Ichimoku-style Tenkan, Kijun, Senkou and Chikou layout with filled regions, a pair of short
 * lagged typical-price averages, and optional bar recolouring. Run computes every series from the
 * data provider in one pass. It names and styles each series with Name and SetAttrs strings and
 * returns the plotted ones in a FormulaPackage. The DALDARA parameter picks which test drives the
 * recolouring: the sign and slope of a KST sum, the close against the two short averages, or the
 * close against Tenkan and Kijun.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.Drawing;
using System;

namespace VALLATRO.HK
{
	/// <summary>
	/// Registered under the "HK" category. Run produces every plotted series, and LongName and
	/// Description supply the indicator's text.
	/// </summary>
	[UserCategoryAttribute("HK")]
	public class DALDARA_HK_Pring_KST_15_30_45_60_75_w_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Public fields named after the parameters registered in the constructor. Run reads BBN,
		/// TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT and DALDARA as plain doubles.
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
		/// <summary>
		/// Registers eleven parameters. Each call passes a name, three numeric strings, an empty
		/// string and the DEFAULT type.
		/// </summary>
		public DALDARA_HK_Pring_KST_15_30_45_60_75_w_IC_ATR_Bands_PL_Dots()
		{
			AddParam("N1" ,"5" ,"2" ,"200" ,"" , FormulaParamType.DEFAULT);// Momentum for KST Macro cycle
			AddParam("N2" ,"17" ,"3" ,"400" ,"" , FormulaParamType.DEFAULT);// Momentum for KST Intermediate cycle
			AddParam("N3" ,"5" ,"2" ,"200" ,"" , FormulaParamType.DEFAULT);// Momentum for KST Micro cycle
			AddParam("Type1" ,"5" ,"1" ,"8" ,"" , FormulaParamType.DEFAULT);// choose 1= OPEN,2=HIGH,3=Low,4=Close,5=(open+close)/2,6=(high+low)/2,7=(high+low+close)/3,8=(open+high+low+close)/4
			AddParam("BBN" ,"60" ,"10" ,"100" ,"" , FormulaParamType.DEFAULT);// Bands Period
			AddParam("Pz1" ,"1" ,".8" ,"3" ,"" , FormulaParamType.DEFAULT);// 1st Ratio For Lower Bands and ATRZ
			AddParam("Pz2" ,"2" ,"1.8" ,"4" ,"" , FormulaParamType.DEFAULT);// 2d Ratio For LOwer Bands
			AddParam("TenkanPeriod" ,"9" ,"0" ,"100" ,"" , FormulaParamType.DEFAULT);// Tenkan Period
			AddParam("KijunPeriod" ,"26" ,"0" ,"100" ,"" , FormulaParamType.DEFAULT);// Kijun Period
			AddParam("Chikou_Plt" ,"0" ,"0" ,"1" ,"" , FormulaParamType.DEFAULT);// Chikou Switch 1 for On 0 for 0ff
			// Run compares DALDARA with ==, so only exactly 1, 2 or 3 selects a mode. Any other
			// value, fractional ones included, leaves every bar its normal colour.
			AddParam("DALDARA" , "1" , "0" , "3" , "" ,FormulaParamType.DEFAULT);// Choose Method of DALDARA 1 =KST , 2=Bands , 3=IC,0=Default No DALDARA
		}

		public override FormulaPackage Run(IDataProvider DP)
		{
			this.DataProvider = DP; // this is a must for initializing the data
			// Typical price (H+L+C)/3 is averaged over BBN bars and then taken one bar back with
			// REF, so each bar's centre comes from the previous bar's average. Base smooths this
			// again over a fixed 60 bars.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1);
			MID.Name = "MID";
			MID.SetAttrs("Width3" + ',' + "ColorBlue");
			FormulaData Base = MA(MID, 60);
			Base.Name = "Base";
			// The volatility unit is ATR over 10 bars, smoothed over 60 bars into TR. Every band
			// is Base plus or minus a fixed multiple of TR, so the bands stay symmetric about Cen.
			FormulaData A = 1 * ATR(10);
			A.Name = "A";
			FormulaData TR = MA(A, 60);
			TR.Name = "TR";
			// With Base 100 and TR 2 the upper bands are UB1 103.236, UB2 105.236, UB3 108.5 and
			// UB4 113.7. LB1 to LB4 mirror them at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name = "UB4";
			UB4.SetAttrs("width2" + ',' + "colorGray" + "");
			SETTEXTVISIBLE(UB4 , false);
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name = "UB3";
			UB3.SetAttrs("width2" + ',' + "ColorOrange" + "");
			SETTEXTVISIBLE(UB3 , false);
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name = "UB2";
			UB2.SetAttrs("width2" + ',' + "ColorGray" + "");
			SETTEXTVISIBLE(UB2 , false);
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name = "UB1";
			UB1.SetAttrs("width2" + ',' + "ColorOrange" + "");
			SETTEXTVISIBLE(UB1 , false);
			// Cen plots Base's values under its own name and style, and Base itself is not in the
			// returned package.
			FormulaData Cen = Base.Clone();
			Cen.Name = "Cen";
			Cen.SetAttrs("Width3" + ',' + "ColorBlue");
			SETTEXTVISIBLE(Cen , false);
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name = "LB1";
			LB1.SetAttrs("width2" + ',' + "ColorOrange" + "");
			SETTEXTVISIBLE(LB1 , false);
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name = "LB2";
			LB2.SetAttrs("width2" + ',' + "ColorGray" + "");
			SETTEXTVISIBLE(LB2 , false);
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name = "LB3";
			LB3.SetAttrs("width2" + ',' + "ColorOrange" + "");
			SETTEXTVISIBLE(LB3 , false);
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name = "LB4";
			LB4.SetAttrs("width2" + ',' + "ColorGray" + "");
			SETTEXTVISIBLE(LB4 , false);
			// Tenkan and Kijun are each the midpoint of the highest high and the lowest low over
			// their own window length.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD)) / 2;
			Tenkan.Name = "Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD)) / 2;
			Kijun.Name = "Kijun";
			Kijun.SetAttrs("ColorMagenta");
			// Any CHIKOU_PLT other than 0 switches the line on. REF gets the negative offset
			// -KIJUNPERIOD, so it reaches forward rather than back like the positive offsets
			// elsewhere.
			FormulaData Chikou = IF((CHIKOU_PLT == 0),(FormulaData)Double.NaN, REF(C, -KIJUNPERIOD));
			Chikou.Name = "Chikou";
			Chikou.SetAttrs("ColorBlack");
			// MnTK and MxTK are the lower and higher of Tenkan and Kijun on each bar. They bound
			// the gold zone in mode 3 and the fills against the Senkou lines.
			FormulaData MnTK = MIN(Tenkan , Kijun);
			MnTK.Name = "MnTK";
			FormulaData MxTK = MAX(Tenkan , Kijun);
			MxTK.Name = "MxTK";
			(Tenkan >= Kijun).Name = "BLTK";
			(Tenkan < Kijun).Name = "BRTK";
			// SenkouA is the Tenkan/Kijun midpoint taken KIJUNPERIOD bars back. SenkouB is the
			// high/low midpoint over twice that window, 52 bars with the default 26, shifted back
			// by the same amount.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name = "SenkouA";
			SenkouA.SetAttrs("colorBlue");
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name = "SenkouB";
			SenkouB.SetAttrs("Colorred");
			FormulaData MnSAB = MIN(SenkouA , SenkouB);
			MnSAB.Name = "MnSAB";
			FormulaData MxSAB = MAX(SenkouA , SenkouB);
			MxSAB.Name = "MxSAB";
			(SenkouA >= SenkouB).Name = "BLSAB";
			(SenkouA < SenkouB).Name = "BRSAB";
			// CLOUDUPDN fills only where the lower of Tenkan and Kijun is above the higher Senkou
			// line, so both sit above the cloud. CLOUDDNUP fills only where both sit below it, and
			// when the pairs overlap neither fills.
			FormulaData CLOUDUPDN = FILLRGN((MnTK > MxSAB),MnTK , MxSAB);
			CLOUDUPDN.SetAttrs("Brush#307FFF00");
			FormulaData CLOUDDNUP = FILLRGN((MxTK < MnSAB),MxTK , MnSAB);
			CLOUDDNUP.SetAttrs("Brush#30F4A460");
			// CLOUDA and CLOUDB colour the space between SenkouA and SenkouB according to which is
			// higher. CLOUDC and CLOUDD do the same for Tenkan and Kijun, and on bars where a pair
			// is equal neither of its fills applies.
			FormulaData CLOUDA = FILLRGN((SenkouA > SenkouB),SenkouA , SenkouB);
			CLOUDA.SetAttrs("Brush#300000FF");
			FormulaData CLOUDB = FILLRGN((SenkouB > SenkouA),SenkouA , SenkouB);
			CLOUDB.SetAttrs("Brush#30FF0000");
			FormulaData CLOUDC = FILLRGN((Tenkan > Kijun),Tenkan , Kijun);
			CLOUDC.SetAttrs("Brush#3500FFFF");
			FormulaData CLOUDD = FILLRGN((Kijun > Tenkan),Tenkan , Kijun);
			CLOUDD.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan , false);
			SETTEXTVISIBLE(Kijun , false);
			SETTEXTVISIBLE(Chikou , false);
			SETTEXTVISIBLE(SenkouA , false);
			SETTEXTVISIBLE(SenkouB , false);
			// Tp is a 3-bar typical-price average taken one bar back, and Tp1 is Tp one further
			// bar back, so the pair shows the short average's latest step. Tp3 is a 15-bar average
			// with the same one-bar lag.
			FormulaData Tp = REF(MA((H + L + C) / 3, 3), 1);
			Tp.Name = "DD";
			Tp.SetAttrs("Width2" + ',' + "ColorDarkGreen");
			FormulaData Tp1 = REF(Tp, 1);
			Tp1.Name = "DD1";
			Tp1.SetAttrs("Width2" + ',' + "ColorDarkGreen");
			FormulaData Tp3 = REF(MA((H + L + C) / 3, 15), 1);
			Tp3.Name = "WD";
			Tp3.SetAttrs("Width3" + ',' + "ColorRed");
			// PLmx and PLmn bracket that step for mode 2. For example, Tp 101 and Tp1 99 give PLmx
			// 101 and PLmn 99.
			FormulaData PLmx = MAX(Tp , Tp1);
			PLmx.Name = "PLmx";
			FormulaData PLmn = MIN(Tp , Tp1);
			PLmn.Name = "PLmn";
			SETTEXTVISIBLE(Tp , false);
			SETTEXTVISIBLE(Tp1 , false);
			SETTEXTVISIBLE(Tp3 , false);
			// CLOUD5 fills between the two short averages while Tp is above Tp1, and CLOUD6 while
			// it is below.
			FormulaData CLOUD5 = FILLRGN((Tp > Tp1),Tp , Tp1);
			CLOUD5.SetAttrs("Brush#5000FF00");
			FormulaData CLOUD6 = FILLRGN((Tp < Tp1),Tp , Tp1);
			CLOUD6.SetAttrs("Brush#80008000");
			// Five smoothed rate series with periods 15 to 75 are weighted 1 to 5 and divided by
			// 15, the sum of the weights, so KST is a weighted average. If every smoothed term
			// were 2, KST would be (2+4+6+8+10)/15 = 2.
			FormulaData KST = ((EMA(ROR(C , 15) , 15) * 1 + EMA(ROR(C , 30) , 30) * 2 + EMA(ROR(C , 45) , 45) * 3 + EMA(ROR(C , 60) , 60) * 4 + EMA(ROR(C , 75) , 75) * 5) / 15);
			KST.Name = "KST";
			FormulaData CONDPOS = KST >= 0;
			CONDPOS.Name = "Con1";
			FormulaData CONDNEG = KST < 0;
			CONDNEG.Name = "Con2";
			// A bar where KST equals its previous value is neither rising nor falling, so none of
			// the four states below is 1 and mode 1 leaves that bar uncoloured. A KST of exactly 0
			// counts as positive.
			FormulaData CONDINC = KST > REF(KST, 1);
			CONDINC.Name = "Con3";
			FormulaData CONDDEC = KST < REF(KST, 1);
			CONDDEC.Name = "Con4";
			FormulaData BULLRISE = IF(CONDPOS & CONDINC, 1, 0);
			BULLRISE.Name = "BullRise";
			BULLRISE.SetAttrs(" Width2" + ',' + "ColorLime" + "");
			FormulaData BULLFALL = IF(CONDPOS & CONDDEC, 1, 0);
			BULLFALL.Name = "BullFall";
			BULLFALL.SetAttrs(" Width2" + ',' + "ColorGreen" + "");
			FormulaData BEARFALL = IF(CONDNEG & CONDDEC, 1, 0);
			BEARFALL.Name = "BearFall";
			BEARFALL.SetAttrs(" Width2" + ',' + "ColorRed" + "");
			FormulaData BEARRISE = IF(CONDNEG & CONDINC, 1, 0);
			BEARRISE.Name = "BearRise";
			BEARRISE.SetAttrs(" Width2" + ',' + "ColorDarkRed" + "");
			// Ties count as up: a close equal to the previous close is CloseUP. In every mode, up
			// closes get a white brush with the state's outline colour, and down closes get a
			// brush matching the outline.
			FormulaData CloseUP = CLOSE >= REF(CLOSE, 1);
			CloseUP.Name = "Closeup";
			FormulaData CloseDN = CLOSE < REF(CLOSE, 1);
			CloseDN.Name = "CloseDn";
			// Each bar recolour is the price series where its condition holds and NaN elsewhere,
			// so only one of AA1 to AA20 paints a given bar. With DALDARA 0 every one of them is NaN
			// and the bars keep their normal colours.
			FormulaData AA1 = IF((DALDARA == 1) & BULLFALL == 1 & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA1.Name = "AA1";
			AA1.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORDarkGreen" + "");
			FormulaData AA2 = IF((DALDARA == 1) & BULLFALL == 1 & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA2.Name = "AA2";
			AA2.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHDarkGreen" + ',' + "COLORDarkGreen" + "");
			FormulaData AA3 = IF((DALDARA == 1) & BULLRISE == 1 & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA3.Name = "AA3";
			AA3.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORLime" + "");
			FormulaData AA4 = IF((DALDARA == 1) & BULLRISE == 1 & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA4.Name = "AA4";
			AA4.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHLime" + ',' + "COLORLime" + "");
			FormulaData AA5 = IF((DALDARA == 1) & BEARFALL == 1 & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA5.Name = "AA5";
			AA5.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORDarkRed" + "");
			FormulaData AA6 = IF((DALDARA == 1) & BEARFALL == 1 & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA6.Name = "AA6";
			AA6.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHDarkRed" + ',' + "COLORDarkRed" + "");
			FormulaData AA7 = IF((DALDARA == 1) & BEARRISE == 1 & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA7.Name = "AA7";
			AA7.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORRed" + "");
			FormulaData AA8 = IF((DALDARA == 1) & BEARRISE == 1 & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA8.Name = "AA8";
			AA8.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHRed" + ',' + "COLORRed" + "");
			// Mode 2 colours a close below PLmn red, one at or above PLmx blue, and one in between
			// gold. With PLmx 101 and PLmn 99, closes of 98.5, 100 and 101 come out red, gold and
			// blue. When Tp equals Tp1 the gold range is empty.
			FormulaData AA9 = IF((DALDARA == 2) & CLOSE < PLmn & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA9.Name = "AA9";
			AA9.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORRed" + "");
			FormulaData AA10 = IF((DALDARA == 2) & CLOSE < PLmn & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA10.Name = "AA10";
			AA10.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHRed" + ',' + "COLORRed" + "");
			FormulaData AA11 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA11.Name = "AA11";
			AA11.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORBlue" + "");
			FormulaData AA12 = IF((DALDARA == 2) & CLOSE >= PLmx & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA12.Name = "AA12";
			AA12.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHBlue" + ',' + "COLORBlue" + "");
			// A close exactly on PLmn, below PLmx, is gold; the same applies to MnTK in mode 3.
			FormulaData AA13 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA13.Name = "AA13";
			AA13.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORGold" + "");
			FormulaData AA14 = IF((DALDARA == 2) & CLOSE >= PLmn & CLOSE < PLmx & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA14.Name = "AA14";
			AA14.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHGold" + ',' + "COLORGold" + "");
			// Mode 3 applies the same red, blue and gold split, this time to the close against
			// MnTK and MxTK.
			FormulaData AA15 = IF((DALDARA == 3) & CLOSE < MnTK & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA15.Name = "AA15";
			AA15.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORRed" + "");
			FormulaData AA16 = IF((DALDARA == 3) & CLOSE < MnTK & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA16.Name = "AA16";
			AA16.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHRed" + ',' + "COLORRed" + "");
			FormulaData AA17 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA17.Name = "AA17";
			AA17.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORBlue" + "");
			FormulaData AA18 = IF((DALDARA == 3) & CLOSE >= MxTK & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA18.Name = "AA18";
			AA18.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHBlue" + ',' + "COLORBlue" + "");
			FormulaData AA19 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseUP,STOCK ,(FormulaData)Double.NaN);
			AA19.Name = "AA19";
			AA19.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHWhite" + ',' + "COLORGold" + "");
			FormulaData AA20 = IF((DALDARA == 3) & CLOSE >= MnTK & CLOSE < MxTK & CloseDN,STOCK ,(FormulaData)Double.NaN);
			AA20.Name = "AA20";
			AA20.SetAttrs("width2" + ',' +"MONOSTOCK" + ',' +"BRUSHGold" + ',' + "COLORGold" + "");
			SETTEXTVISIBLE(AA1 , false);
			SETTEXTVISIBLE(AA2 , false);
			SETTEXTVISIBLE(AA3 , false);
			SETTEXTVISIBLE(AA4 , false);
			SETTEXTVISIBLE(AA5 , false);
			SETTEXTVISIBLE(AA6 , false);
			SETTEXTVISIBLE(AA7 , false);
			SETTEXTVISIBLE(AA8 , false);
			SETTEXTVISIBLE(AA9 , false);
			SETTEXTVISIBLE(AA10 , false);
			SETTEXTVISIBLE(AA11 , false);
			SETTEXTVISIBLE(AA12 , false);
			SETTEXTVISIBLE(AA13 , false);
			SETTEXTVISIBLE(AA14 , false);
			SETTEXTVISIBLE(AA15 , false);
			SETTEXTVISIBLE(AA16 , false);
			SETTEXTVISIBLE(AA17 , false);
			SETTEXTVISIBLE(AA18 , false);
			SETTEXTVISIBLE(AA19 , false);
			SETTEXTVISIBLE(AA20 , false);
			// Only the series in this array are returned. MID, TR, KST, the condition series and
			// the min/max helpers reach the chart only through the series built from them.
			return new FormulaPackage(new FormulaData[] { UB4 , UB3 , UB2 , UB1 , Cen , LB1 , LB2 , LB3 , LB4 , Tenkan , Kijun , Chikou , SenkouA , SenkouB , CLOUDC , CLOUDD , CLOUDA , CLOUDB , CLOUDDNUP , CLOUDUPDN , Tp , Tp1 , Tp3 , CLOUD5 , CLOUD6 , AA1 , AA2 , AA3 , AA4 , AA5 , AA6 , AA7 , AA8 , AA9 , AA10 , AA11 , AA12 , AA13 , AA14 , AA15 , AA16 , AA17 , AA18 , AA19 , AA20 }, "");

		}
		/// <summary>
		/// The short display name is returned as a fixed string.
		/// </summary>
		public override string LongName
		{
			get
			{
				return "Bands";
			}
		}
		/// <summary>
		/// Fixed text: a Price formula spelled out for Type1 values 1 to 8, then parameter
		/// combinations in slash-separated form. The string is returned as it stands and does not
		/// feed into Run.
		/// </summary>
		public override string Description
		{
			get
			{
				return "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\n" + "" +
"Possible combos:\n" +
"5/17/5_\n" +
"5/35/5\n" +
"_10/70/10_\n" +
"4/34/4_\n" +
"25/85/25\n" +
"_25/175/25" +
"";
			}
		}
	}
}
