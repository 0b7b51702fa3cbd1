/*
 * Plots a stacked on/off chart of the direction of range-based volatility over ten lookback
 * periods, from 10 to 100 bars. Run smooths each bar's high-low range with an EMA of period N and
 * takes its percent change against the value N bars earlier. It turns that change into a 1/0 flag
 * for each period, and each flag drives one horizontal strip of fixed height on a 0 to 110 scale,
 * filled with one brush or the other. The flags are also summed and scaled into a 0 to 100 line
 * with a 3-bar average, and every series is returned together in one package.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
	//******************************************************************************
	//		HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100 : FormulaBase
	//------------------------------------------------------------------------------
	[UserCategory("HK")]
	public class HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100 : FormulaBase
	{
		#region Contructor
		public HK_Oracle_Bands_Chaikin_Volatility_10_Thru_100() { }
		#endregion

		#region Metadata
		public override string LongName
		{
			get { return "Bands"; }
		}

		public override string Description
		{
			get { return ""; }
		}
		#endregion

		#region Method
		/// <summary>
		/// Builds every output as a whole FormulaData column from expressions. There is no per-bar
		/// loop, so each line below defines a series, not a single value.
		/// </summary>
		public override FormulaPackage Run(IDataProvider DP)
  {
   // The provider is stored first, before the HIGH and LOW columns are used by the expressions
   // below.
   DataProvider = DP;

   //*************************
   // Line01- Chaikin Volatility for various periods
   //*************************

   FormulaData EC5 = EMA(HIGH - LOW, 10); EC5.Name = "EC5";
   // This is the percent change of the smoothed range over its own period. With EC5 at 2.4 now and
   // 2.0 ten bars back, CV5 = (2.4 - 2.0) / 2.0 * 100 = 20. The number in each name is half the
   // period, so CV5 uses 10 bars and CV50 uses 100.
   FormulaData CV5 = ((EC5 - REF(EC5, 10)) / REF(EC5, 10)) * 100; CV5.Name = "CV5";

   // Each following pair repeats the same calculation with the period raised by 10, and within a
   // pair the EMA length and the REF lookback are the same number.
   FormulaData EC10 = EMA(HIGH - LOW, 20); EC10.Name = "EC10";
   FormulaData CV10 = ((EC10 - REF(EC10, 20)) / REF(EC10, 20)) * 100; CV10.Name = "CV10";

   FormulaData EC15 = EMA(HIGH - LOW, 30); EC15.Name = "EC15";
   FormulaData CV15 = ((EC15 - REF(EC15, 30)) / REF(EC15, 30)) * 100; CV15.Name = "CV15";

   FormulaData EC20 = EMA(HIGH - LOW, 40); EC20.Name = "EC20";
   FormulaData CV20 = ((EC20 - REF(EC20, 40)) / REF(EC20, 40)) * 100; CV20.Name = "CV20";

   FormulaData EC25 = EMA(HIGH - LOW, 50); EC25.Name = "EC25";
   FormulaData CV25 = ((EC25 - REF(EC25, 50)) / REF(EC25, 50)) * 100; CV25.Name = "CV25";

   FormulaData EC30 = EMA(HIGH - LOW, 60); EC30.Name = "EC30";
   FormulaData CV30 = ((EC30 - REF(EC30, 60)) / REF(EC30, 60)) * 100; CV30.Name = "CV30";

   FormulaData EC35 = EMA(HIGH - LOW, 70); EC35.Name = "EC35";
   FormulaData CV35 = ((EC35 - REF(EC35, 70)) / REF(EC35, 70)) * 100; CV35.Name = "CV35";

   FormulaData EC40 = EMA(HIGH - LOW, 80); EC40.Name = "EC40";
   FormulaData CV40 = ((EC40 - REF(EC40, 80)) / REF(EC40, 80)) * 100; CV40.Name = "CV40";

   FormulaData EC45 = EMA(HIGH - LOW, 90); EC45.Name = "EC45";
   FormulaData CV45 = ((EC45 - REF(EC45, 90)) / REF(EC45, 90)) * 100; CV45.Name = "CV45";

   FormulaData EC50 = EMA(HIGH - LOW, 100); EC50.Name = "EC50";
   FormulaData CV50 = ((EC50 - REF(EC50, 100)) / REF(EC50, 100)) * 100; CV50.Name = "CV50";

   //*************************
   // Line02- Set AR for each Chaikin Volatility
   //*************************

   FormulaData A5 = IF(CV5 >= 0, 1, 0); A5.Name = "A5";
   // A change of exactly zero counts as rising: CV at 0 gives a flag of 1, and only a strictly
   // negative change gives 0.
   FormulaData A10 = IF(CV10 >= 0, 1, 0); A10.Name = "A10";
   FormulaData A15 = IF(CV15 >= 0, 1, 0); A15.Name = "A15";
   FormulaData A20 = IF(CV20 >= 0, 1, 0); A20.Name = "A20";
   FormulaData A25 = IF(CV25 >= 0, 1, 0); A25.Name = "A25";
   FormulaData A30 = IF(CV30 >= 0, 1, 0); A30.Name = "A30";
   FormulaData A35 = IF(CV35 >= 0, 1, 0); A35.Name = "A35";
   FormulaData A40 = IF(CV40 >= 0, 1, 0); A40.Name = "A40";
   FormulaData A45 = IF(CV45 >= 0, 1, 0); A45.Name = "A45";
   FormulaData A50 = IF(CV50 >= 0, 1, 0); A50.Name = "A50";

   //*************************
   // Line03- Build 11 Bands
   //*************************

   FormulaData width = 11; width.Name = "width";
   FormulaData lowest = 0; lowest.Name = "lowest";
   FormulaData highest = 110; highest.Name = "highest";
   // BandWidth works out to (110 - 0) / 11 = 10. Changing width, lowest or highest moves every
   // band level, and with it every strip the fills sit between.
   FormulaData BandWidth = (highest - lowest) / width; BandWidth.Name = "BandWidth";


   // Each band is derived from the one above it, so these lines must stay in this order: band1 =
   // 110 - 10 = 100, band2 = 90, and so on down.
   FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
   FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
   FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
   FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
   FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
   FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
   FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
   FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
   FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
   FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
   // band11 lands on lowest, 0. The eleven levels from 100 to 0 bound ten strips, one for each
   // period.
   FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

   // Each flag adds 10, so Total runs from 0 to 100 in steps of 10 on the same scale as the bands.
   // For example, seven rising periods give 70, the level of band4.
   FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("width3,ColorBlack");
   // TotalA averages the last three Total values, so 60, 70 and 80 give 70, which softens one-bar
   // jumps in the count.
   FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width3,ColorRed");

   //*************************
   // Line04 - Output we want -AR50 (ordering is to determine shading)
   //*************************

   // active volatility percentage for a given band
   FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
   // Both tracks always sit on band1 (100) and band2 (90). The flag only decides which of the two
   // lines is track1 and which is track2, so the strip between them stays at 90 to 100 whatever
   // the flag.
   FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
   // The flag is the fill condition, so this fill covers the strip on bars where A50 is 1 and the
   // next one covers it where A50 is 0. The two conditions are complements, so each bar matches
   // one of the two brushes.
   FormulaData fillA_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); fillA_AR50.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); fillB_AR50.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
   // The same pattern steps down one strip per period: the 90-bar group uses 80 to 90, and each
   // group after it sits one strip lower.
   FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); fillA_AR45.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); fillB_AR45.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); fillA_AR40.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); fillB_AR40.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); fillA_AR35.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); fillB_AR35.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); fillA_AR30.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); fillB_AR30.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); fillA_AR25.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); fillB_AR25.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); fillA_AR20.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); fillB_AR20.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); fillA_AR15.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); fillB_AR15.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
   FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); fillA_AR10.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); fillB_AR10.SetAttrs("extendLR,Brush#70800000");;

   // active volatility percentage for a given band
   FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
   // The shortest period, 10 bars, takes the bottom strip between band11 (0) and band10 (10).
   FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
   FormulaData fillA_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); fillA_AR5.SetAttrs("extendLR,Brush#70008000");;
   FormulaData fillB_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); fillB_AR5.SetAttrs("extendLR,Brush#70800000");;

   //**************************** no text
   SETTEXTVISIBLE(track1_AR5, false);
   // Text is hidden for all twenty track lines; Total and TotalA are not in this list.
   SETTEXTVISIBLE(track2_AR5, false);
   SETTEXTVISIBLE(track1_AR10, false);
   SETTEXTVISIBLE(track2_AR10, false);
   SETTEXTVISIBLE(track1_AR15, false);
   SETTEXTVISIBLE(track2_AR15, false);
   SETTEXTVISIBLE(track1_AR20, false);
   SETTEXTVISIBLE(track2_AR20, false);
   SETTEXTVISIBLE(track1_AR25, false);
   SETTEXTVISIBLE(track2_AR25, false);
   SETTEXTVISIBLE(track1_AR30, false);
   SETTEXTVISIBLE(track2_AR30, false);
   SETTEXTVISIBLE(track1_AR35, false);
   SETTEXTVISIBLE(track2_AR35, false);
   SETTEXTVISIBLE(track1_AR40, false);
   SETTEXTVISIBLE(track2_AR40, false);
   SETTEXTVISIBLE(track1_AR45, false);
   SETTEXTVISIBLE(track2_AR45, false);
   SETTEXTVISIBLE(track1_AR50, false);
   SETTEXTVISIBLE(track2_AR50, false);

   // Total and TotalA come first. The strip groups follow from the 100-bar period at the top down
   // to the 10-bar period, each as its two tracks and then its two fills. The EC, CV and A series
   // and the bands are not in the package; they only feed the returned series.
   return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR50,track2_AR50, fillA_AR50,fillB_AR50,
         track1_AR45, track2_AR45, fillA_AR45, fillB_AR45,
         track1_AR40, track2_AR40, fillA_AR40, fillB_AR40,
         track1_AR35, track2_AR35, fillA_AR35, fillB_AR35,
         track1_AR30, track2_AR30, fillA_AR30, fillB_AR30,
         track1_AR25, track2_AR25, fillA_AR25, fillB_AR25,
         track1_AR20, track2_AR20, fillA_AR20, fillB_AR20,
         track1_AR15, track2_AR15, fillA_AR15, fillB_AR15,
         track1_AR10, track2_AR10, fillA_AR10, fillB_AR10,
         track1_AR5, track2_AR5, fillA_AR5, fillB_AR5 }, "");

  }
		#endregion
	}
}
