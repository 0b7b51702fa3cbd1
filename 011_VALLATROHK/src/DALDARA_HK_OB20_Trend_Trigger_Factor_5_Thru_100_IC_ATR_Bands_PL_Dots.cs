/*
 * Builds one chart package of price overlays from the supplied data in a single pass through Run.
 * It stacks four groups of series. The first is volatility bands at fixed multiples of a smoothed
 * ATR around a twice-averaged typical price. The others are a Tenkan/Kijun/Senkou cloud with
 * shaded regions, short lagged typical-price averages with fills, and twenty trend trigger factors
 * over windows of 5 to 100 bars that are reduced to 0/1 flags. The DALDARA parameter then chooses
 * which of those results decides each bar's colour. All state lives in the parameter fields, which
 * Run reads but never writes.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System;

namespace VALLATRO.HK
{
	
	/// <summary>
	/// Indicator class. Draws volatility bands around a lagged average, a high/low cloud, short
	/// price averages and a 20-period trend score, and colours each bar by the rule the DALDARA
	/// parameter selects.
	/// </summary>
	[UserCategory("HK")] 
	public class DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
	{
		/// <summary>
		/// Parameter fields read by Run. BBN sets the MID window and TENKANPERIOD the Tenkan
		/// window. KIJUNPERIOD sets the Kijun window and the cloud shift, and doubled it gives
		/// SenkouB's window. CHIKOU_PLT switches the Chikou line and DALDARA picks the
		/// bar-colouring rule.
		/// </summary>
		public double BBN, P1, P2, TENKANPERIOD, KIJUNPERIOD, CHIKOU_PLT,DALDARA;
		/// <summary>
		/// Registers the seven parameters by name, each with its numeric settings given as strings.
		/// </summary>
		public DALDARA_HK_OB20_Trend_Trigger_Factor_5_Thru_100_IC_ATR_Bands_PL_Dots()
		{
			// BBN is the window of the typical-price average behind MID, so changing it moves the
			// centre of every band.
			AddParam("BBN", "60", "10", "100", "");
			AddParam("P1", "1", ".8", "3", "");
			AddParam("P2", "2", "1.8", "4", "");
			AddParam("TenkanPeriod", "9", "0", "100", "");
			AddParam("KijunPeriod", "26", "0", "100", "");
			// Run only tests whether this value equals 0, so any non-zero value plots the Chikou
			// line.
			AddParam("Chikou_Plt", "0", "0", "1", "");
			// DALDARA picks the bar-colouring rule. 1 uses the change in Total, 2 to 21 use A1 to A20,
			// 22 uses the DD/DD1 envelope and 23 uses the Tenkan/Kijun envelope. 0 paints no bars
			// at all.
			AddParam("DALDARA", "2", "0", "23", "");
		}
		
		/// <summary>
		/// Builds every series from the data provider, names and styles it, and returns the
		/// drawable ones in one package; no field is written, so each call recomputes everything.
		/// </summary>
		public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
		{
			DataProvider = DP;
			
			#region Green Time Fram 			
				
			// Typical price (H + L + C) / 3, averaged over BBN bars and shifted back one bar, so
			// the current bar never enters its own centre line.
			FormulaData MID = REF(MA((H + L + C) / 3, BBN), 1 );
			MID.Name="MID";
			MID.SetAttrs("Width3,ColorBlue");	
							
			// Base smooths MID again over a fixed 60 bars, independent of BBN; with BBN = 60 the
			// centre reaches back about 120 bars of typical price plus the one-bar shift.
			FormulaData Base = MA(MID,60);
			Base.Name="Base";
				
			FormulaData A = 1 * ATR(10);
			A.Name="A";
			// TR averages the 10-bar ATR over 60 bars and is the unit for every band width below.
			FormulaData TR = MA(A, 60 );
			TR.Name="TR";
				
			// Bands sit at Base plus or minus 1.618, 2.618, 4.25 and 6.85 times TR. For Base = 100
			// and TR = 2 the upper set is 103.236, 105.236, 108.5 and 113.7, and the lower set
			// mirrors it at 96.764, 94.764, 91.5 and 86.3.
			FormulaData UB4 = Base + 6.85 * TR;
			UB4.Name="UB4";	UB4.SetAttrs("width2,colorGray");
			SETTEXTVISIBLE(UB4,false);
				
			FormulaData UB3 = Base + 4.25 * TR;
			UB3.Name="UB3";	UB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB3,false);
			
			FormulaData UB2 = Base + 2.618 * TR;
			UB2.Name="UB2";	UB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(UB2,false);
			
			FormulaData UB1 = Base + 1.618 * TR;
			UB1.Name="UB1";	UB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(UB1,false);
			
			// Cen carries Base's values under its own name and style, while Base itself stays
			// unstyled and out of the returned package.
			FormulaData Cen = Base.Clone();
			Cen.Name="Cen";	Cen.SetAttrs("Width3,ColorBlue");
			SETTEXTVISIBLE(Cen,false);
				
			FormulaData LB1 = Base - 1.618 * TR;
			LB1.Name="LB1";	LB1.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB1,false);
			
			FormulaData LB2 = Base - 2.618 * TR;
			LB2.Name="LB2";	LB2.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB2,false);
			
			FormulaData LB3 = Base - 4.25 * TR;
			LB3.Name="LB3";	LB3.SetAttrs("width2,ColorOrange");
			SETTEXTVISIBLE(LB3,false);				
			
			FormulaData LB4 = Base - 6.85 * TR;
			LB4.Name="LB4";	LB4.SetAttrs("width2,ColorGray");
			SETTEXTVISIBLE(LB4,false);
			#endregion
			
			#region Clouds

			// Midpoint of the highest high and lowest low over TENKANPERIOD bars; with a high of
			// 110 and a low of 100 in that window, Tenkan is 105. Kijun below is the same
			// calculation over KIJUNPERIOD.
			FormulaData Tenkan = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
			Tenkan.Name="Tenkan";Tenkan.SetAttrs("ColorCyan");
			
			FormulaData Kijun = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
			Kijun.Name="Kijun";Kijun.SetAttrs("ColorMagenta");
			
			// With CHIKOU_PLT at 0 every value is NaN, so the line draws nothing; otherwise it is
			// the close shifted by −KIJUNPERIOD, the opposite direction from the KIJUNPERIOD shift
			// used for SenkouA and SenkouB.
			FormulaData Chikou = IF(CHIKOU_PLT == 0, double.NaN, REF( C, -KIJUNPERIOD ) );
			Chikou.Name="Chikou";Chikou.SetAttrs("ColorBlack");

			// MnTK and MxTK are the lower and upper of Tenkan and Kijun; the Bear and Bull fills
			// and rule 23 compare against this ordered pair rather than against either line.
			FormulaData MnTK = MIN(Tenkan,Kijun);
			MnTK.Name="MnTK";
				
			FormulaData MxTK = MAX(Tenkan,Kijun);
			MxTK.Name="MxTK";
				
			(Tenkan >= Kijun).Name="BLTK";
			(Tenkan < Kijun).Name="BRTK";
				
			// SenkouA is the Tenkan/Kijun average and SenkouB the midpoint over 2 × KIJUNPERIOD
			// bars (52 with the default 26); both are shifted by the same KIJUNPERIOD, so they
			// stay aligned with each other.
			FormulaData SenkouA = REF((Tenkan + Kijun) / 2, KIJUNPERIOD);
			SenkouA.Name="SenkouA";SenkouA.SetAttrs("colorBlue");
			
			FormulaData SenkouB = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
			SenkouB.Name="SenkouB";SenkouB.SetAttrs("Colorred");
				
			FormulaData MnSAB = MIN(SenkouA,SenkouB);
			MnSAB.Name="MnSAB";
				
			FormulaData MxSAB = MAX(SenkouA, SenkouB);
			MxSAB.Name="MxSAB";
				
			(SenkouA >= SenkouB).Name="BLSAB";
			(SenkouA < SenkouB).Name="BRSAB";
				
			// Bear shades where even the lower of Tenkan and Kijun is above the upper Senkou line,
			// so the whole pair clears the cloud; Bull is the mirror case with the pair wholly
			// below it. Where the pair overlaps the cloud, neither is shaded.
			FormulaData Bear = FILLRGN(MnTK > MxSAB, MnTK, MxSAB );
			Bear.SetAttrs("Brush#307FFF00");
			
			FormulaData Bull = FILLRGN(MxTK < MnSAB, MxTK, MnSAB );
			Bull.SetAttrs("Brush#30F4A460");
		
			// SasA and SasB pass the same two bounds and differ only in their condition, so the
			// region between the Senkou lines takes one brush or the other by which line is
			// higher, and neither fills where they are equal. TkA and TkB split the Tenkan/Kijun
			// region the same way.
			FormulaData SasA = FILLRGN(SenkouA > SenkouB, SenkouA, SenkouB );
			SasA.SetAttrs("Brush#300000FF");

			FormulaData SasB = FILLRGN(SenkouB > SenkouA, SenkouA, SenkouB);
			SasB.SetAttrs("Brush#30FF0000");

			FormulaData TkA = FILLRGN(Tenkan > Kijun, Tenkan, Kijun );
			TkA.SetAttrs("Brush#3500FFFF");

			FormulaData TkB = FILLRGN(Kijun > Tenkan, Tenkan, Kijun );
			TkB.SetAttrs("Brush#30FF00FF");
			SETTEXTVISIBLE(Tenkan,false);
			SETTEXTVISIBLE(Kijun,false);
			SETTEXTVISIBLE(Chikou,false);
			SETTEXTVISIBLE(SenkouA,false);
			SETTEXTVISIBLE(SenkouB,false);

			#endregion
			
			#region 60 60 60
			
			// DD is a 3-bar typical-price average lagged one bar, and DD1 is DD one bar earlier,
			// so the pair shows the latest step of that short average; WD is the same over 15
			// bars.
			FormulaData DD = REF(MA((H + L + C) / 3, 3), 1);
			DD.Name="DD";DD.SetAttrs("Width2,ColorDarkGreen");

			FormulaData DD1 = REF(DD,1);
			DD1.Name="DD1";DD1.SetAttrs("Width2,ColorDarkGreen");

			FormulaData WD = REF(MA((H + L + C) / 3, 15), 1);
			WD.Name="WD";WD.SetAttrs("Width3,ColorRed");

			// PLmx and PLmn order DD and DD1 into an upper and lower edge for rule 22; for DD =
			// 101 and DD1 = 99, PLmx is 101 and PLmn is 99.
			FormulaData PLmx = MAX(DD,DD1);
			PLmx.Name="PLmx";

			FormulaData PLmn = MIN(DD,DD1);
			PLmn.Name="PLmn";

			SETTEXTVISIBLE(DD,false);
			SETTEXTVISIBLE(DD1,false);
			SETTEXTVISIBLE(WD,false);
			// RG13 shades the DD/DD1 gap while DD is rising and RG14 while it is falling; a flat
			// step shades neither.
			FormulaData RG13 = FILLRGN(DD > DD1 , DD, DD1 );
			RG13.SetAttrs("Brush#5000FF00");
			FormulaData RG14= FILLRGN(DD < DD1 , DD, DD1 );
				
			RG14.SetAttrs("Brush#80008000");
			
			#endregion
			
			#region Factor 
			// Buy power is the highest high of the last 5 bars minus the lowest low of the 5 bars
			// before them. Sp1 reverses it, taking the earlier 5 bars' highest high minus the
			// recent lowest low. Each later block repeats this with windows growing by 5, up to
			// 100 bars.
			FormulaData Bp1 = HHV(H, 5) - REF(LLV(L, 5), 5);
			Bp1.Name="Bp1";
				
			FormulaData Sp1 = REF(HHV(H, 5), 5) - LLV(L, 5);
			Sp1.Name="Sp1";

			// Ttf is the gap between buy and sell power as a percentage of their mean. Bp − Sp
			// reduces to the rise in the highest high plus the rise in the lowest low between the
			// two windows. Example: recent high 110, earlier low 95, earlier high 105 and recent
			// low 100 give Bp = 15, Sp = 5 and Ttf1 = 10 / 10 × 100 = 100.
			FormulaData Ttf1 = (Bp1 - Sp1) / (0.5 * (Bp1 + Sp1)) * 100;
			Ttf1.Name="Ttf1";
			
			FormulaData Bp2 = HHV(H, 10) - REF(LLV(L, 10), 10);
			Bp2.Name="Bp2";

			FormulaData Sp2 = REF(HHV(H, 10), 10) - LLV(L, 10);
			Sp2.Name="Sp2";

			FormulaData Ttf2 = (Bp2 - Sp2) / (0.5 * (Bp2 + Sp2)) * 100;
			Ttf2.Name="Ttf2";
			
			FormulaData Bp3 = HHV(H, 15) - REF(LLV(L, 15), 15);
			Bp3.Name="Bp3";

			FormulaData Sp3 = REF(HHV(H, 15), 15) - LLV(L, 15);
			Sp3.Name="Sp3";

			FormulaData Ttf3 = (Bp3 - Sp3) / (0.5 * (Bp3 + Sp3)) * 100;
			Ttf3.Name="Ttf3";				
			
			FormulaData Bp4 = HHV(H, 20) - REF(LLV(L, 20), 20);
			Bp4.Name="Bp4";

			FormulaData Sp4 = REF(HHV(H, 20), 20) - LLV(L, 20);
			Sp4.Name="Sp4";
				
			FormulaData Ttf4 = (Bp4 - Sp4) / (0.5 * (Bp4 + Sp4)) * 100;
			Ttf4.Name="Ttf4";				

			FormulaData Bp5 = HHV(H, 25) - REF(LLV(L, 25), 25);
			Bp5.Name="bp5";

			FormulaData Sp5 = REF(HHV(H, 25), 25) - LLV(L, 25);
			Sp5.Name="sp5";

			FormulaData Ttf5 = (Bp5 - Sp5) / (0.5 * (Bp5 + Sp5)) * 100;
			Ttf5.Name="ttf5";
	
			FormulaData Bp6 = HHV(H, 30) - REF(LLV(L, 30), 30);
			Bp6.Name="bp6";

			FormulaData Sp6 = REF(HHV(H, 30), 30) - LLV(L, 30);
			Sp6.Name="sp6";

			FormulaData Ttf6 = (Bp6 - Sp6) / (0.5 * (Bp6 + Sp6)) * 100;
			Ttf6.Name="ttf6";

			FormulaData Bp7 = HHV(H, 35) - REF(LLV(L, 35), 35);
			Bp7.Name="bp7";

			FormulaData Sp7 = REF(HHV(H, 35), 35) - LLV(L, 35);
			Sp7.Name="sp7";

			FormulaData Ttf7 = (Bp7 - Sp7) / (0.5 * (Bp7 + Sp7)) * 100;
			Ttf7.Name="ttf7";
	
			FormulaData Bp8 = HHV(H, 40) - REF(LLV(L, 40), 40);
			Bp8.Name="bp8";

			FormulaData Sp8 = REF(HHV(H, 40), 40) - LLV(L, 40);
			Sp8.Name="sp8";

			FormulaData Ttf8 = (Bp8 - Sp8) / (0.5 * (Bp8 + Sp8)) * 100;
			Ttf8.Name="ttf8";
	
			FormulaData Bp9 = HHV(H, 45) - REF(LLV(L, 45), 45);
			Bp9.Name="bp9";

			FormulaData Sp9 = REF(HHV(H, 45), 45) - LLV(L, 45);
			Sp9.Name="sp9";

			FormulaData Ttf9 = (Bp9 - Sp9) / (0.5 * (Bp9 + Sp9)) * 100;
			Ttf9.Name="ttf9";
			
			FormulaData Bp10 = HHV(H, 50) - REF(LLV(L, 50), 50);
			Bp10.Name="bp10";

			FormulaData Sp10 = REF(HHV(H, 50), 50) - LLV(L, 50);
			Sp10.Name="sp10";

			FormulaData Ttf10 = (Bp10 - Sp10) / (0.5 * (Bp10 + Sp10)) * 100;
			Ttf10.Name="ttf10";
	
			FormulaData Bp11 = HHV(H, 55) - REF(LLV(L, 55), 55);
			Bp11.Name="Bp11";

			FormulaData Sp11 = REF(HHV(H, 55), 55) - LLV(L, 55);
			Sp11.Name="Sp11";

			FormulaData Ttf11 = (Bp11 - Sp11) / (0.5 * (Bp11 + Sp11)) * 100;
			Ttf11.Name="Ttf11";
			
			FormulaData Bp12 = HHV(H, 60) - REF(LLV(L, 60), 60);
			Bp12.Name="Bp12";

			FormulaData Sp12 = REF(HHV(H, 60), 60) - LLV(L, 60);
			Sp12.Name="Sp12";

			FormulaData Ttf12 = (Bp12 - Sp12) / (0.5 * (Bp12 + Sp12)) * 100;
			Ttf12.Name="Ttf12";
			
			FormulaData Bp13 = HHV(H, 65) - REF(LLV(L, 65), 65);
			Bp13.Name="Bp13";

			FormulaData Sp13 = REF(HHV(H, 65), 65) - LLV(L, 65);
			Sp13.Name="Sp13";

			FormulaData Ttf13 = (Bp13 - Sp13) / (0.5 * (Bp13 + Sp13)) * 100;
			Ttf13.Name="Ttf13";
			
			FormulaData Bp14 = HHV(H, 70) - REF(LLV(L, 70), 70);
			Bp14.Name="Bp14";

			FormulaData Sp14 = REF(HHV(H, 70), 70) - LLV(L, 70);
			Sp14.Name="Sp14";

			FormulaData Ttf14 = (Bp14 - Sp14) / (0.5 * (Bp14 + Sp14)) * 100;
			Ttf14.Name="Ttf14";
			
			FormulaData Bp15 = HHV(H, 75) - REF(LLV(L, 75), 75);
			Bp15.Name="Bp15";

			FormulaData Sp15 = REF(HHV(H, 75), 75) - LLV(L, 75);
			Sp15.Name="Sp15";

			FormulaData Ttf15 = (Bp15 - Sp15) / (0.5 * (Bp15 + Sp15)) * 100;
			Ttf15.Name="Ttf15";
			
			FormulaData Bp16 = HHV(H, 80) - REF(LLV(L, 80), 80);
			Bp16.Name="Bp16";

			FormulaData Sp16 = REF(HHV(H, 80), 80) - LLV(L, 80);
			Sp16.Name="Sp16";

			FormulaData Ttf16 = (Bp16 - Sp16) / (0.5 * (Bp16 + Sp16)) * 100;
			Ttf16.Name="Ttf16";
			
			FormulaData Bp17 = HHV(H, 85) - REF(LLV(L, 85), 85);
			Bp17.Name="Bp17";

			FormulaData Sp17 = REF(HHV(H, 85), 85) - LLV(L, 85);
			Sp17.Name="Sp17";

			FormulaData Ttf17 = (Bp17 - Sp17) / (0.5 * (Bp17 + Sp17)) * 100;
			Ttf17.Name="Ttf17";
			
			FormulaData Bp18 = HHV(H, 90) - REF(LLV(L, 90), 90);
			Bp18.Name="Bp18";

			FormulaData Sp18 = REF(HHV(H, 90), 90) - LLV(L, 90);
			Sp18.Name="Sp18";

			FormulaData Ttf18 = (Bp18 - Sp18) / (0.5 * (Bp18 + Sp18)) * 100;
			Ttf18.Name="Ttf18";
			
			FormulaData Bp19 = HHV(H, 95) - REF(LLV(L, 95), 95);
			Bp19.Name="Bp19";

			FormulaData Sp19 = REF(HHV(H, 95), 95) - LLV(L, 95);
			Sp19.Name="Sp19";

			FormulaData Ttf19 = (Bp19 - Sp19) / (0.5 * (Bp19 + Sp19)) * 100;
			Ttf19.Name="Ttf19";
			
			// The 100-bar block spans 200 bars, 100 in each window, so Ttf20 and flag A20 need the
			// longest price history of all twenty factors.
			FormulaData Bp20 = HHV(H, 100) - REF(LLV(L, 100), 100);
			Bp20.Name="Bp20";

			FormulaData Sp20 = REF(HHV(H, 100), 100) - LLV(L, 100);
			Sp20.Name="Sp20";

			FormulaData Ttf20 = (Bp20 - Sp20) / (0.5 * (Bp20 + Sp20)) * 100;
			Ttf20.Name="Ttf20";

				
			// Each flag is 1 when its factor is zero or positive and 0 when negative, so a factor
			// of exactly 0 counts as up.
			FormulaData A1 = IF(Ttf1 >= 0, 1, 0);A1.Name="A1";
			FormulaData A2 = IF(Ttf2 >= 0, 1, 0);A2.Name="A2";
			FormulaData A3 = IF(Ttf3 >= 0, 1, 0);A3.Name="A3";
			FormulaData A4 = IF(Ttf4 >= 0, 1, 0);A4.Name="A4";
			FormulaData A5 = IF(Ttf5 >= 0, 1, 0);A5.Name="A5";
			FormulaData A6 = IF(Ttf6 >= 0, 1, 0);A6.Name="A6";
			FormulaData A7 = IF(Ttf7 >= 0, 1, 0);A7.Name="A7";
			FormulaData A8 = IF(Ttf8 >= 0, 1, 0);A8.Name="A8";
			FormulaData A9 = IF(Ttf9 >= 0, 1, 0);A9.Name="A9";
			FormulaData A10 = IF(Ttf10 >= 0, 1, 0);A10.Name="A10";
			FormulaData A11 = IF(Ttf11 >= 0, 1, 0);A11.Name="A11";
			FormulaData A12 = IF(Ttf12 >= 0, 1, 0);A12.Name="A12";
			FormulaData A13 = IF(Ttf13 >= 0, 1, 0);A13.Name="A13";
			FormulaData A14 = IF(Ttf14 >= 0, 1, 0);A14.Name="A14";
			FormulaData A15 = IF(Ttf15 >= 0, 1, 0);A15.Name="A15";
			FormulaData A16 = IF(Ttf16 >= 0, 1, 0);A16.Name="A16";
			FormulaData A17 = IF(Ttf17 >= 0, 1, 0);A17.Name="A17";
			FormulaData A18 = IF(Ttf18 >= 0, 1, 0);A18.Name="A18";
			FormulaData A19 = IF(Ttf19 >= 0, 1, 0);A19.Name="A19";
			FormulaData A20 = IF(Ttf20 >= 0, 1, 0);A20.Name="A20";

			// Total counts the non-negative factors and lies from 0 to 20; if Ttf1 to Ttf12 are
			// non-negative and the rest negative, Total is 12. Rule 1 treats a bar as weak
			// whenever this count drops from the previous bar.
			FormulaData Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
			Total.Name="Total";Total.SetAttrs("Width3,ColorBlack");

			FormulaData TotalA = MA(Total,5);
			TotalA.Name="TotalA";TotalA.SetAttrs("Width3,ColorRed");
				
			// Closeup and CloseDn are complementary, and a close equal to the previous close
			// counts as up. Every AA series is split by this pair, so each rule state comes in an
			// up and a down variant.
			FormulaData Closeup = CLOSE >= REF(CLOSE, 1);
			Closeup.Name="Closeup";
			FormulaData CloseDn =  CLOSE < REF(CLOSE, 1);
			CloseDn.Name="CloseDn";

			// Because each branch also checks DALDARA, at most one branch can fire for a given
			// setting. AA1 to AA4 split the bars by weak or strong score and by up or down close.
			// Rule 1 compares Total with the previous bar, and rule k, for k from 2 to 21, reads
			// flag A(k−1). For example, DALDARA = 5 tests A4, the 20-bar factor.
			FormulaData AA1 = IF(DALDARA == 1 & Total < REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 0 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 0 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 0 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 0 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 0 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 0 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 0 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 0 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 0 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 0 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 0 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 0 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 0 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 0 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 0 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 0 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 0 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 0 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 0 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 0 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA1.Name="AA1";	AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");		
				
			// AA2 repeats AA1's test with a down close in place of an up close. AA1 and AA2 cover
			// the weak case, where Total fell or the chosen flag is 0, and AA3 and AA4 cover the
			// strong case.
			FormulaData AA2 = IF(DALDARA == 1 & Total < REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 0 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 0 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 0 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 0 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 0 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 0 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 0 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 0 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 0 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 0 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 0 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 0 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 0 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 0 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 0 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 0 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 0 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 0 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 0 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 0 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA2.Name="AA2";AA2.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");				
				
			// For DALDARA values 1 to 21, AA1 to AA4 together cover every bar where both the rule
			// value and the close comparison exist, since the score tests (< / >= or 0 / 1) are
			// complementary.
			FormulaData AA3 = IF(DALDARA == 1 & Total >= REF(Total, 1) & Closeup, STOCK, IF(DALDARA == 2 & A1 == 1 & Closeup, STOCK, IF(DALDARA == 3 & A2 == 1 & Closeup, STOCK, IF(DALDARA == 4 & A3 == 1 & Closeup, STOCK, IF(DALDARA == 5 & A4 == 1 & Closeup, STOCK, IF(DALDARA == 6 & A5 == 1 & Closeup, STOCK, IF(DALDARA == 7 & A6 == 1 & Closeup, STOCK, IF(DALDARA == 8 & A7 == 1 & Closeup, STOCK, IF(DALDARA == 9 & A8 == 1 & Closeup, STOCK, IF(DALDARA == 10 & A9 == 1 & Closeup, STOCK, IF(DALDARA == 11 & A10 == 1 & Closeup, STOCK, IF(DALDARA == 12 & A11 == 1 & Closeup, STOCK, IF(DALDARA == 13 & A12 == 1 & Closeup, STOCK, IF(DALDARA == 14 & A13 == 1 & Closeup, STOCK, IF(DALDARA == 15 & A14 == 1 & Closeup, STOCK, IF(DALDARA == 16 & A15 == 1 & Closeup, STOCK, IF(DALDARA == 17 & A16 == 1 & Closeup, STOCK, IF(DALDARA == 18 & A17 == 1 & Closeup, STOCK, IF(DALDARA == 19 & A18 == 1 & Closeup, STOCK, IF(DALDARA == 20 & A19 == 1 & Closeup, STOCK, IF(DALDARA == 21 & A20 == 1 & Closeup, STOCK, Double.NaN)))))))))))))))))))));
			AA3.Name="AA3";AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");				
				
			// AA4 mirrors AA3 for down closes, completing the four-way split of each bar under
			// rules 1 to 21.
			FormulaData AA4 = IF(DALDARA == 1 & Total >= REF(Total, 1) & CloseDn, STOCK, IF(DALDARA == 2 & A1 == 1 & CloseDn, STOCK, IF(DALDARA == 3 & A2 == 1 & CloseDn, STOCK, IF(DALDARA == 4 & A3 == 1 & CloseDn, STOCK, IF(DALDARA == 5 & A4 == 1 & CloseDn, STOCK, IF(DALDARA == 6 & A5 == 1 & CloseDn, STOCK, IF(DALDARA == 7 & A6 == 1 & CloseDn, STOCK, IF(DALDARA == 8 & A7 == 1 & CloseDn, STOCK, IF(DALDARA == 9 & A8 == 1 & CloseDn, STOCK, IF(DALDARA == 10 & A9 == 1 & CloseDn, STOCK, IF(DALDARA == 11 & A10 == 1 & CloseDn, STOCK, IF(DALDARA == 12 & A11 == 1 & CloseDn, STOCK, IF(DALDARA == 13 & A12 == 1 & CloseDn, STOCK, IF(DALDARA == 14 & A13 == 1 & CloseDn, STOCK, IF(DALDARA == 15 & A14 == 1 & CloseDn, STOCK, IF(DALDARA == 16 & A15 == 1 & CloseDn, STOCK, IF(DALDARA == 17 & A16 == 1 & CloseDn, STOCK, IF(DALDARA == 18 & A17 == 1 & CloseDn, STOCK, IF(DALDARA == 19 & A18 == 1 & CloseDn, STOCK, IF(DALDARA == 20 & A19 == 1 & CloseDn, STOCK, IF(DALDARA == 21 & A20 == 1 & CloseDn, STOCK, Double.NaN)))))))))))))))))))));
			AA4.Name="AA4";AA4.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

			// In rule 22 a close exactly on PLmn, below PLmx, is gold. Such a bar is painted
			// only if it also equals PLmx.
			FormulaData AA5 = IF(DALDARA == 22 & CLOSE < PLmn & Closeup , STOCK, Double.NaN);
			AA5.Name="AA5";AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");		
				
			// Rule 22 sorts each close into three zones around the DD/DD1 pair: below PLmn (AA5,
			// AA6), at or above PLmx (AA7, AA8), or in between (AA9, AA10). With PLmx 101 and PLmn
			// 99, a close of 98 falls in the first zone, 101 in the second and 100 in the third.
			FormulaData AA6 = IF(DALDARA == 22 & CLOSE < PLmn & CloseDn , STOCK, Double.NaN);
			AA6.Name="AA6";AA6.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");
				
			FormulaData AA7 = IF(DALDARA == 22 & CLOSE >= PLmx & Closeup , STOCK, Double.NaN);
			AA7.Name="AA7";AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");				
				
			FormulaData AA8 = IF(DALDARA == 22 & CLOSE >= PLmx & CloseDn , STOCK, Double.NaN);
			AA8.Name="AA8";AA8.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");				

			FormulaData AA9 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & Closeup , STOCK, Double.NaN);
			AA9.Name="AA9";AA9.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");				
				
			FormulaData AA10 = IF(DALDARA == 22 & CLOSE >= PLmn & CLOSE < PLmx & CloseDn , STOCK, Double.NaN);
			AA10.Name="AA10";AA10.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");					

			// Rule 23 uses the same three zones with MnTK and MxTK as edges. For Tenkan 105 and
			// Kijun 103, a close of 104 lies between them and lands in AA15 or AA16, while 106
			// lands in AA13 or AA14.
			FormulaData AA11 = IF(DALDARA == 23 & CLOSE < MnTK & Closeup , STOCK, Double.NaN);
			AA11.Name="AA11";AA11.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");		
				
			FormulaData AA12 = IF(DALDARA == 23 & CLOSE < MnTK & CloseDn , STOCK, Double.NaN);
			AA12.Name="AA12";AA12.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

			FormulaData AA13 = IF(DALDARA == 23 & CLOSE >= MxTK & Closeup , STOCK, Double.NaN);
			AA13.Name="AA13";AA13.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");				
				
			FormulaData AA14 = IF(DALDARA == 23 & CLOSE >= MxTK & CloseDn , STOCK, Double.NaN);
			AA14.Name="AA14";AA14.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");				

			FormulaData AA15 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & Closeup , STOCK, Double.NaN);
			AA15.Name="AA15";AA15.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");				
				
			FormulaData AA16 = IF(DALDARA == 23 & CLOSE >= MnTK & CLOSE < MxTK & CloseDn , STOCK, Double.NaN);
			AA16.Name="AA16";AA16.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");					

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
			
			#endregion

			
			// Only the series listed here are returned. Intermediates such as MID, Base, TR, the
			// Bp, Sp and Ttf series, Total, PLmx and PLmn feed these outputs without appearing in
			// the package themselves.
			return new FormulaPackage(new FormulaData[]{UB4,  UB3,  UB2,  UB1,  Cen,  LB1,  LB2,  LB3,  LB4,  Tenkan,  Kijun,  Chikou,  SenkouA,  SenkouB,  Bear,  Bull,  SasA,  SasB,  TkA,  TkB,  DD,  DD1,  WD,  RG13,  RG14,  A1,  A2,  A3,  A4,  A5,  A6,  A7,  A8,  A9,  A10,  A11,  A12,  A13,  A14,  A15,  A16,  A17,  A18,  A19,  A20,  AA1,  AA2,  AA3,  AA4,  AA5,  AA6,  AA7,  AA8,  AA9,  AA10,  AA11, AA12,  AA13,  AA14,  AA15,  AA16 },"");
	
		}

		/// <summary>
		/// Reports the same name, Clouds, whatever DALDARA rule is in use.
		/// </summary>
		public override string LongName
		{
			get { return "Clouds"; }
		}

		public override string Description
		{
			get { return ""; }
		}
	}
}
