/*
 * Builds one chart overlay from price bars. It draws nine bands around a 60-bar average of a
 * shifted typical-price average, spaced by multiples of a 60-bar average of a 10-bar ATR. It also
 * draws tenkan, kijun, chikou and senkou lines with shaded regions, and a short typical-price
 * average pair with its own shading. It then colors price bars by a rule chosen with DALDARA: 1 to
 * 21 use twenty smoothed buying-pressure flags, 22 uses the short average pair, and 23 uses tenkan
 * and kijun. All work happens in Run, which reads the fields the constructor registers as
 * parameters and returns one FormulaPackage of series.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
	/// <summary>
	/// Summary description for DALDARA_HK_3_Thru_60_with_IC_and_ATR_Bands_With_PL_Dots.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		// Declare formula params here
		public double BBN;
		public double P1;
		public double P2;
		/// <summary>
		/// Window for the highest high and lowest low that give tenkan; defaults to 9.
		/// </summary>
		public double TENKANPERIOD;
		/// <summary>
		/// Sets the kijun window, the shift of both senkou lines and of chikou, and half the senkou
		/// B window, so the default 26 gives a 52-bar senkou B window.
		/// </summary>
		public double KIJUNPERIOD;
		/// <summary>
		/// Run compares this with exactly 0: the default 0 leaves chikou all NaN, and any other
		/// value draws it.
		/// </summary>
		public double CHIKOU_PLT;
		/// <summary>
		/// Picks the bar-coloring rule by exact equality, so a value outside 1 to 23, or a fraction
		/// such as 2.5, matches no rule and every aa series stays NaN.
		/// </summary>
		public double DALDARA;

		public override FormulaPackage Run(IDataProvider DP)
		{
			// Stored on the base before any price series below is built.
			DataProvider = DP;

			// Typical price (H+L+C)/3 averaged over BBN bars, then shifted by one bar with REF;
			// BBN defaults to 60 and is limited to 10 to 100.
			FormulaData mid = REF(MA(( H + L + C ) / 3.0, BBN ), 1);
			mid.Name="MID";
			mid.SetAttrs("Width3,ColorBlue");

			// Base is a second 60-bar average taken over mid, and it is the center for all eight
			// bands; Cen is drawn from a clone of it.
			FormulaData bcl = MA( mid, 60 );
			bcl.Name="Base";

			FormulaData atr = 1 * this.ATR(10);
			atr.Name="A";

			
			// Band spacing unit: a 60-bar average of the 10-bar ATR, shared by every offset below.
			FormulaData myTR = MA( atr, 60 );
			myTR.Name="TR";

			
			
			// UB = UpperBand
			FormulaData ub4 = bcl + 6.85 * myTR;
			// Offsets are plus and minus 1.618, 2.618, 4.25 and 6.85 units; with Base 100 and TR
			// 2, UB1 to UB4 are 103.236, 105.236, 108.5 and 113.7, and LB1 to LB4 mirror them at
			// 96.764, 94.764, 91.5 and 86.3.
			ub4.Name = "UB4";
			ub4.SetAttrs("width2,colorGray");
			// Every returned line gets this call to hide its value text; the fills are the only
			// returned series that do not.
			SETTEXTVISIBLE(ub4, false);

			FormulaData ub3 = bcl + 4.25 * myTR;
			ub3.Name = "UB3";
			ub3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub3, false);

			FormulaData ub2 = bcl + 2.618 * myTR;
			ub2.Name = "UB2";
			ub2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(ub2, false);

			FormulaData ub1 = bcl + 1.618 * myTR;
			ub1.Name = "UB1";
			ub1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(ub1, false);
			
			FormulaData cen = (bcl.Clone());
			cen.Name = "Cen";
			cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(cen, false);

			FormulaData lb1 = bcl - 1.618 * myTR;
			lb1.Name = "LB1";
			lb1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb1, false);

			FormulaData lb2 = bcl - 2.618 * myTR;
			lb2.Name = "LB2";
			lb2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb2, false);

			FormulaData lb3 = bcl - 4.25 * myTR;
			lb3.Name = "LB3";
			lb3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(lb3, false);

			FormulaData lb4 = bcl - 6.85 * myTR;
			lb4.Name = "LB4";
			lb4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(lb4, false);
			
			// End ATR Bands
			//
			// Begin IC stuff
			FormulaData tenkan = (HHV(H,TENKANPERIOD)+LLV(L,TENKANPERIOD))/2.0;
			// Tenkan and kijun are each the midpoint of the highest high and lowest low over their
			// window; a 9-bar high of 110 and low of 100 give a tenkan of 105.
			tenkan.Name = "Tenkan";
			tenkan.SetAttrs("ColorCyan");

			FormulaData kijun = (HHV(H,KIJUNPERIOD)+LLV(L,KIJUNPERIOD))/2.0;
			kijun.Name = "Kijun";
			kijun.SetAttrs("ColorMagenta");

			// CHIKOU_PLT == 0 is a single bool rather than a per-bar test, so the whole series is
			// either NaN or the close shifted by -KIJUNPERIOD, the opposite sign from the positive
			// REF shifts used elsewhere.
			FormulaData chikou = IF(CHIKOU_PLT==0 , Double.NaN ,REF(C,-KIJUNPERIOD));
			chikou.Name = "Chikou";
			chikou.SetAttrs("ColorBlack");
			
		
			// TENKAN/KIJUN CLOUD
			FormulaData MnTK = MIN(tenkan,kijun);
			// MnTK and MxTK bound the tenkan/kijun pair; fill1 and fill2 compare them with the
			// senkou bounds, and the DALDARA 23 rules test the close against them.
			MnTK.Name = "MnTK";

			FormulaData MxTK = MAX(tenkan,kijun);
			MxTK.Name = "MxTK";

			FormulaData BLTK = (tenkan>= kijun);
			BLTK.Name = "BLTK";

			FormulaData BRTK = (tenkan<  kijun);
			BRTK.Name = "BRTK";

			// KUMO CLOUD
			FormulaData senkou_a = REF((tenkan+kijun)/2.0,KIJUNPERIOD);
			// Senkou A is the tenkan/kijun midpoint shifted by KIJUNPERIOD bars; senkou B is the
			// midpoint of the 2*KIJUNPERIOD high/low range, shifted by the same amount.
			senkou_a.Name = "SenkouA";
			senkou_a.SetAttrs("colorBlue");

			FormulaData senkou_b = REF((HHV(H,2*KIJUNPERIOD) + LLV(L,2*KIJUNPERIOD)) /2.0, KIJUNPERIOD);
			senkou_b.Name = "SenkouB";
			senkou_b.SetAttrs("Colorred");

			FormulaData MnSAB = MIN(senkou_a,senkou_b);
			MnSAB.Name = "MnSAB";

			FormulaData MxSAB = MAX(senkou_a,senkou_b);
			MxSAB.Name = "MxSAB";
	
			FormulaData BLSAB = (senkou_a>= senkou_b);
			BLSAB.Name = "BLSAB";
			
			FormulaData BRSAB = (senkou_a<  senkou_b);
			BRSAB.Name = "BRSAB";

			// --- clouds fill
			FormulaData fill1 = FILLRGN(MnTK> MxSAB, MnTK, MxSAB);
			// fill1 shades only where the lower of tenkan and kijun is above the higher senkou
			// line, so the whole pair sits above the cloud; fill2 is the mirror case below it, and
			// where the pair overlaps the cloud neither fills.
			fill1.SetAttrs("Brush#307FFF00");	// Chartreuse

			FormulaData fill2 = FILLRGN(MxTK< MnSAB, MxTK, MnSAB);
			fill2.SetAttrs("Brush#30F4A460");	// SandyBrown
				
			// fill3 and fill4 color the cloud by which senkou line is higher, and fill5 and fill6
			// do the same for tenkan and kijun; bars where the two lines are equal get neither
			// fill.
			FormulaData fill3 = FILLRGN(senkou_a > senkou_b, senkou_a, senkou_b);
			fill3.SetAttrs("Brush#300000FF");	// blue

			FormulaData fill4 = FILLRGN(senkou_b > senkou_a, senkou_a, senkou_b);
			fill4.SetAttrs("Brush#30FF0000");	// red
				
			FormulaData fill5 = FILLRGN(tenkan > kijun, tenkan, kijun);
			fill5.SetAttrs("Brush#3500FFFF");	// Cyan

			FormulaData fill6 = FILLRGN(kijun > tenkan, tenkan, kijun);
			fill6.SetAttrs("Brush#30FF00FF");	// Magenta

			SETTEXTVISIBLE(tenkan, false);
			SETTEXTVISIBLE(kijun, false);
			SETTEXTVISIBLE(chikou, false);
			SETTEXTVISIBLE(senkou_a, false);
			SETTEXTVISIBLE(senkou_b, false);
			// End IC Stuff

			// Begin PL Dots
			FormulaData dd = REF(MA( ( H + L + C ) / 3, 3 ), 1);
			// DD is a 3-bar typical-price average shifted by one bar, and DD1 is DD shifted by one
			// more, so the pair compares consecutive values of one average; WD is the same
			// construction with 15 bars.
			dd.Name="DD";
			dd.SetAttrs("Width2,ColorDarkGreen");

			FormulaData dd1 = REF( dd,1 );
			dd1.Name="DD1";
			dd1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData wd = REF(MA(( H + L + C ) / 3,15), 1);
			wd.Name="WD";
			wd.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn are the larger and smaller of DD and DD1 on each bar, so PLmn never
			// exceeds PLmx; the DALDARA 22 rules test the close against them.
			FormulaData plmx = MAX(dd,dd1);
			plmx.Name="PLmx";

			FormulaData plmn = MIN(dd,dd1);
			plmn.Name="PLmn";
						
			SETTEXTVISIBLE(dd, false);
			SETTEXTVISIBLE(dd1, false);
			SETTEXTVISIBLE(wd, false);

			//PL fill
			FormulaData fill18 = FILLRGN(dd>dd1,dd,dd1);
			// The lighter green covers bars where DD is above DD1 and the darker green bars where
			// it is below; bars where they are equal get no fill.
			fill18.SetAttrs("Brush#5000FF00"); 

			FormulaData fill19 = FILLRGN(dd<dd1,dd,dd1);
			fill19.SetAttrs("Brush#80008000");
			//End PL Dots
			
			// ADVANCING PERCENTAGES
			//(H-O+(C-L))/(H-L)/2*100
			FormulaData a1 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 3), 2), 2) > 50,1 , 0);
			// Each bar scores (H-O + C-L)/(H-L)/2*100, which lies between 0 and 100 because both
			// terms lie between 0 and the range; O 10, H 12, L 9, C 11 scores (2+2)/3/2*100, about
			// 66.7, and a bar with no range takes 50 instead of the division result.
			a1.Name="A1";

			FormulaData a2 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 6), 2), 2) > 50,1 , 0);
			// A1 to A20 differ only in the first average window, 3 to 60 in steps of 3; each flag
			// is 1 when the score, averaged over that window and then twice more over 2 bars, is
			// above 50, and 0 otherwise, including exactly 50.
			a2.Name="A2";

			FormulaData a3 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 9), 2), 2) > 50,1 , 0);
			a3.Name="A3";

			FormulaData a4 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 12), 2), 2) > 50,1 , 0);
			a4.Name="A4";

			FormulaData a5 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 15), 2), 2) > 50,1 , 0);
			a5.Name="A5";

			FormulaData a6 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 18), 2), 2) > 50,1 , 0);
			a6.Name="A6";
			
			FormulaData a7 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 21), 2), 2) > 50,1 , 0);
			a7.Name="A7";
			
			FormulaData a8 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 24), 2), 2) > 50,1 , 0);
			a8.Name="A8";

			FormulaData a9 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 27), 2), 2) > 50,1 , 0);
			a9.Name="A9";

			FormulaData a10 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 30), 2), 2) > 50,1 , 0);
			a10.Name="A10";

			FormulaData a11 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 33), 2), 2) > 50,1 , 0);
			a11.Name="A11";

			FormulaData a12 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 36), 2), 2) > 50,1 , 0);
			a12.Name="A12";

			FormulaData a13 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 39), 2), 2) > 50,1 , 0);
			a13.Name="A13";

			FormulaData a14 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 42), 2), 2) > 50,1 , 0);
			a14.Name="A14";
			
			FormulaData a15 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 45), 2), 2) > 50,1 , 0);
			a15.Name="A15";

			FormulaData a16 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 48), 2), 2) > 50,1 , 0);
			a16.Name="A16";
			
			FormulaData a17 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 51), 2), 2) > 50,1 , 0);
			a17.Name="A17";
			
			FormulaData a18 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 54), 2), 2) > 50,1 , 0);
			a18.Name="A18";

			FormulaData a19 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 57), 2), 2) > 50,1 , 0);
			a19.Name="A19";

			FormulaData a20 = IF(MA(MA(MA(IF(HIGH - LOW == 0, 50, (HIGH - OPEN + (CLOSE - LOW)) / (HIGH - LOW) / 2 * 100), 60), 2), 2) > 50,1 , 0);
			a20.Name="A20";
			//
			// End ADVANCING PERCENTAGES
			//
			// FINAL CALCULATION
			FormulaData total = (a1 + a2 + a3 + a4 + a5 + a6 + a7 + a8 + a9 + a10 + a11 + a12 + a13 + a14 + a15 + a16 + a17 + a18 + a19 + a20);
			// Counts the flags that are 1, so it runs from 0 to 20; if 12 of the twenty smoothed
			// scores are above 50, Total is 12.
			total.Name="Total";
			total.SetAttrs("Width3,ColorBlack");

			//
			// End FINAL CALCULATION
			//Begin DALDARA totals MA
			FormulaData totalA = MA(total,5);
			totalA.Name="TotalA";
			totalA.SetAttrs("Width3,ColorRed");

			// Closeup includes an unchanged close, so every bar whose close and previous close are
			// both numbers falls into exactly one of Closeup and CloseDn.
			FormulaData Closeup = C >= REF(C,1);
			Closeup.Name="Closeup";

			FormulaData CloseDn = C < REF(C,1);
			CloseDn.Name="CloseDn";

			
			// DALDARA
			FormulaData aa1 = IF(DALDARA == 1 & total < REF(total,1) & Closeup,STOCK,IF(DALDARA == 2 & a1 == 0 & Closeup ,STOCK,IF(DALDARA == 3 & a2 == 0 & Closeup,STOCK ,IF(DALDARA == 4 & a3 == 0 & Closeup,STOCK ,IF(DALDARA == 5 & a4 == 0 & Closeup,STOCK ,IF(DALDARA == 6 & a5 == 0 & Closeup,STOCK ,IF(DALDARA == 7 & a6 == 0 & Closeup,STOCK ,IF(DALDARA == 8 & a7 == 0 & Closeup,STOCK ,IF(DALDARA == 9 & a8 == 0 & Closeup,STOCK ,IF(DALDARA == 10 & a9 == 0 & Closeup,STOCK ,IF(DALDARA == 11 & a10 == 0 & Closeup,STOCK ,IF(DALDARA == 12 & a11 == 0 & Closeup,STOCK ,IF(DALDARA == 13 & a12 == 0 & Closeup,STOCK ,IF(DALDARA == 14 & a13 == 0 & Closeup,STOCK ,IF(DALDARA == 15 & a14 == 0 & Closeup,STOCK ,IF(DALDARA == 16 & a15 == 0 & Closeup,STOCK ,IF(DALDARA == 17 & a16 == 0 & Closeup,STOCK ,IF(DALDARA == 18 & a17 == 0 & Closeup,STOCK ,IF(DALDARA == 19 & a18 == 0 & Closeup,STOCK ,IF(DALDARA == 20 & a19 == 0 & Closeup,STOCK ,IF(DALDARA == 21 & a20 == 0 & Closeup,STOCK,Double.NaN )))))))))))))))))))));
			// AA1 to AA4 split the bars four ways for DALDARA 1 to 21: the selected test false or
			// true, each with an up or down close. DALDARA 1 tests whether Total fell from the
			// previous bar, and DALDARA k from 2 to 21 reads flag A(k-1), so the default 2 uses
			// A1. A matching bar takes STOCK, and every other bar takes NaN.
			aa1.Name="AA1";
			// AA1 and AA2 share the dark red outline, and AA3 and AA4 share blue; in each pair the
			// up-close bar gets a white brush and the down-close bar a filled one.
			aa1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			FormulaData aa2 = IF(DALDARA == 1 & total < REF(total,1) & CloseDn,STOCK,IF(DALDARA == 2 & a1 == 0 & CloseDn ,STOCK,IF(DALDARA == 3 & a2 == 0 & CloseDn,STOCK ,IF(DALDARA == 4 & a3 == 0 & CloseDn,STOCK ,IF(DALDARA == 5 & a4 == 0 & CloseDn,STOCK ,IF(DALDARA == 6 & a5 == 0 & CloseDn,STOCK ,IF(DALDARA == 7 & a6 == 0 & CloseDn,STOCK ,IF(DALDARA == 8 & a7 == 0 & CloseDn,STOCK ,IF(DALDARA == 9 & a8 == 0 & CloseDn,STOCK ,IF(DALDARA == 10 & a9 == 0 & CloseDn,STOCK ,IF(DALDARA == 11 & a10 == 0 & CloseDn,STOCK ,IF(DALDARA == 12 & a11 == 0 & CloseDn,STOCK ,IF(DALDARA == 13 & a12 == 0 & CloseDn,STOCK ,IF(DALDARA == 14 & a13 == 0 & CloseDn,STOCK ,IF(DALDARA == 15 & a14 == 0 & CloseDn,STOCK ,IF(DALDARA == 16 & a15 == 0 & CloseDn,STOCK ,IF(DALDARA == 17 & a16 == 0 & CloseDn,STOCK ,IF(DALDARA == 18 & a17 == 0 & CloseDn,STOCK ,IF(DALDARA == 19 & a18 == 0 & CloseDn,STOCK ,IF(DALDARA == 20 & a19 == 0 & CloseDn,STOCK ,IF(DALDARA == 21 & a20 == 0 & CloseDn,STOCK,Double.NaN )))))))))))))))))))));
			aa2.Name="AA2";
			aa2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");


			FormulaData aa3 = IF(DALDARA == 1 & total >= REF(total,1) & Closeup,STOCK,IF(DALDARA == 2 & a1 == 1 & Closeup ,STOCK,IF(DALDARA == 3 & a2 == 1 & Closeup,STOCK ,IF(DALDARA == 4 & a3 == 1 & Closeup,STOCK ,IF(DALDARA == 5 & a4 == 1 & Closeup,STOCK ,IF(DALDARA == 6 & a5 == 1 & Closeup,STOCK ,IF(DALDARA == 7 & a6 == 1 & Closeup,STOCK ,IF(DALDARA == 8 & a7 == 1 & Closeup,STOCK ,IF(DALDARA == 9 & a8 == 1 & Closeup,STOCK ,IF(DALDARA == 10 & a9 == 1 & Closeup,STOCK ,IF(DALDARA == 11 & a10 == 1 & Closeup,STOCK ,IF(DALDARA == 12 & a11 == 1 & Closeup,STOCK ,IF(DALDARA == 13 & a12 == 1 & Closeup,STOCK ,IF(DALDARA == 14 & a13 == 1 & Closeup,STOCK ,IF(DALDARA == 15 & a14 == 1 & Closeup,STOCK ,IF(DALDARA == 16 & a15 == 1 & Closeup,STOCK ,IF(DALDARA == 17 & a16 == 1 & Closeup,STOCK ,IF(DALDARA == 18 & a17 == 1 & Closeup,STOCK ,IF(DALDARA == 19 & a18 == 1 & Closeup,STOCK ,IF(DALDARA == 20 & a19 == 1 & Closeup,STOCK ,IF(DALDARA == 21 & a20 == 1 & Closeup,STOCK,Double.NaN )))))))))))))))))))));
			aa3.Name="AA3";
			aa3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData aa4 = IF(DALDARA == 1 & total >= REF(total,1) & CloseDn,STOCK,IF(DALDARA == 2 & a1 == 1 & CloseDn ,STOCK,IF(DALDARA == 3 & a2 == 1 & CloseDn,STOCK ,IF(DALDARA == 4 & a3 == 1 & CloseDn,STOCK ,IF(DALDARA == 5 & a4 == 1 & CloseDn,STOCK ,IF(DALDARA == 6 & a5 == 1 & CloseDn,STOCK ,IF(DALDARA == 7 & a6 == 1 & CloseDn,STOCK ,IF(DALDARA == 8 & a7 == 1 & CloseDn,STOCK ,IF(DALDARA == 9 & a8 == 1 & CloseDn,STOCK ,IF(DALDARA == 10 & a9 == 1 & CloseDn,STOCK ,IF(DALDARA == 11 & a10 == 1 & CloseDn,STOCK ,IF(DALDARA == 12 & a11 == 1 & CloseDn,STOCK ,IF(DALDARA == 13 & a12 == 1 & CloseDn,STOCK ,IF(DALDARA == 14 & a13 == 1 & CloseDn,STOCK ,IF(DALDARA == 15 & a14 == 1 & CloseDn,STOCK ,IF(DALDARA == 16 & a15 == 1 & CloseDn,STOCK ,IF(DALDARA == 17 & a16 == 1 & CloseDn,STOCK ,IF(DALDARA == 18 & a17 == 1 & CloseDn,STOCK ,IF(DALDARA == 19 & a18 == 1 & CloseDn,STOCK ,IF(DALDARA == 20 & a19 == 1 & CloseDn,STOCK ,IF(DALDARA == 21 & a20 == 1 & CloseDn,STOCK,Double.NaN )))))))))))))))))))));
			aa4.Name="AA4";
			aa4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA using X to Y numbers
			FormulaData aa5 = IF(DALDARA == 22 & CLOSE < plmn & Closeup, STOCK,Double.NaN);
			// For DALDARA 22 the close falls in exactly one of three ranges: below PLmn (red), at
			// or above PLmx (blue), or between them (gold). With PLmn 100 and PLmx 102, a close of
			// 101 is gold. When DD equals DD1, the gold range is empty.
			aa5.Name="AA5";
			aa5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData aa6 = IF(DALDARA == 22 & CLOSE < plmn & CloseDn, STOCK,Double.NaN);
			aa6.Name="AA6";
			aa6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData aa7 = IF(DALDARA == 22 & CLOSE >= plmx & Closeup, STOCK,Double.NaN);
			aa7.Name="AA7";
			aa7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData aa8 = IF(DALDARA == 22 & CLOSE >= plmx & CloseDn, STOCK,Double.NaN);
			aa8.Name="AA8";
			aa8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData aa9 = IF(DALDARA == 22 & CLOSE >= plmn & CLOSE < plmx & Closeup, STOCK,Double.NaN);
			aa9.Name="AA9";
			aa9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData aa10 = IF(DALDARA == 22 & CLOSE >= plmn & CLOSE < plmx & CloseDn, STOCK,Double.NaN);
			aa10.Name="AA10";
			aa10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 uses the same three bands, built on the tenkan/kijun minimum and maximum.
			FormulaData aa11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup, STOCK,Double.NaN);
			aa11.Name="AA11";
			aa11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData aa12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn, STOCK,Double.NaN);
			aa12.Name="AA12";
			aa12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData aa13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup, STOCK,Double.NaN);
			aa13.Name="AA13";
			aa13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData aa14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn, STOCK,Double.NaN);
			aa14.Name="AA14";
			aa14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			FormulaData aa15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup, STOCK,Double.NaN);
			aa15.Name="AA15";
			aa15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData aa16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn, STOCK,Double.NaN);
			aa16.Name="AA16";
			aa16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");


			// All sixteen bar series hide their value text, like the lines above.
			SETTEXTVISIBLE(aa1, false);
			SETTEXTVISIBLE(aa2, false);
			SETTEXTVISIBLE(aa3, false);
			SETTEXTVISIBLE(aa4, false);
			SETTEXTVISIBLE(aa5, false);
			SETTEXTVISIBLE(aa6, false);										
			SETTEXTVISIBLE(aa7, false);
			SETTEXTVISIBLE(aa8, false);
			SETTEXTVISIBLE(aa9, false);
			SETTEXTVISIBLE(aa10, false);
			SETTEXTVISIBLE(aa11, false);
			SETTEXTVISIBLE(aa12, false);
			SETTEXTVISIBLE(aa13, false);
			SETTEXTVISIBLE(aa14, false);
			SETTEXTVISIBLE(aa15, false);										
			SETTEXTVISIBLE(aa16, false);


			// Return calculated values
			return new FormulaPackage( new FormulaData[]{ ub4,ub3,ub2,ub1,cen,lb1,lb2,lb3,lb4,	tenkan, kijun, chikou,
							  senkou_a,senkou_b, fill1, fill2, fill3, fill4, fill5, fill6,dd, dd1, wd,
						      fill18, fill19, aa1, aa2, aa3, aa4, aa5, aa6, aa7, aa8, aa9, aa10, aa11, aa12, aa13, aa14, aa15, aa16}, "");
		}

		/// <summary>
		/// Script Constructor : Here we define all of the parameters used in this script
		///						 and any other settings we will need prior to running.	
		/// </summary>
		public DALDARA_HK_OB20_Pct_Buyers_3_Thru_60_IC_ATR_Bands_PL_Dots()
		{
			// Define params that are to be used in the script here
			// Params are assigned as member vars
			// AddParam(
			//   Param Name,		// Param name - will be displayed in the control panel
			//   Default Value,		// Initial Value
			//   Minimum,			// Minimum Value
			//   Maximum,			// Maximum Value
			//						//   (Tip: Min & Max are used for scrolling)
			//   Step,				// Step Value
			//						//   (Tip: Step is used for scrolling up and down)
			//   Type of param		// Type of Param 
			// );
			
			AddParam("BBN", "60", "10", "100", "", FormulaParamType.DOUBLE);


			AddParam("P1", "1", ".8", "3", "", FormulaParamType.DOUBLE);
			AddParam("P2", "2", "1.8", "4", "", FormulaParamType.DOUBLE);


			// Both period parameters accept 0 to 100 and default to the 9 and 26 used for tenkan
			// and kijun.
			AddParam("TenkanPeriod", "9", "0", "100", "", FormulaParamType.DOUBLE);
			AddParam("KijunPeriod", "26", "0", "100", "", FormulaParamType.DOUBLE);
			// Range 0 to 1 with default 0, so chikou stays hidden unless this is raised.
			AddParam("Chikou_Plt", "0", "0", "1", "", FormulaParamType.DOUBLE);

			// DALDARA runs from 0 to 23. The meaning of each value is set by the IF chains in Run.
			AddParam("DALDARA", "2", "0", "23", "", FormulaParamType.DOUBLE);
		}

		// Long Name
		// Long name of this editor - will be displayed as it's name!
		public override string LongName
		{
			// The display name is "Clouds", not the class name.
			get { return "Clouds"; }
		}

		// Description		
		public override string Description
		{
			get { return ""; }
		}
	}
}
