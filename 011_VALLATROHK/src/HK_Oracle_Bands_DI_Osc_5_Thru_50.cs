/*
 * Builds a chart study from ten DI oscillators, each the PDI minus MDI of the same bars over
 * periods 5, 10, and so on up to 50. Each oscillator becomes a 1 or 0 flag per bar. The flags add
 * up to a 0–100 score line, and a second line passes that score to MA. The same flags also drive a
 * stack of ten 10-unit strips, one per period, whose fill brush changes with the flag. Run
 * computes everything once from the data provider it is handed and returns one package. The
 * oscillator, flag and band series only feed that package and are not part of it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
   /// <summary>
   /// Puts the study under the HK category; the class declares no fields of its own, so each Run
   /// call builds every series from scratch.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Oracle_Bands_DI_Osc_5_Thru_50 : JalveVel.Edge.Scripting.FormulaBase
   {
      /// <summary>
      /// Nothing to set up here; all input comes from the provider handed to Run.
      /// </summary>
      public HK_Oracle_Bands_DI_Osc_5_Thru_50()
      {
      }

      /// <summary>
      /// Series are built in dependency order: oscillators, then flags, then the score, then fixed
      /// band levels, then the track pairs and fills for each period, and last the package.
      /// </summary>
      public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
      {
         // Stored first, before any use of HIGH, LOW and CLOSE below.
         this.DataProvider = DP;

         FormulaData DIOsc5 = PDI(HIGH, LOW, CLOSE, 5) - MDI(HIGH, LOW, CLOSE, 5); //5
         DIOsc5.Name = "DIOsc5";

         // The remaining oscillators follow the same pattern, with the period stepping by 5 up to
         // 50; on any bar a positive value means PDI is above MDI for that period.
         FormulaData DIOsc10 = PDI(HIGH, LOW, CLOSE, 10) - MDI(HIGH, LOW, CLOSE, 10);
         DIOsc10.Name = "DIOsc10";

         FormulaData DIOsc15 = PDI(HIGH, LOW, CLOSE, 15) - MDI(HIGH, LOW, CLOSE, 15);
         DIOsc15.Name = "DIOsc15";

         FormulaData DIOsc20 = PDI(HIGH, LOW, CLOSE, 20) - MDI(HIGH, LOW, CLOSE, 20);
         DIOsc20.Name = "DIOsc20";

         FormulaData DIOsc25 = PDI(HIGH, LOW, CLOSE, 25) - MDI(HIGH, LOW, CLOSE, 25);
         DIOsc25.Name = "DIOsc25";

         FormulaData DIOsc30 = PDI(HIGH, LOW, CLOSE, 30) - MDI(HIGH, LOW, CLOSE, 30);
         DIOsc30.Name = "DIOsc30";

         FormulaData DIOsc35 = PDI(HIGH, LOW, CLOSE, 35) - MDI(HIGH, LOW, CLOSE, 35);
         DIOsc35.Name = "DIOsc35";

         FormulaData DIOsc40 = PDI(HIGH, LOW, CLOSE, 40) - MDI(HIGH, LOW, CLOSE, 40);
         DIOsc40.Name = "DIOsc40";

         FormulaData DIOsc45 = PDI(HIGH, LOW, CLOSE, 45) - MDI(HIGH, LOW, CLOSE, 45);
         DIOsc45.Name = "DIOsc45";

         FormulaData DIOsc50 = PDI(HIGH, LOW, CLOSE, 50) - MDI(HIGH, LOW, CLOSE, 50);
         DIOsc50.Name = "DIOsc50";

         // Flag is 1 where the oscillator is zero or above, so an exact tie counts as up, and 0
         // otherwise.
         FormulaData A5 = IF((DIOsc5 >= 0.0), 1.0, 0.0);
         A5.Name = "A5";

         FormulaData A10 = IF((DIOsc10 >= 0.0), 1.0, 0.0);
         A10.Name = "A10";

         FormulaData A15 = IF((DIOsc15 >= 0.0), 1.0, 0.0);
         A15.Name = "A15";

         FormulaData A20 = IF((DIOsc20 >= 0.0), 1.0, 0.0);
         A20.Name = "A20";

         FormulaData A25 = IF((DIOsc25 >= 0.0), 1.0, 0.0);
         A25.Name = "A25";

         FormulaData A30 = IF((DIOsc30 >= 0.0), 1.0, 0.0);
         A30.Name = "A30";

         FormulaData A35 = IF((DIOsc35 >= 0.0), 1.0, 0.0);
         A35.Name = "A35";

         FormulaData A40 = IF((DIOsc40 >= 0.0), 1.0, 0.0);
         A40.Name = "A40";

         FormulaData A45 = IF((DIOsc45 >= 0.0), 1.0, 0.0);
         A45.Name = "A45";

         FormulaData A50 = IF((DIOsc50 >= 0.0), 1.0, 0.0);
         A50.Name = "A50";

         // Adding ten 0/1 flags and multiplying by 10 gives 0 to 100 in steps of 10; for example,
         // seven periods at or above zero give 7 * 10 = 70.
         FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0;
         Total.Name = "Total";
         // Drawn as a black line of width 2; the band edges reuse the same attribute text.
         Total.SetAttrs("Width2,ColorBlack");

         // The same score is passed to MA with 3.0 and drawn in red against the black Total.
         FormulaData TotalA = MA(Total, 3.0);
         TotalA.Name = "TotalA";
         TotalA.SetAttrs("Width2,ColorRed");

         // Constant series that fix the band grid; changing any of the three resizes every strip
         // below.
         FormulaData width  =  11;
         width.Name = "width";
         FormulaData lowest = 0;
         lowest.Name = "lowest";
         FormulaData highest = 110;
         highest.Name = "highest";

         // (110 - 0) / 11 = 10, so band1 through band11 step down from 100 to 0 in 10-unit steps.
         FormulaData BandWidth = (highest - lowest) / width;
         BandWidth.Name = "BandWidth";

         // Each band is the one above it minus BandWidth: band1 = 100, band2 = 90, and so on to
         // band10 = 10 and band11 = 0. The bands are not returned; they only serve as edges for
         // the track pairs.
         FormulaData band1 = highest - BandWidth;
         band1.Name = "band1";
         band1.SetAttrs("Width2,ColorBlack");

         FormulaData band2 = band1 - BandWidth;
         band2.Name = "band2";
         band2.SetAttrs("Width2,ColorBlack");

         FormulaData band3 = band2 - BandWidth;
         band3.Name = "band3";
         band3.SetAttrs("Width2,ColorBlack");

         FormulaData band4 = band3 - BandWidth;
         band4.Name = "band4";
         band4.SetAttrs("Width2,ColorBlack");

         FormulaData band5 = band4 - BandWidth;
         band5.Name = "band5";
         band5.SetAttrs("Width2,ColorBlack");

         FormulaData band6 = band5 - BandWidth;
         band6.Name = "band6";
         band6.SetAttrs("Width2,ColorBlack");

         FormulaData band7 = band6 - BandWidth;
         band7.Name = "band7";
         band7.SetAttrs("Width2,ColorBlack");

         FormulaData band8 = band7 - BandWidth;
         band8.Name = "band8";
         band8.SetAttrs("Width2,ColorBlack");

         FormulaData band9 = band8 - BandWidth;
         band9.Name = "band9";
         band9.SetAttrs("Width2,ColorBlack");

         FormulaData band10 = band9 - BandWidth;
         band10.Name = "band10";
         band10.SetAttrs("Width2,ColorBlack");

         FormulaData band11 = band10 - BandWidth;
         band11.Name = "band11";
         band11.SetAttrs("Width2,ColorBlack");

         // The 50-period flag owns the top strip, between band1 (100) and band2 (90). The two
         // tracks swap edges with the flag. At A50 = 1, track1 is 100 and track2 is 90. At A50 =
         // 0, track1 is 90 and track2 is 100. Either way the pair spans the same strip.
         FormulaData track1_AR50 = IF(A50 == 1.0, band1, band2);
         track1_AR50.Name = "track1_AR50";
         track1_AR50.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR50 = IF(A50 == 1.0, band2, band1);
         track2_AR50.Name = "track2_AR50";
         track2_AR50.SetAttrs("width2,ColorBlack");
         // Two fills cover the same pair, one for each flag value, so on any bar only one of the
         // two conditions holds; they differ only in brush.
         FormulaData AR50Up = this.FILLRGN(A50 == 1.0, track1_AR50, track2_AR50);
         AR50Up.SetAttrs("Brush#70008000");
         FormulaData AR50Down = this.FILLRGN(A50 == 0.0, track1_AR50, track2_AR50);
         AR50Down.SetAttrs("Brush#70800000");

         // Same layout one strip lower for each period step: 45 uses 90 to 80, 40 uses 80 to 70,
         // and so on down.
         FormulaData track1_AR45 = IF(A45 == 1.0, band2, band3);
         track1_AR45.Name = "track1_AR45";
         track1_AR45.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR45 = IF(A45 == 1.0, band3, band2);
         track2_AR45.Name = "track2_AR45";
         track2_AR45.SetAttrs("width2,ColorBlack");
         FormulaData AR45Up = this.FILLRGN(A45 == 1.0, track1_AR45, track2_AR45);
         AR45Up.SetAttrs("Brush#70008000");
         FormulaData AR45Down = this.FILLRGN(A45 == 0.0, track1_AR45, track2_AR45);
         AR45Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR40 = IF(A40 == 1.0, band3, band4);
         track1_AR40.Name = "track1_AR40";
         track1_AR40.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR40 = IF(A40 == 1.0, band4, band3);
         track2_AR40.Name = "track2_AR40";
         track2_AR40.SetAttrs("width2,ColorBlack");
         FormulaData AR40Up = this.FILLRGN(A40 == 1.0, track1_AR40, track2_AR40);
         AR40Up.SetAttrs("Brush#70008000");
         FormulaData AR40Down = this.FILLRGN(A40 == 0.0, track1_AR40, track2_AR40);
         AR40Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR35 = IF(A35 == 1.0, band4, band5);
         track1_AR35.Name = "track1_AR35";
         track1_AR35.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR35 = IF(A35 == 1.0, band5, band4);
         track2_AR35.Name = "track2_AR35";
         track2_AR35.SetAttrs("width2,ColorBlack");
         FormulaData AR35Up = this.FILLRGN(A35 == 1.0, track1_AR35, track2_AR35);
         AR35Up.SetAttrs("Brush#70008000");
         FormulaData AR35Down = this.FILLRGN(A35 == 0.0, track1_AR35, track2_AR35);
         AR35Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR30 = IF(A30 == 1.0, band5, band6);
         track1_AR30.Name = "track1_AR30";
         track1_AR30.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR30 = IF(A30 == 1.0, band6, band5);
         track2_AR30.Name = "track2_AR30";
         track2_AR30.SetAttrs("width2,ColorBlack");
         FormulaData AR30Up = this.FILLRGN(A30 == 1.0, track1_AR30, track2_AR30);
         AR30Up.SetAttrs("Brush#70008000");
         FormulaData AR30Down = this.FILLRGN(A30 == 0.0, track1_AR30, track2_AR30);
         AR30Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR25 = IF(A25 == 1.0, band6, band7);
         track1_AR25.Name = "track1_AR25";
         track1_AR25.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR25 = IF(A25 == 1.0, band7, band6);
         track2_AR25.Name = "track2_AR25";
         track2_AR25.SetAttrs("width2,ColorBlack");
         FormulaData AR25Up = this.FILLRGN(A25 == 1.0, track1_AR25, track2_AR25);
         AR25Up.SetAttrs("Brush#70008000");
         FormulaData AR25Down = this.FILLRGN(A25 == 0.0, track1_AR25, track2_AR25);
         AR25Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR20 = IF(A20 == 1.0, band7, band8);
         track1_AR20.Name = "track1_AR20";
         track1_AR20.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR20 = IF(A20 == 1.0, band8, band7);
         track2_AR20.Name = "track2_AR20";
         track2_AR20.SetAttrs("width2,ColorBlack");
         FormulaData AR20Up = this.FILLRGN(A20 == 1.0, track1_AR20, track2_AR20);
         AR20Up.SetAttrs("Brush#70008000");
         FormulaData AR20Down = this.FILLRGN(A20 == 0.0, track1_AR20, track2_AR20);
         AR20Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR15 = IF(A15 == 1.0, band8, band9);
         track1_AR15.Name = "track1_AR15";
         track1_AR15.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR15 = IF(A15 == 1.0, band9, band8);
         track2_AR15.Name = "track2_AR15";
         track2_AR15.SetAttrs("width2,ColorBlack");
         FormulaData AR15Up = this.FILLRGN(A15 == 1.0, track1_AR15, track2_AR15);
         AR15Up.SetAttrs("Brush#70008000");
         FormulaData AR15Down = this.FILLRGN(A15 == 0.0, track1_AR15, track2_AR15);
         AR15Down.SetAttrs("Brush#70800000");

         FormulaData track1_AR10 = IF(A10 == 1.0, band9, band10);
         track1_AR10.Name = "track1_AR10";
         track1_AR10.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR10 = IF(A10 == 1.0, band10, band9);
         track2_AR10.Name = "track2_AR10";
         track2_AR10.SetAttrs("width2,ColorBlack");
         FormulaData AR10Up = this.FILLRGN(A10 == 1.0, track1_AR10, track2_AR10);
         AR10Up.SetAttrs("Brush#70008000");
         FormulaData AR10Down = this.FILLRGN(A10 == 0.0, track1_AR10, track2_AR10);
         AR10Down.SetAttrs("Brush#70800000");

         // The 5-period flag takes the bottom strip, from band10 (10) to band11 (0), so shorter
         // periods sit lower on the scale.
         FormulaData track1_AR5 = IF(A5 == 1.0, band10, band11);
         track1_AR5.Name = "track1_AR5";
         track1_AR5.SetAttrs("width2,ColorBlack");
         FormulaData track2_AR5 = IF(A5 == 1.0, band11, band10);
         track2_AR5.Name = "track2_AR5";
         track2_AR5.SetAttrs("width2,ColorBlack");
         FormulaData AR5Up   = this.FILLRGN(A5 == 1.0, track1_AR5, track2_AR5);
         AR5Up.SetAttrs("Brush#70008000");
         FormulaData AR5Down = this.FILLRGN(A5 == 0.0, track1_AR5, track2_AR5);
         AR5Down.SetAttrs("Brush#70800000");


         // Text visibility is switched off for all twenty track series; Total, TotalA and the
         // fills are not passed here.
         SETTEXTVISIBLE(track1_AR5, false);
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

         // Order in the package: Total and TotalA first, then four series per period from 50 down
         // to 5 (track1, track2, the Up fill and the Down fill), 42 series in all. None of the
         // oscillator, flag, constant or band series is included.
         return new FormulaPackage(new FormulaData[]{Total, TotalA, track1_AR50, track2_AR50,
         AR50Up, AR50Down, track1_AR45, track2_AR45, AR45Up, AR45Down, track1_AR40, track2_AR40, AR40Up, AR40Down,
         track1_AR35, track2_AR35, AR35Up, AR35Down, track1_AR30, track2_AR30, AR30Up, AR30Down, track1_AR25, track2_AR25,
         AR25Up, AR25Down, track1_AR20, track2_AR20, AR20Up, AR20Down, track1_AR15, track2_AR15, AR15Up, AR15Down, track1_AR10, track2_AR10,
         AR10Up, AR10Down, track1_AR5, track2_AR5, AR5Up, AR5Down}, "");
      }
      #region Description

      /// <summary>
      /// Display name for the study; Description below returns an empty string.
      /// </summary>
      public override string LongName
      {
         get { return "Bands"; }
      }

      public override string Description
      {
         get { return ""; }
      }

      #endregion
   }
}
