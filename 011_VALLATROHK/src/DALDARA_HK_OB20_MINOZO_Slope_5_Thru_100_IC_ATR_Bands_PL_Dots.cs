/*
 * Draws a chart overlay from the bar prices: volatility bands around a twice-smoothed typical
 * price, Ichimoku-style Tenkan, Kijun, Chikou and Senkou lines with shaded clouds, and a short
 * lagged-average ribbon with its own shading. Run builds every series in one pass, each later
 * series derived from earlier ones, after assigning DataProvider so that H, L and C can be read.
 * Twenty EMAs of the close, at periods 5 to 100, are each reduced to a 0 or 1 flag by the sign of
 * their ROR values, and the flags are summed into a count. The DALDARA parameter then chooses
 * whether the count, one flag, the ribbon or Tenkan and Kijun decides which of sixteen bar series
 * shows each bar, split again by whether the close rose. Only the drawable series go back in the
 * FormulaPackage.
 */
using System;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{

[UserCategory("HK")]
public class DALDARA_HK_OB20_MINOZO_Slope_5_Thru_100_IC_ATR_Bands_PL_Dots : FormulaBase
{

	 //Parameters Declaration
	 public double BBN;
	 public double P1;
	 public double P2;
	 public double TENKANPERIOD;
	 public double KIJUNPERIOD;
	 /// <summary>
	 /// CHIKOU_PLT at 0 turns the Chikou line into NaN throughout, so it draws nothing; any other
	 /// value shows it.
	 /// </summary>
	 public double CHIKOU_PLT;
	 public double DALDARA;

	public DALDARA_HK_OB20_MINOZO_Slope_5_Thru_100_IC_ATR_Bands_PL_Dots()
	{
		// BBN sets the length of the typical-price average behind MID, which Base smooths again,
		// so it moves the centre of all eight bands.
		AddParam("BBN", "60" , "10" , "100" , "", FormulaParamType.LOCAL);
		AddParam("P1", "1" , ".8" , "3" , "", FormulaParamType.LOCAL);
		AddParam("P2", "2" , "1.8" , "4" , "", FormulaParamType.LOCAL);
		AddParam("TenkanPeriod", "9" , "0" , "100" , "", FormulaParamType.LOCAL);
		AddParam("KijunPeriod", "26" , "0" , "100" , "", FormulaParamType.LOCAL);
		AddParam("Chikou_Plt", "0" , "0" , "1" , "", FormulaParamType.LOCAL);
		// DALDARA picks the bar-colouring mode: 1 follows the change in Total, 2 to 21 follow one
		// average each, 22 the pivot lines, 23 Tenkan and Kijun. Any other value leaves the bars
		// uncoloured.
		AddParam("DALDARA", "2" , "0" , "23" , "", FormulaParamType.LOCAL);
	}

	//Function Declaration : Run
	//Caption : Clouds
	public override FormulaPackage Run(IDataProvider DP)
	{
	   //Set DataProvider
	   DataProvider = DP;

	   // MID is the BBN-bar average of the typical price (H + L + C) / 3, moved back one bar by
	   // REF so each bar's value uses prices only up to the bar before; it is not returned and
	   // serves only as input to Base.
	   FormulaData calc0 = REF(MA((H + L + C) / 3, BBN), 1);
	   calc0.Name = "MID";
	   calc0.SetAttrs("Width3,ColorBlue");

	   // Base smooths MID again over a fixed 60 bars whatever BBN is; every band is built on it.
	   FormulaData inc0 = MA(calc0, 60);
	   inc0.Name = "Base";

	   FormulaData calc1 = 1 * ATR(10);
	   calc1.Name = "A";

	   // TR is the 60-bar average of the 10-bar ATR and is the unit of band width, so all eight
	   // bands widen and narrow together.
	   FormulaData inc1 = MA(calc1, 60);
	   inc1.Name = "TR";

	   // The bands sit symmetrically at 1.618, 2.618, 4.25 and 6.85 times TR around Base; for
	   // example Base 100 and TR 2 give UB1 103.236, UB2 105.236, UB3 108.5 and UB4 113.7, and
	   // mirrored LB1 96.764 down to LB4 86.3.
	   FormulaData calc2 = inc0 + 6.85 * inc1;
	   calc2.Name = "UB4";
	   calc2.SetAttrs("width2,colorGray");
       // SETTEXTVISIBLE with false is applied to each band and later to most returned lines,
       // turning their text off while the lines themselves stay in the package.
       SETTEXTVISIBLE(calc2, false);

	   FormulaData calc3 = inc0 + 4.25 * inc1;
	   calc3.Name = "UB3";
	   calc3.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(calc3, false);

	   FormulaData calc4 = inc0 + 2.618 * inc1;
	   calc4.Name = "UB2";
	   calc4.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(calc4, false);

	   FormulaData calc5 = inc0 + 1.618 * inc1;
	   calc5.Name = "UB1";
	   calc5.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(calc5, false);

	   FormulaData calc6 = inc0.Clone();
	   calc6.Name = "Cen";
	   calc6.SetAttrs("Width3,ColorBlue");
       SETTEXTVISIBLE(calc6, false);

	   FormulaData calc7 = inc0 - 1.618 * inc1;
	   calc7.Name = "LB1";
	   calc7.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(calc7, false);

	   FormulaData calc8 = inc0 - 2.618 * inc1;
	   calc8.Name = "LB2";
	   calc8.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(calc8, false);

	   FormulaData calc9 = inc0 - 4.25 * inc1;
	   calc9.Name = "LB3";
	   calc9.SetAttrs("width2,ColorOrange");
       SETTEXTVISIBLE(calc9, false);

	   FormulaData calc10 = inc0 - 6.85 * inc1;
	   calc10.Name = "LB4";
	   calc10.SetAttrs("width2,ColorGray");
       SETTEXTVISIBLE(calc10, false);

	   // Tenkan is the midpoint of the highest high and lowest low over TENKANPERIOD bars: with
	   // the default 9, a high of 110 and a low of 100 in that window give 105. Kijun does the
	   // same over KIJUNPERIOD.
	   FormulaData calc11 = (HHV(H, TENKANPERIOD) + LLV(L, TENKANPERIOD))/2;
	   calc11.Name = "Tenkan";
	   calc11.SetAttrs("ColorCyan");

	   FormulaData calc12 = (HHV(H, KIJUNPERIOD) + LLV(L, KIJUNPERIOD))/2;
	   calc12.Name = "Kijun";
	   calc12.SetAttrs("ColorMagenta");

	   // The negative offset makes REF take the close KIJUNPERIOD bars later, the reverse of the
	   // positive offsets used elsewhere.
	   FormulaData calc13 = IF(CHIKOU_PLT == 0, Double.NaN, REF(C, -KIJUNPERIOD));
	   calc13.Name = "Chikou";
	   calc13.SetAttrs("ColorBlack");

	   // MnTK and MxTK are the lower and upper of Tenkan and Kijun on each bar; they bound the
	   // shading against the cloud and, in mode 23, split closes into three zones.
	   FormulaData inc2 = MIN(calc11, calc12);
	   inc2.Name = "MnTK";

	   FormulaData inc3 = MAX(calc11, calc12);
	   inc3.Name = "MxTK";

	   FormulaData calc14 = calc11 >= calc12;
	   calc14.Name = "BLTK";
   
	   FormulaData calc15 = calc11 < calc12;
	   calc15.Name = "BRTK";

	   // SenkouA at a bar is the mean of Tenkan and Kijun as they stood KIJUNPERIOD bars earlier,
	   // so with the default 26 the value drawn on a bar was formed 26 bars before it.
	   FormulaData calc16 = REF((calc11 + calc12) / 2, KIJUNPERIOD);
	   calc16.Name = "SenkouA";
	   calc16.SetAttrs("colorBlue");

	   // SenkouB takes its high-low midpoint over twice KIJUNPERIOD, 52 bars by default, and
	   // carries the same KIJUNPERIOD lag as SenkouA, so both cloud edges are shifted alike.
	   FormulaData calc17 = REF((HHV(H, 2 * KIJUNPERIOD) + LLV(L, 2 * KIJUNPERIOD)) / 2, KIJUNPERIOD);
	   calc17.Name = "SenkouB";
	   calc17.SetAttrs("Colorred");

	   // MnSAB and MxSAB are the bottom and top of the cloud, used by the two fills that compare
	   // the Tenkan-Kijun pair with it.
	   FormulaData inc4 = MIN(calc16, calc17);
	   inc4.Name = "MnSAB";

	   FormulaData inc5 = MAX(calc16, calc17);
	   inc5.Name = "MxSAB";

	   FormulaData calc18 = calc16 >= calc17;
	   calc18.Name = "BLSAB";

	   FormulaData calc19 = calc16 < calc17;
	   calc19.Name = "BRSAB";

	   // Shades between MnTK and MxSAB only on bars where both Tenkan and Kijun lie above the
	   // whole cloud; the next fill is its mirror, shading between MxTK and MnSAB where both lie
	   // below it.
	   FormulaData calc20 = FILLRGN(inc2 > inc5, inc2, inc5);
	   calc20.SetAttrs("Brush#307FFF00");

	   FormulaData calc21 = FILLRGN(inc3 < inc4, inc3, inc4);
	   calc21.SetAttrs("Brush#30F4A460");

	   // The cloud takes one of two shades depending on which Senkou line is higher; where they
	   // are equal neither condition holds and that bar is unshaded. The Tenkan-Kijun fills follow
	   // the same rule.
	   FormulaData calc22 = FILLRGN(calc16 > calc17, calc16, calc17);
	   calc22.SetAttrs("Brush#300000FF");

	   FormulaData calc23 = FILLRGN(calc17 > calc16, calc16, calc17);
	   calc23.SetAttrs("Brush#30FF0000");

	   FormulaData calc24 = FILLRGN(calc11 > calc12, calc11, calc12);
	   calc24.SetAttrs("Brush#3500FFFF");

	   FormulaData calc25 = FILLRGN(calc12 > calc11, calc11, calc12);
	   calc25.SetAttrs("Brush#30FF00FF");

	   SETTEXTVISIBLE(calc11, false);
	   SETTEXTVISIBLE(calc12, false);
	   SETTEXTVISIBLE(calc13, false);
	   SETTEXTVISIBLE(calc16, false);
	   SETTEXTVISIBLE(calc17, false);

	   // DD is a 3-bar typical-price average lagged one bar, and DD1 is DD lagged one more bar, so
	   // the pair compares the last two values of the same short average; WD is its 15-bar
	   // counterpart.
	   FormulaData calc26 = REF(MA((H + L + C) / 3, 3), 1);
	   calc26.Name = "DD";
	   calc26.SetAttrs("Width2,ColorDarkGreen");

	   FormulaData inc6 = REF(calc26, 1);
	   inc6.Name = "DD1";
	   inc6.SetAttrs("Width2,ColorDarkGreen");

	   FormulaData calc27 = REF(MA((H + L + C) / 3, 15), 1);
	   calc27.Name = "WD";
	   calc27.SetAttrs("Width3,ColorRed");

	   // PLmx and PLmn bound the DD and DD1 pair; when DD equals DD1 the two coincide, so in mode
	   // 22 the gold zone between them is empty and such bars are red or blue.
	   FormulaData inc7 = MAX(calc26, inc6);
	   inc7.Name = "PLmx";

	   FormulaData inc8 = MIN(calc26, inc6);
	   inc8.Name = "PLmn";

	   SETTEXTVISIBLE(calc26, false);
	   SETTEXTVISIBLE(inc6, false);
	   SETTEXTVISIBLE(calc27, false);

	   // The ribbon between DD and DD1 takes one shade where DD is above its previous value and
	   // another where it is below; equal values leave it unshaded.
	   FormulaData calc28 = FILLRGN(calc26 > inc6, calc26, inc6);
	   calc28.SetAttrs("Brush#5000FF00");

	   FormulaData calc29 = FILLRGN(calc26 < inc6, calc26, inc6);
	   calc29.SetAttrs("Brush#80008000");

	   // Twenty EMAs of the close at periods 5, 10 and on up to 100, each followed by ROR over 2;
	   // none of these is returned, and they feed only the A flags.
	   FormulaData graph0 = EMA(C, 5);
	   graph0.Name = "EMA1";

	   FormulaData calc30 = ROR(graph0, 2);
	   calc30.Name = "SLOPE1";

	   FormulaData graph1 = EMA(C, 10);
	   graph1.Name = "EMA2";

	   FormulaData calc31 = ROR(graph1, 2);
	   calc31.Name = "SLOPE2";

	   FormulaData graph2 = EMA(C, 15);
	   graph2.Name = "EMA3";

	   FormulaData calc32 = ROR(graph2, 2);
	   calc32.Name = "SLOPE3";

	   FormulaData graph3 = EMA(C, 20);
	   graph3.Name = "EMA4";

	   FormulaData calc33 = ROR(graph3, 2);
	   calc33.Name = "SLOPE4";

	   FormulaData graph4 = EMA(C, 25);
	   graph4.Name = "EMA5";

	   FormulaData calc34 = ROR(graph4, 2);
	   calc34.Name = "SLOPE5";

	   FormulaData graph5 = EMA(C, 30);
	   graph5.Name = "EMA6";

	   FormulaData calc35 = ROR(graph5, 2);
	   calc35.Name = "SLOPE6";

	   FormulaData graph6 = EMA(C, 35);
	   graph6.Name = "EMA7";

	   FormulaData calc36 = ROR(graph6, 2);
	   calc36.Name = "SLOPE7";

	   FormulaData graph7 = EMA(C, 40);
	   graph7.Name = "EMA8";

	   FormulaData calc37 = ROR(graph7, 2);
	   calc37.Name = "SLOPE8";

	   FormulaData graph8 = EMA(C, 45);
	   graph8.Name = "EMA9";

	   FormulaData calc38 = ROR(graph8, 2);
	   calc38.Name = "SLOPE9";

	   FormulaData graph9 = EMA(C, 50);
	   graph9.Name = "EMA10";

	   FormulaData calc39 = ROR(graph9, 2);
	   calc39.Name = "SLOPE10";

	   FormulaData graph10 = EMA(C, 55);
	   graph10.Name = "EMA11";

	   FormulaData calc40 = ROR(graph10, 2);
	   calc40.Name = "SLOPE11";

	   FormulaData graph11 = EMA(C, 60);
	   graph11.Name = "EMA12";

	   FormulaData calc41 = ROR(graph11, 2);
	   calc41.Name = "SLOPE12";

	   FormulaData graph12 = EMA(C, 65);
	   graph12.Name = "EMA13";

	   FormulaData calc42 = ROR(graph12, 2);
	   calc42.Name = "SLOPE13";

	   FormulaData graph13 = EMA(C, 70);
	   graph13.Name = "EMA14";

	   FormulaData calc43 = ROR(graph13, 2);
	   calc43.Name = "SLOPE14";

	   FormulaData graph14 = EMA(C, 75);
	   graph14.Name = "EMA15";

	   FormulaData calc44 = ROR(graph14, 2);
	   calc44.Name = "SLOPE15";

	   FormulaData graph15 = EMA(C, 80);
	   graph15.Name = "EMA16";

	   FormulaData calc45 = ROR(graph15, 2);
	   calc45.Name = "SLOPE16";

	   FormulaData graph16 = EMA(C, 85);
	   graph16.Name = "EMA17";

	   FormulaData calc46 = ROR(graph16, 2);
	   calc46.Name = "SLOPE17";

	   FormulaData graph17 = EMA(C, 90);
	   graph17.Name = "EMA18";

	   FormulaData calc47 = ROR(graph17, 2);
	   calc47.Name = "SLOPE18";

	   FormulaData graph18 = EMA(C, 95);
	   graph18.Name = "EMA19";

	   FormulaData calc48 = ROR(graph18, 2);
	   calc48.Name = "SLOPE19";

	   FormulaData graph19 = EMA(C, 100);
	   graph19.Name = "EMA20";

	   FormulaData calc49 = ROR(graph19, 2);
	   calc49.Name = "SLOPE20";

	   // Each A flag is 1 where its ROR value is zero or above and 0 where it is below, so a flat
	   // reading counts as up; flag A(n) belongs to the EMA of period 5n, from A1 on EMA 5 to A20
	   // on EMA 100.
	   FormulaData calc50 = IF(calc30 >= 0, 1, 0);
	   calc50.Name = "A1";

	   FormulaData calc51 = IF(calc31 >= 0, 1, 0);
	   calc51.Name = "A2";

	   FormulaData calc52 = IF(calc32 >= 0, 1, 0);
	   calc52.Name = "A3";

	   FormulaData calc53 = IF(calc33 >= 0, 1, 0);
	   calc53.Name = "A4";

	   FormulaData calc54 = IF(calc34 >= 0, 1, 0);
	   calc54.Name = "A5";

	   FormulaData calc55 = IF(calc35 >= 0, 1, 0);
	   calc55.Name = "A6";

	   FormulaData calc56 = IF(calc36 >= 0, 1, 0);
	   calc56.Name = "A7";

	   FormulaData calc57 = IF(calc37 >= 0, 1, 0);
	   calc57.Name = "A8";

	   FormulaData calc58 = IF(calc38 >= 0, 1, 0);
	   calc58.Name = "A9";

	   FormulaData calc59 = IF(calc39 >= 0, 1, 0);
	   calc59.Name = "A10";

	   FormulaData calc60 = IF(calc40 >= 0, 1, 0);
	   calc60.Name = "A11";

	   FormulaData calc61 = IF(calc41 >= 0, 1, 0);
	   calc61.Name = "A12";

	   FormulaData calc62 = IF(calc42 >= 0, 1, 0);
	   calc62.Name = "A13";

	   FormulaData calc63 = IF(calc43 >= 0, 1, 0);
	   calc63.Name = "A14";

	   FormulaData calc64 = IF(calc44 >= 0, 1, 0);
	   calc64.Name = "A15";

	   FormulaData calc65 = IF(calc45 >= 0, 1, 0);
	   calc65.Name = "A16";

	   FormulaData calc66 = IF(calc46 >= 0, 1, 0);
	   calc66.Name = "A17";

	   FormulaData calc67 = IF(calc47 >= 0, 1, 0);
	   calc67.Name = "A18";

	   FormulaData calc68 = IF(calc48 >= 0, 1, 0);
	   calc68.Name = "A19";

	   FormulaData calc69 = IF(calc49 >= 0, 1, 0);
	   calc69.Name = "A20";

	   // Total counts the flags that are 1, from 0 to 20; for instance 15 non-negative readings
	   // give 15, and if the bar before had 16, mode 1 treats this bar as falling.
	   FormulaData calc70 = calc50 + calc51 + calc52 + calc53 + calc54 + calc55 + calc56 + calc57 + calc58 + calc59 + calc60 + calc61 + calc62 + calc63 + calc64 + calc65 + calc66 + calc67 + calc68 + calc69;
	   calc70.Name = "Total";
	   calc70.SetAttrs("Width3,ColorBlack");

	   FormulaData calc71 = MA(calc70, 5);
	   calc71.Name = "TotalA";
	   calc71.SetAttrs("Width3,ColorRed");

	   // Closeup holds when the close is at or above the previous close, so an unchanged close
	   // counts as up; CloseDn is the opposite test, and the pair picks between the white-brush
	   // and solid-brush series below.
	   FormulaData calc72 = CLOSE >= REF(CLOSE, 1);
	   calc72.Name = "Closeup";

	   FormulaData calc73 = CLOSE < REF(CLOSE, 1);
	   calc73.Name = "CloseDn";

	   // For modes 1 to 21, AA1 to AA4 split bars by two tests: whether the chosen measure falls
	   // or rises, and whether the close is up or down; AA1 takes a falling measure with an up
	   // close. Mode 1 compares Total with its previous bar, counting an unchanged Total as
	   // rising. Mode k from 2 to 21 uses flag A(k-1), so mode 2 follows EMA 5 and mode 7 follows
	   // A6, the EMA of 30. A matching bar gets STOCK and any other bar NaN.
	   FormulaData calc74 = IF(DALDARA == 1 & calc70 < REF(calc70, 1) & calc72, STOCK,IF(DALDARA == 2 & calc50 == 0 & calc72, STOCK,IF(DALDARA == 3 & calc51 == 0 & calc72, STOCK,IF(DALDARA == 4 & calc52 == 0 & calc72, STOCK,IF(DALDARA == 5 & calc53 == 0 & calc72, STOCK,IF(DALDARA == 6 & calc54 == 0 & calc72, STOCK,IF(DALDARA == 7 & calc55 == 0 & calc72, STOCK,IF(DALDARA == 8 & calc56 == 0 & calc72, STOCK,IF(DALDARA == 9 & calc57 == 0 & calc72, STOCK,IF(DALDARA == 10 & calc58 == 0 & calc72, STOCK,IF(DALDARA == 11 & calc59 == 0 & calc72, STOCK,IF(DALDARA == 12 & calc60 == 0 & calc72, STOCK,IF(DALDARA == 13 & calc61 == 0 & calc72, STOCK,IF(DALDARA == 14 & calc62 == 0 & calc72, STOCK,IF(DALDARA == 15 & calc63 == 0 & calc72, STOCK,IF(DALDARA == 16 & calc64 == 0 & calc72, STOCK,IF(DALDARA == 17 & calc65 == 0 & calc72, STOCK,IF(DALDARA == 18 & calc66 == 0 & calc72, STOCK,IF(DALDARA == 19 & calc67 == 0 & calc72, STOCK,IF(DALDARA == 20 & calc68 == 0 & calc72, STOCK,IF(DALDARA == 21 & calc69 == 0 & calc72, STOCK,Double.NaN)))))))))))))))))))));
	   calc74.Name = "AA1";
	   calc74.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");

	   // AA2 is AA1 with CloseDn: a falling measure and a down close, drawn with a solid dark red
	   // brush instead of white.
	   FormulaData calc75 = IF(DALDARA == 1 & calc70 < REF(calc70, 1) & calc73, STOCK,IF(DALDARA == 2 & calc50 == 0 & calc73, STOCK,IF(DALDARA == 3 & calc51 == 0 & calc73, STOCK,IF(DALDARA == 4 & calc52 == 0 & calc73, STOCK,IF(DALDARA == 5 & calc53 == 0 & calc73, STOCK,IF(DALDARA == 6 & calc54 == 0 & calc73, STOCK,IF(DALDARA == 7 & calc55 == 0 & calc73, STOCK,IF(DALDARA == 8 & calc56 == 0 & calc73, STOCK,IF(DALDARA == 9 & calc57 == 0 & calc73, STOCK,IF(DALDARA == 10 & calc58 == 0 & calc73, STOCK,IF(DALDARA == 11 & calc59 == 0 & calc73, STOCK,IF(DALDARA == 12 & calc60 == 0 & calc73, STOCK,IF(DALDARA == 13 & calc61 == 0 & calc73, STOCK,IF(DALDARA == 14 & calc62 == 0 & calc73, STOCK,IF(DALDARA == 15 & calc63 == 0 & calc73, STOCK,IF(DALDARA == 16 & calc64 == 0 & calc73, STOCK,IF(DALDARA == 17 & calc65 == 0 & calc73, STOCK,IF(DALDARA == 18 & calc66 == 0 & calc73, STOCK,IF(DALDARA == 19 & calc67 == 0 & calc73, STOCK,IF(DALDARA == 20 & calc68 == 0 & calc73, STOCK,IF(DALDARA == 21 & calc69 == 0 & calc73, STOCK,Double.NaN)))))))))))))))))))));
	   calc75.Name = "AA2";
	   calc75.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");

	   // AA3 and AA4 take the rising side, where the flag is 1 or Total is not below its previous
	   // value, split into up closes with a white brush and down closes with a solid blue one.
	   FormulaData calc76 = IF(DALDARA == 1 & calc70 >= REF(calc70, 1) & calc72, STOCK,IF(DALDARA == 2 & calc50 == 1 & calc72, STOCK,IF(DALDARA == 3 & calc51 == 1 & calc72, STOCK,IF(DALDARA == 4 & calc52 == 1 & calc72, STOCK,IF(DALDARA == 5 & calc53 == 1 & calc72, STOCK,IF(DALDARA == 6 & calc54 == 1 & calc72, STOCK,IF(DALDARA == 7 & calc55 == 1 & calc72, STOCK,IF(DALDARA == 8 & calc56 == 1 & calc72, STOCK,IF(DALDARA == 9 & calc57 == 1 & calc72, STOCK,IF(DALDARA == 10 & calc58 == 1 & calc72, STOCK,IF(DALDARA == 11 & calc59 == 1 & calc72, STOCK,IF(DALDARA == 12 & calc60 == 1 & calc72, STOCK,IF(DALDARA == 13 & calc61 == 1 & calc72, STOCK,IF(DALDARA == 14 & calc62 == 1 & calc72, STOCK,IF(DALDARA == 15 & calc63 == 1 & calc72, STOCK,IF(DALDARA == 16 & calc64 == 1 & calc72, STOCK,IF(DALDARA == 17 & calc65 == 1 & calc72, STOCK,IF(DALDARA == 18 & calc66 == 1 & calc72, STOCK,IF(DALDARA == 19 & calc67 == 1 & calc72, STOCK,IF(DALDARA == 20 & calc68 == 1 & calc72, STOCK,IF(DALDARA == 21 & calc69 == 1 & calc72, STOCK,Double.NaN)))))))))))))))))))));
	   calc76.Name = "AA3";
	   calc76.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	   FormulaData calc77 = IF(DALDARA == 1 & calc70 >= REF(calc70, 1) & calc73, STOCK,IF(DALDARA == 2 & calc50 == 1 & calc73, STOCK,IF(DALDARA == 3 & calc51 == 1 & calc73, STOCK,IF(DALDARA == 4 & calc52 == 1 & calc73, STOCK,IF(DALDARA == 5 & calc53 == 1 & calc73, STOCK,IF(DALDARA == 6 & calc54 == 1 & calc73, STOCK,IF(DALDARA == 7 & calc55 == 1 & calc73, STOCK,IF(DALDARA == 8 & calc56 == 1 & calc73, STOCK,IF(DALDARA == 9 & calc57 == 1 & calc73, STOCK,IF(DALDARA == 10 & calc58 == 1 & calc73, STOCK,IF(DALDARA == 11 & calc59 == 1 & calc73, STOCK,IF(DALDARA == 12 & calc60 == 1 & calc73, STOCK,IF(DALDARA == 13 & calc61 == 1 & calc73, STOCK,IF(DALDARA == 14 & calc62 == 1 & calc73, STOCK,IF(DALDARA == 15 & calc63 == 1 & calc73, STOCK,IF(DALDARA == 16 & calc64 == 1 & calc73, STOCK,IF(DALDARA == 17 & calc65 == 1 & calc73, STOCK,IF(DALDARA == 18 & calc66 == 1 & calc73, STOCK,IF(DALDARA == 19 & calc67 == 1 & calc73, STOCK,IF(DALDARA == 20 & calc68 == 1 & calc73, STOCK,IF(DALDARA == 21 & calc69 == 1 & calc73, STOCK,Double.NaN)))))))))))))))))))));
	   calc77.Name = "AA4";
	   calc77.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	   // Modes 22 and 23 colour bars by position instead of slope; the AA1 to AA4 chains end in
	   // NaN for these modes, so they draw nothing then. A close exactly on inc8, below inc7, is
	   // gold.
	   FormulaData calc78 = IF(DALDARA == 22 & CLOSE < inc8 & calc72, STOCK, Double.NaN);
	   // A close below PLmn is red; as in the other modes, up closes use a white brush and down
	   // closes a solid one.
	   calc78.Name = "AA5";
	   calc78.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	   FormulaData calc79 = IF(DALDARA == 22 & CLOSE < inc8 & calc73, STOCK, Double.NaN);
	   calc79.Name = "AA6";
	   calc79.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	   // A close at or above PLmx is blue, so a close exactly on the upper bound is blue rather
	   // than gold.
	   FormulaData calc80 = IF(DALDARA == 22 & CLOSE >= inc7 & calc72, STOCK, Double.NaN);
	   calc80.Name = "AA7";
	   calc80.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	   FormulaData calc81 = IF(DALDARA == 22 & CLOSE >= inc7 & calc73, STOCK, Double.NaN);
	   calc81.Name = "AA8";
	   calc81.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	   // A close exactly on inc8, below inc7, is gold.
	   FormulaData calc82 = IF(DALDARA == 22 & CLOSE >= inc8 & CLOSE < inc7 & calc72, STOCK, Double.NaN);
	   calc82.Name = "AA9";
	   calc82.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	   FormulaData calc83 = IF(DALDARA == 22 & CLOSE >= inc8 & CLOSE < inc7 & calc73, STOCK, Double.NaN);
	   calc83.Name = "AA10";
	   calc83.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	   // Mode 23 measures the close against the lower and upper of Tenkan and Kijun; a close
	   // exactly on inc2, below inc3, is gold in mode 22.
	   FormulaData calc84 = IF(DALDARA == 23 & CLOSE < inc2 & calc72, STOCK, Double.NaN);
	   // A close below the lower of Tenkan and Kijun is red, at or above the upper is blue, and
	   // between them is gold; where Tenkan equals Kijun the gold case cannot hold.
	   calc84.Name = "AA11";
	   calc84.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORRed");

	   FormulaData calc85 = IF(DALDARA == 23 & CLOSE < inc2 & calc73, STOCK, Double.NaN);
	   calc85.Name = "AA12";
	   calc85.SetAttrs("width2,MONOSTOCK,BRUSHRed,COLORRed");

	   FormulaData calc86 = IF(DALDARA == 23 & CLOSE >= inc3 & calc72, STOCK, Double.NaN);
	   calc86.Name = "AA13";
	   calc86.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");

	   FormulaData calc87 = IF(DALDARA == 23 & CLOSE >= inc3 & calc73, STOCK, Double.NaN);
	   calc87.Name = "AA14";
	   calc87.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");

	   FormulaData calc88 = IF(DALDARA == 23 & CLOSE >= inc2 & CLOSE < inc3 & calc72, STOCK, Double.NaN);
	   calc88.Name = "AA15";
	   calc88.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");

	   FormulaData calc89 = IF(DALDARA == 23 & CLOSE >= inc2 & CLOSE < inc3 & calc73, STOCK, Double.NaN);
	   calc89.Name = "AA16";
	   calc89.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

	   SETTEXTVISIBLE(calc74, false);
	   SETTEXTVISIBLE(calc75, false);
	   SETTEXTVISIBLE(calc76, false);
	   SETTEXTVISIBLE(calc77, false);
	   SETTEXTVISIBLE(calc78, false);
	   SETTEXTVISIBLE(calc79, false);
	   SETTEXTVISIBLE(calc80, false);
	   SETTEXTVISIBLE(calc81, false);
	   SETTEXTVISIBLE(calc82, false);
	   SETTEXTVISIBLE(calc83, false);
	   SETTEXTVISIBLE(calc84, false);
	   SETTEXTVISIBLE(calc85, false);
	   SETTEXTVISIBLE(calc86, false);
	   SETTEXTVISIBLE(calc87, false);
	   SETTEXTVISIBLE(calc88, false);
	   SETTEXTVISIBLE(calc89, false);

		// Only the series in this array are returned, in this order: bands, Ichimoku lines, fills,
		// the ribbon and then the sixteen bar series. MID, Base, the EMAs, their flags and Total
		// are built only as inputs and are left out.
		return new FormulaPackage(new FormulaData[] {calc2, calc3, calc4, calc5, calc6, calc7, calc8, calc9, calc10, calc11, calc12, calc13, calc16, calc17, calc20, calc21, calc22, calc23, calc24, calc25, calc26, inc6, calc27, calc28, calc29, calc74, calc75, calc76, calc77, calc78, calc79, calc80, calc81, calc82, calc83, calc84, calc85, calc86, calc87, calc88, calc89}, "");
	}//End_Run

    //Properties
    public override string LongName
    {
        // Matches the Clouds caption given for Run; Description below is left empty.
        get{return "Clouds";}
    }
    //Properties
    public override string Description
    {
        get{return "";}
    }

}//End_Class
}//End_Namespace
