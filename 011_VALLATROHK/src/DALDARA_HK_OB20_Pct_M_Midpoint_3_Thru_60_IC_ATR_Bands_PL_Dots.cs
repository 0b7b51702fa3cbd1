/*
 * Draws a price-chart overlay from the bars handed to Run, and keeps no state between calls other
 * than the parameter fields and the inherited DataProvider. It builds a band set from a doubly
 * smoothed typical price plus fixed multiples of a smoothed ATR. It adds Ichimoku-style Tenkan,
 * Kijun, Chikou and Senkou lines with shaded regions, a short price-level pair with its own
 * shading, and coloured price bars. The bar colour comes from one of 23 rules picked by DALDARA.
 * Rules 1 to 21 rest on twenty 0/1 flags that say whether the close sits in the upper half of its
 * 3- to 60-bar high-low range. Every series is named and styled, then returned together in one
 * FormulaPackage.
 */
using System;
using System.Drawing;

using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
using static JalveVel.Edge.Scripting.FormulaBase;
namespace VALLATRO.HK
{
	/// <summary>
	/// Indicator class whose whole output is produced by one call to Run, driven by the parameter
	/// fields below.
	/// </summary>
	[UserCategory("HK")]
	public class DALDARA_HK_OB20_Pct_M_Midpoint_3_Thru_60_IC_ATR_Bands_PL_Dots : FormulaBase
	{
	/// <summary>
	/// Parameter values read by Run. DALDARA is a double tested with ==, so a fractional value
	/// matches none of the rules and colours no bars.
	/// </summary>
	public double
	BBN,
	P1,
	P2,
	TENKANPERIOD,
	KIJUNPERIOD,
	CHIKOU_PLT,
	DALDARA;
		public DALDARA_HK_OB20_Pct_M_Midpoint_3_Thru_60_IC_ATR_Bands_PL_Dots()
		        {
			        // The arguments after the name are default, minimum and maximum. BBN is the
			        // length of the typical-price average behind MID.
			        AddParam("BBN", "60", "10", "100");
			        AddParam("P1", "1", ".8", "3");
			        AddParam("P2", "2", "1.8", "4");
			        // Window for the Tenkan high/low midpoint.
			        AddParam("TenkanPeriod", "9", "0", "100");
			        // Window for the Kijun midpoint. It is also the bar shift for Chikou and both
			        // Senkou spans, and half the SenkouB window, so 26 gives a 52-bar SenkouB
			        // range.
			        AddParam("KijunPeriod", "26", "0", "100");
			        // A value of 0 makes Chikou NaN on every bar, and any other value plots it.
			        AddParam("Chikou_Plt", "0", "0", "1");
			        // The DALDARA range of 0 to 23 covers every rule tested in Run. A value of 0
			        // disables bar colouring.
			        AddParam("DALDARA", "2", "0", "23");
		        }
		public override FormulaPackage Run (JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			// Set before any series is built from H, L and C below.
			DataProvider = DP;

			// REF(...,1) shifts the average back one bar, so with BBN 60 the value on bar 100
			// averages the typical price of bars 40 to 99 and never includes the current bar.
			FormulaData MID=(REF(MA(((H+L+C)/3),BBN),1));
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");
			// Base smooths MID a second time over a fixed 60 bars, whatever BBN is.
			FormulaData
				Base = MA(MID,60);                       //Midpoint moving average
			Base.Name="Base";

			// Ten-bar ATR, and multiplying by 1 leaves it unchanged. TR below smooths it over 60
			// bars and is the unit for every band width.
			FormulaData A=(1*ATR(10));
			A.Name="A";
			FormulaData TR = MA(A,60);
			TR.Name="TR";

			// Each band is Base plus or minus a fixed multiple of TR. With Base 100 and TR 2, UB1
			// is 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and LB1 to LB4 mirror these below.
			// Cen is a clone so that its own name and attributes can be set apart from Base.
			FormulaData
				UB4 = Base + 6.85*TR,
				UB3 = Base + 4.25*TR,
				UB2 = Base + 2.618*TR,
				UB1 = Base + 1.618*TR,
				Cen = Base.Clone(),           //Midpoint moving average
				LB1 = Base - 1.618*TR,
				LB2 = Base - 2.618*TR,
				LB3 = Base -4.25*TR,
				LB4 = Base -6.85*TR;

			// Band colours alternate orange and gray moving outward from Cen, and the same pattern
			// mirrors above and below.
			UB4.Name="UB4";
			UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4, false);
			UB3.Name="UB3";
			UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3, false);
			UB2.Name="UB2";
			UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2, false);
			UB1.Name="UB1";
			UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1, false);
			Cen.Name="Cen";
			Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen, false);
			LB1.Name="LB1";
			LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1, false);
			LB2.Name="LB2";
			LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2, false);
			LB3.Name="LB3";
			LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3, false);
			LB4.Name="LB4";
			LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4, false);

			// Each line is the midpoint of the highest high and lowest low over its window, so a
			// 9-bar high of 110 and low of 100 gives a Tenkan of 105. Chikou uses a negative REF
			// offset, reading the close KIJUNPERIOD bars ahead of each bar.
			FormulaData
				Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2,   // Tenkan-sen
				Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2,      // Kijun-sen
				Chikou = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));       // Chikou span

			// Per-bar lower and upper of Tenkan and Kijun, used by the fill regions and by the
			// DALDARA 23 rule.
			FormulaData
				MnTK = MIN(Tenkan, Kijun),
				MxTK = MAX(Tenkan, Kijun);

			// BRTK is the strict opposite comparison of BLTK, so a bar where the two lines are
			// equal counts as BLTK.
			FormulaData
				BLTK = Tenkan >= Kijun,
				BRTK = Tenkan < Kijun;

			// Both spans are shifted back by KIJUNPERIOD, so each bar shows the value computed
			// that many bars earlier. SenkouB uses the midpoint over twice the Kijun window.
			FormulaData
				SenkouA = REF((Tenkan + Kijun)/2, KIJUNPERIOD),  // Senkou span A
				SenkouB = REF((HHV(H,2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD))/2, KIJUNPERIOD);

			// Per-bar lower and upper edges of the cloud, used by Rgn1 and Rgn2.
			FormulaData
				MnSAB = MIN(SenkouA, SenkouB),
				MxSAB = MAX(SenkouA, SenkouB);

			// Same tie rule as BLTK: equal spans count as BLSAB.
			FormulaData
				BLSAB = SenkouA >= SenkouB,
				BRSAB = SenkouA < SenkouB;

			Tenkan.Name="Tenkan";
			Tenkan.SetAttrs("ColorCyan");
			Kijun.Name="Kijun";
			Kijun.SetAttrs("ColorMagenta");
			Chikou.Name="Chikou";
			Chikou.SetAttrs("ColorBlack");
			MnTK.Name="MnTK";
			MxTK.Name="MxTK";
			BLTK.Name="BLTK";
			BRTK.Name="BRTK";
			SenkouA.Name="SenkouA";
			SenkouA.SetAttrs("colorBlue");
			SenkouB.Name="SenkouB";
			SenkouB.SetAttrs("Colorred");
			MnSAB.Name="MnSAB";
			MxSAB.Name="MxSAB";
			BLSAB.Name="BLSAB";
			BRSAB.Name="BRSAB";

			// FILLRGN shades between its two series on bars where the condition holds. Rgn1 covers
			// bars where both Tenkan and Kijun sit above the whole cloud, and Rgn2 bars where both
			// sit below it. Rgn3/Rgn4 and Rgn5/Rgn6 split by which line is on top, with strict
			// tests, so bars where the two lines are equal get no shade.
			FormulaData
				Rgn1 = FILLRGN(MnTK > MxSAB, MnTK, MxSAB),		// brush for MIN top region
				Rgn2 = FILLRGN(MxTK < MnSAB, MxTK, MnSAB),		// brush for MAX bottom region
				Rgn3 = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB),	// brush for Blue Cloud region
				Rgn4 = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB),	// brush for Red Cloud region
				Rgn5 = FILLRGN(Tenkan > Kijun, Tenkan, Kijun),	// brush for Cyan region
				Rgn6 = FILLRGN(Kijun > Tenkan, Tenkan, Kijun);	// brush for Magenta region

			Rgn1.SetAttrs("Brush#307FFF00");
			Rgn2.SetAttrs("Brush#30F4A460");
			Rgn3.SetAttrs("Brush#300000FF");
			Rgn4.SetAttrs("Brush#30FF0000");
			Rgn5.SetAttrs("Brush#3500FFFF");
			Rgn6.SetAttrs("Brush#30FF00FF");

			SETTEXTVISIBLE(Tenkan, false);
			SETTEXTVISIBLE(Kijun, false);
			SETTEXTVISIBLE(Chikou, false);
			SETTEXTVISIBLE(SenkouA, false);
			SETTEXTVISIBLE(SenkouB, false);

//PriceLevel

			FormulaData DD=(REF(MA((H+L+C)/3, 3),1));
			// DD on bar t averages bars t-3 to t-1. DD1 is DD one bar earlier, so it covers bars
			// t-4 to t-2.
			DD.Name="DD";
			DD.SetAttrs("Width2,ColorDarkGreen");
			FormulaData DD1=(REF(DD,1));
			DD1.Name="DD1";
			DD1.SetAttrs("Width2,ColorDarkGreen");
			// Fifteen-bar typical-price average, shifted back one bar like DD.
			FormulaData WD=(REF(MA((H+L+C)/3,15),1));
			WD.Name="WD";
			WD.SetAttrs("Width3,ColorRed");

			// Per-bar envelope of the two DD lines, used only by the DALDARA 22 rule.
			FormulaData PLmx = MAX(DD, DD1);              //highest of DD Lines
			FormulaData PLmn = MIN(DD, DD1);              //lowest of DD Lines
			PLmx.Name="PLmx";
			PLmn.Name="PLmn";
			SETTEXTVISIBLE(DD, false);
			SETTEXTVISIBLE(DD1, false);
			SETTEXTVISIBLE(WD, false);

			// Strict comparisons again, so where DD equals DD1 neither region is shaded.
			FormulaData	Rgn7 = FILLRGN(DD > DD1, DD, DD1),		// brush for light green region
					Rgn8 = FILLRGN(DD < DD1, DD, DD1);		// brush for green region

			Rgn7.SetAttrs("Brush#5000FF00");
			Rgn8.SetAttrs("Brush#80008000");

			// Puts the close within the 3-bar high-low range, including the current bar, on a
			// scale from -100 at the low to +100 at the high, with 0 at the midpoint. A high of
			// 110, a low of 90 and a close of 105 give 100*(210-200)/20 = 50, and a close of 95
			// gives -50.
			FormulaData B1=100*((2*C-HHV(H,3)-LLV(L,3))/(HHV(H,3)-LLV(L,3)));
			B1.Name="B1";
			B1.SetAttrs("ColorGreen");

			// B2 to B20 repeat the B1 formula with the window growing by 3 bars each step, so Bn
			// uses 3n bars and B20 uses 60.
			FormulaData B2=100*((2*C-HHV(H,6)-LLV(L,6))/(HHV(H,6)-LLV(L,6)));
			B2.Name="B2";
			B2.SetAttrs("ColorGreen");

			FormulaData B3=100*((2*C-HHV(H,9)-LLV(L,9))/(HHV(H,9)-LLV(L,9)));
			B3.Name="B3";
			B3.SetAttrs("ColorGreen");

			FormulaData B4=100*((2*C-HHV(H,12)-LLV(L,12))/(HHV(H,12)-LLV(L,12)));
			B4.Name="B4";
			B4.SetAttrs("ColorGreen");

			FormulaData B5=100*((2*C-HHV(H,15)-LLV(L,15))/(HHV(H,15)-LLV(L,15)));
			B5.Name="B5";
			B5.SetAttrs("ColorGreen");

			FormulaData B6=100*((2*C-HHV(H,18)-LLV(L,18))/(HHV(H,18)-LLV(L,18)));
			B6.Name="B6";
			B6.SetAttrs("ColorGreen");

			FormulaData B7=100*((2*C-HHV(H,21)-LLV(L,21))/(HHV(H,21)-LLV(L,21)));
			B7.Name="B7";
			B7.SetAttrs("ColorGreen");

			FormulaData B8=100*((2*C-HHV(H,24)-LLV(L,24))/(HHV(H,24)-LLV(L,24)));
			B8.Name="B8";
			B8.SetAttrs("ColorGreen");

			FormulaData B9=100*((2*C-HHV(H,27)-LLV(L,27))/(HHV(H,27)-LLV(L,27)));
			B9.Name="B9";
			B9.SetAttrs("ColorGreen");

			FormulaData B10=100*((2*C-HHV(H,30)-LLV(L,30))/(HHV(H,30)-LLV(L,30)));
			B10.Name="B10";
			B10.SetAttrs("ColorGreen");

			FormulaData B11=100*((2*C-HHV(H,33)-LLV(L,33))/(HHV(H,33)-LLV(L,33)));
			B11.Name="B11";
			B11.SetAttrs("ColorGreen");

			FormulaData B12=100*((2*C-HHV(H,36)-LLV(L,36))/(HHV(H,36)-LLV(L,36)));
			B12.Name="B12";
			B12.SetAttrs("ColorGreen");

			FormulaData B13=100*((2*C-HHV(H,39)-LLV(L,39))/(HHV(H,39)-LLV(L,39)));
			B13.Name="B13";
			B13.SetAttrs("ColorGreen");

			FormulaData B14=100*((2*C-HHV(H,42)-LLV(L,42))/(HHV(H,42)-LLV(L,42)));
			B14.Name="B14";
			B14.SetAttrs("ColorGreen");

			FormulaData B15=100*((2*C-HHV(H,45)-LLV(L,45))/(HHV(H,45)-LLV(L,45)));
			B15.Name="B15";
			B15.SetAttrs("ColorGreen");

			FormulaData B16=100*((2*C-HHV(H,48)-LLV(L,48))/(HHV(H,48)-LLV(L,48)));
			B16.Name="B16";
			B16.SetAttrs("ColorGreen");

			FormulaData B17=100*((2*C-HHV(H,51)-LLV(L,51))/(HHV(H,51)-LLV(L,51)));
			B17.Name="B17";
			B17.SetAttrs("ColorGreen");

			FormulaData B18=100*((2*C-HHV(H,54)-LLV(L,54))/(HHV(H,54)-LLV(L,54)));
			B18.Name="B18";
			B18.SetAttrs("ColorGreen");

			FormulaData B19=100*((2*C-HHV(H,57)-LLV(L,57))/(HHV(H,57)-LLV(L,57)));
			B19.Name="B19";
			B19.SetAttrs("ColorGreen");

			FormulaData B20=100*((2*C-HHV(H,60)-LLV(L,60))/(HHV(H,60)-LLV(L,60)));
			B20.Name="B20";
			B20.SetAttrs("ColorGreen");

			// An A flag is 1 only when its B reading is strictly above 0. A close exactly at the
			// range midpoint gives 0, as does any close below it.
			FormulaData A1=IF(B1>0,1,0);
			A1.Name="A1";
			FormulaData A2=IF(B2>0,1,0);
			A2.Name="A2";
			FormulaData A3=IF(B3>0,1,0);
			A3.Name="A3";
			FormulaData A4=IF(B4>0,1,0);
			A4.Name="A4";
			FormulaData A5=IF(B5>0,1,0);
			A5.Name="A5";
			FormulaData A6=IF(B6>0,1,0);
			A6.Name="A6";
			FormulaData A7=IF(B7>0,1,0);
			A7.Name="A7";
			FormulaData A8=IF(B8>0,1,0);
			A8.Name="A8";
			FormulaData A9=IF(B9>0,1,0);
			A9.Name="A9";
			FormulaData A10=IF(B10>0,1,0);
			A10.Name="A10";
			FormulaData A11=IF(B11>0,1,0);
			A11.Name="A11";
			FormulaData A12=IF(B12>0,1,0);
			A12.Name="A12";
			FormulaData A13=IF(B13>0,1,0);
			A13.Name="A13";
			FormulaData A14=IF(B14>0,1,0);
			A14.Name="A14";
			FormulaData A15=IF(B15>0,1,0);
			A15.Name="A15";
			FormulaData A16=IF(B16>0,1,0);
			A16.Name="A16";
			FormulaData A17=IF(B17>0,1,0);
			A17.Name="A17";
			FormulaData A18=IF(B18>0,1,0);
			A18.Name="A18";
			FormulaData A19=IF(B19>0,1,0);
			A19.Name="A19";
			FormulaData A20=IF(B20>0,1,0);
			A20.Name="A20";

			// Counts how many of the twenty windows have the close in their upper half, from 0 to
			// 20. A close above the midpoint of the 3- to 30-bar ranges but not the longer ones
			// gives 10.
			FormulaData Total=A1+A2+A3+A4+A5+A6+A7+A8+A9+A10+A11+A12+A13+A14+A15+A16+A17+A18+A19+A20;
			Total.Name="Total";
			Total.SetAttrs("Width3,ColorBlack");
			// Five-bar average of Total.
			FormulaData TotalA=MA(Total, 5);
			TotalA.Name="TotalA";
			TotalA.SetAttrs("Width3,ColorRed");

			// An unchanged close counts as up. CloseDn is the strict opposite, so the two split
			// bars by their close against the previous close.
			FormulaData Closeup=CLOSE>=REF(CLOSE, 1);
			Closeup.Name="Closeup";
			FormulaData CloseDn=CLOSE<REF(CLOSE, 1);
			CloseDn.Name="CloseDn";

			// DALDARA picks the bar-colouring rule. 1 compares Total with the previous bar, 2 to 21
			// test a single reading, with DALDARA n reading A(n-1), and 22 and 23 are handled by AA5
			// to AA16. Any other value leaves every AA series NaN, so no bars are coloured.
			FormulaData AA1=IF(DALDARA==1 & Total<REF(Total,1) & Closeup,STOCK,
				IF(DALDARA==2 & A1==0 & Closeup,STOCK,
					IF(DALDARA==3 & A2==0 & Closeup,STOCK,
						IF(DALDARA==4 & A3==0 & Closeup,STOCK,
							IF(DALDARA==5 & A4==0 & Closeup,STOCK,
								IF(DALDARA==6 & A5==0 & Closeup,STOCK,
									IF(DALDARA==7 & A6==0 & Closeup,STOCK,
										IF(DALDARA==8 & A7==0 & Closeup,STOCK,
											IF(DALDARA==9 & A8==0 & Closeup,STOCK,
												IF(DALDARA==10 & A9==0 & Closeup,STOCK,
													IF(DALDARA==11 & A10==0 & Closeup,STOCK,
														IF(DALDARA==12 & A11==0 & Closeup,STOCK,
															IF(DALDARA==13 & A12==0 & Closeup,STOCK,
																IF(DALDARA==14 & A13==0 & Closeup,STOCK,
																	IF(DALDARA==15 & A14==0 & Closeup,STOCK,
																		IF(DALDARA==16 & A15==0 & Closeup,STOCK,
																			IF(DALDARA==17 & A16==0 & Closeup,STOCK,
																				IF(DALDARA==18 & A17==0 & Closeup,STOCK,
																					IF(DALDARA==19 & A18==0 & Closeup,STOCK,
																						IF(DALDARA==20 & A19==0 & Closeup,STOCK,
																							IF(DALDARA==21 & A20==0 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
			// AA1 and AA2 share the dark red colour and differ in brush: white for up closes, dark
			// red for down closes.
			AA1.Name="AA1";
			AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

			// Same tests as AA1 but with CloseDn. For DALDARA 1 to 21, a bar that passes the
			// bearish test lands in AA1 or AA2 depending on its close direction.
			FormulaData AA2=IF(DALDARA==1 & Total<REF(Total,1) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==0 & CloseDn,STOCK,
					IF(DALDARA==3 & A2==0 & CloseDn,STOCK,
						IF(DALDARA==4 & A3==0 & CloseDn,STOCK,
							IF(DALDARA==5 & A4==0 & CloseDn,STOCK,
								IF(DALDARA==6 & A5==0 & CloseDn,STOCK,
									IF(DALDARA==7 & A6==0 & CloseDn,STOCK,
										IF(DALDARA==8 & A7==0 & CloseDn,STOCK,
											IF(DALDARA==9 & A8==0 & CloseDn,STOCK,
												IF(DALDARA==10 & A9==0 & CloseDn,STOCK,
													IF(DALDARA==11 & A10==0 & CloseDn,STOCK,
														IF(DALDARA==12 & A11==0 & CloseDn,STOCK,
															IF(DALDARA==13 & A12==0 & CloseDn,STOCK,
																IF(DALDARA==14 & A13==0 & CloseDn,STOCK,
																	IF(DALDARA==15 & A14==0 & CloseDn,STOCK,
																		IF(DALDARA==16 & A15==0 & CloseDn,STOCK,
																			IF(DALDARA==17 & A16==0 & CloseDn,STOCK,
																				IF(DALDARA==18 & A17==0 & CloseDn,STOCK,
																					IF(DALDARA==19 & A18==0 & CloseDn,STOCK,
																						IF(DALDARA==20 & A19==0 & CloseDn,STOCK,
																							IF(DALDARA==21 & A20==0 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
			AA2.Name="AA2";
			AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

			// Opposite tests to AA1: Total at or above its previous value, or the chosen A flag
			// equal to 1. With DALDARA 5 the flag is A4, the 12-bar window, so an up-close bar
			// closing above that range's midpoint lands here in blue with a white brush.
			FormulaData AA3=IF(DALDARA==1 & Total>=REF(Total,1) & Closeup,STOCK,
				IF(DALDARA==2 & A1==1 & Closeup,STOCK,
					IF(DALDARA==3 & A2==1 & Closeup,STOCK,
						IF(DALDARA==4 & A3==1 & Closeup,STOCK,
							IF(DALDARA==5 & A4==1 & Closeup,STOCK,
								IF(DALDARA==6 & A5==1 & Closeup,STOCK,
									IF(DALDARA==7 & A6==1 & Closeup,STOCK,
										IF(DALDARA==8 & A7==1 & Closeup,STOCK,
											IF(DALDARA==9 & A8==1 & Closeup,STOCK,
												IF(DALDARA==10 & A9==1 & Closeup,STOCK,
													IF(DALDARA==11 & A10==1 & Closeup,STOCK,
														IF(DALDARA==12 & A11==1 & Closeup,STOCK,
															IF(DALDARA==13 & A12==1 & Closeup,STOCK,
																IF(DALDARA==14 & A13==1 & Closeup,STOCK,
																	IF(DALDARA==15 & A14==1 & Closeup,STOCK,
																		IF(DALDARA==16 & A15==1 & Closeup,STOCK,
																			IF(DALDARA==17 & A16==1 & Closeup,STOCK,
																				IF(DALDARA==18 & A17==1 & Closeup,STOCK,
																					IF(DALDARA==19 & A18==1 & Closeup,STOCK,
																						IF(DALDARA==20 & A19==1 & Closeup,STOCK,
																							IF(DALDARA==21 & A20==1 & Closeup,STOCK,Double.NaN)))))))))))))))))))));
			AA3.Name="AA3";
			AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// Down-close counterpart of AA3, filled blue.
			FormulaData AA4=IF(DALDARA==1 & Total>=REF(Total,1) & CloseDn,STOCK,
				IF(DALDARA==2 & A1==1 & CloseDn,STOCK,
					IF(DALDARA==3 & A2==1 & CloseDn,STOCK,
						IF(DALDARA==4 & A3==1 & CloseDn,STOCK,
							IF(DALDARA==5 & A4==1 & CloseDn,STOCK,
								IF(DALDARA==6 & A5==1 & CloseDn,STOCK,
									IF(DALDARA==7 & A6==1 & CloseDn,STOCK,
										IF(DALDARA==8 & A7==1 & CloseDn,STOCK,
											IF(DALDARA==9 & A8==1 & CloseDn,STOCK,
												IF(DALDARA==10 & A9==1 & CloseDn,STOCK,
													IF(DALDARA==11 & A10==1 & CloseDn,STOCK,
														IF(DALDARA==12 & A11==1 & CloseDn,STOCK,
															IF(DALDARA==13 & A12==1 & CloseDn,STOCK,
																IF(DALDARA==14 & A13==1 & CloseDn,STOCK,
																	IF(DALDARA==15 & A14==1 & CloseDn,STOCK,
																		IF(DALDARA==16 & A15==1 & CloseDn,STOCK,
																			IF(DALDARA==17 & A16==1 & CloseDn,STOCK,
																				IF(DALDARA==18 & A17==1 & CloseDn,STOCK,
																					IF(DALDARA==19 & A18==1 & CloseDn,STOCK,
																						IF(DALDARA==20 & A19==1 & CloseDn,STOCK,
																							IF(DALDARA==21 & A20==1 & CloseDn,STOCK,Double.NaN)))))))))))))))))))));
			AA4.Name="AA4";
			AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// DALDARA 22 colours a bar red when its close is below both DD lines, with a white
			// brush on up closes and red on down closes.
			FormulaData AA5=IF(DALDARA==22 & CLOSE<PLmn & Closeup,STOCK,Double.NaN);
			AA5.Name="AA5";
			AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA6=IF(DALDARA==22 & CLOSE<PLmn & CloseDn,STOCK,Double.NaN);
			AA6.Name="AA6";
			AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// A close at or above PLmx is blue, so a close exactly on the higher DD line counts as
			// blue.
			FormulaData AA7=IF(DALDARA==22 & CLOSE>=PLmx & Closeup,STOCK,Double.NaN);
			AA7.Name="AA7";
			AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			// When DD equals DD1, PLmn equals PLmx, so the gold test below can never hold and
			// every bar is either red or blue.
			FormulaData AA8=IF(DALDARA==22 & CLOSE>=PLmx & CloseDn,STOCK,Double.NaN);
			AA8.Name="AA8";
			AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// The close must lie between PLmn and PLmx (or on PLmn). A close exactly on PLmn,
			// below PLmx, is gold.
			FormulaData AA9=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & Closeup,STOCK,Double.NaN);
			AA9.Name="AA9";
			AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			// With DD at 101 and DD1 at 99, a close of 100.5 is gold, 101 is blue and 98 is red.
			FormulaData AA10=IF(DALDARA==22 & CLOSE>=PLmn & CLOSE<PLmx & CloseDn,STOCK,Double.NaN);
			AA10.Name="AA10";
			AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

			// DALDARA 23 applies the same red, blue and gold split as DALDARA 22, measured against
			// the lower and upper of Tenkan and Kijun.
			FormulaData AA11=IF(DALDARA==23 & CLOSE<MnTK & Closeup,STOCK,Double.NaN);
			AA11.Name="AA11";
			AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

			FormulaData AA12=IF(DALDARA==23 & CLOSE<MnTK & CloseDn,STOCK,Double.NaN);
			AA12.Name="AA12";
			AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			// When Tenkan equals Kijun, MnTK equals MxTK, so no bar can be gold and every bar
			// under DALDARA 23 is red or blue.
			FormulaData AA13=IF(DALDARA==23 & CLOSE>=MxTK & Closeup,STOCK,Double.NaN);
			AA13.Name="AA13";
			AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

			FormulaData AA14=IF(DALDARA==23 & CLOSE>=MxTK & CloseDn,STOCK,Double.NaN);
			AA14.Name="AA14";
			AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// The DALDARA 23 bands use the same bounds as DALDARA 22, but against the Tenkan/Kijun
			// envelope. A close exactly on MnTK, below MxTK, is gold.
			FormulaData AA15=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & Closeup,STOCK,Double.NaN);
			AA15.Name="AA15";
			AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

			FormulaData AA16=IF(DALDARA==23 & CLOSE>=MnTK & CLOSE<MxTK & CloseDn,STOCK,Double.NaN);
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

			// The order of this array sets the order in which the series are plotted. AA1 to AA16
			// overlay the price bars, so they come last. Only one DALDARA group is ever non-NaN.
			return new FormulaPackage(new FormulaData[]{UB4,
				UB3,
				UB2,
				UB1,
				Cen,
				LB1,
				LB2,
				LB3,
				LB4,
				Tenkan,
				Kijun,
				Chikou,
				SenkouA,
				SenkouB,
				Rgn1,
				Rgn2,
				Rgn3,
				Rgn4,
				Rgn5,
				Rgn6,
				DD,
				DD1,
				WD,
				Rgn7,
				Rgn8,
				AA1,
				AA2,
				AA3,
				AA4,
				AA5,
				AA6,
				AA7,
				AA8,
				AA9,
				AA10,
				AA11,
				AA12,
				AA13,
				AA14,
				AA15,
				AA16}, "");
			
		}
		/// <summary>
		/// Returns a fixed name that does not depend on the class name or the parameters.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}
		/// <summary>
		/// Returns an empty description.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
	}
}
