/*
 * Builds a chart indicator from ten rate-of-change readings of the close, with lookbacks of 8, 16,
 * 24 and so on up to 80 bars. Each reading becomes a 1 or 0 flag for non-negative versus negative.
 * The flags are summed into a score from 0 to 100, and that score also gets a 3-bar average. The
 * same flags drive ten stacked horizontal strips, one per lookback, and each strip's fill brush
 * changes with its flag. All of this is computed inside Run from the provider it receives.
 */
using JalveVel;
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_ROC_v1_8_Thru_80 : FormulaBase
    {
        public HK_Oracle_Bands_ROC_v1_8_Thru_80() : base()
        {
        }


        /// <summary>
        /// Rebuilds every series on each call from the provider passed in; the only state stored is
        /// DataProvider.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider for this call before any price series below is formed.
            DataProvider = DP;

   // Percent change of the close against the close 8 bars back; ROC10 to ROC50 use the same
   // formula with lookbacks 16 to 80 in steps of 8. Example: a close of 105 against 100 eight bars
   // earlier gives (105-100)/100*100 = 5.
   FormulaData ROC5 = (CLOSE-REF(CLOSE,8))/REF(CLOSE,8)*100; ROC5.Name = "ROC5";
   FormulaData ROC10 = (CLOSE-REF(CLOSE,16))/REF(CLOSE,16)*100; ROC10.Name = "ROC10";
   FormulaData ROC15 = (CLOSE-REF(CLOSE,24))/REF(CLOSE,24)*100; ROC15.Name = "ROC15";
   FormulaData ROC20 = (CLOSE-REF(CLOSE,32))/REF(CLOSE,32)*100; ROC20.Name = "ROC20";
   FormulaData ROC25 = (CLOSE-REF(CLOSE,40))/REF(CLOSE,40)*100; ROC25.Name = "ROC25";
   FormulaData ROC30 = (CLOSE-REF(CLOSE,48))/REF(CLOSE,48)*100; ROC30.Name = "ROC30";
   FormulaData ROC35 = (CLOSE-REF(CLOSE,56))/REF(CLOSE,56)*100; ROC35.Name = "ROC35";
   FormulaData ROC40 = (CLOSE-REF(CLOSE,64))/REF(CLOSE,64)*100; ROC40.Name = "ROC40";
   FormulaData ROC45 = (CLOSE-REF(CLOSE,72))/REF(CLOSE,72)*100; ROC45.Name = "ROC45";
   FormulaData ROC50 = (CLOSE-REF(CLOSE,80))/REF(CLOSE,80)*100; ROC50.Name = "ROC50";

  // Constant series that fix the band grid: 0 to 110 split into 11 gives BandWidth = (110-0)/11 =
  // 10.
  FormulaData width = 11; width.Name = "width";
  FormulaData lowest = 0; lowest.Name = "lowest";
  FormulaData highest = 110; highest.Name = "highest";

  FormulaData BandWidth = (highest-lowest)/width; BandWidth.Name = "BandWidth"; // <width> is Number of band
  // Each band steps down one BandWidth from the one before it, so band1 = 100, band2 = 90 and so
  // on down to band11 = 0. Changing width, lowest or highest moves all eleven levels together, but
  // only these eleven are ever derived.
  FormulaData band1 = highest-BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
  FormulaData band2 = band1-BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
  FormulaData band3 = band2-BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
  FormulaData band4 = band3-BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
  FormulaData band5 = band4-BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
  FormulaData band6 = band5-BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
  FormulaData band7 = band6-BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
  FormulaData band8 = band7-BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
  FormulaData band9 = band8-BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
  FormulaData band10 = band9-BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
  FormulaData band11 = band10-BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");

  // Each flag is 1 when its change is zero or positive and 0 when negative, so an unchanged close
  // counts as up.
  FormulaData A5    =   IF(ROC5  >= 0,1,0); A5.Name = "A5";
  FormulaData A10   =   IF(ROC10 >= 0,1,0); A10.Name = "A10";
  FormulaData A15   =   IF(ROC15 >= 0,1,0); A15.Name = "A15";
  FormulaData A20   =   IF(ROC20 >= 0,1,0); A20.Name = "A20";
  FormulaData A25   =   IF(ROC25 >= 0,1,0); A25.Name = "A25";
  FormulaData A30   =   IF(ROC30 >= 0,1,0); A30.Name = "A30";
  FormulaData A35   =   IF(ROC35 >= 0,1,0); A35.Name = "A35";
  FormulaData A40   =   IF(ROC40 >= 0,1,0); A40.Name = "A40";
  FormulaData A45   =   IF(ROC45 >= 0,1,0); A45.Name = "A45";
  FormulaData A50   =   IF(ROC50 >= 0,1,0); A50.Name = "A50";

  // Ten flags times 10 gives a score from 0 to 100 in steps of 10, which lines up with the band
  // levels; for example, seven non-negative readings give 70.
  FormulaData Total = (A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
  // Moving average of Total over 3 bars; for example, scores of 60, 70 and 80 give 70.
  FormulaData TotalA = MA(Total,3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");

  // Each lookback owns the strip between two adjacent bands: the longest sits at the top (band1 to
  // band2, 100 to 90) and the shortest at the bottom (band10 to band11, 10 to 0). track1 takes the
  // upper band when the flag is 1 and the lower band when it is 0, and track2 does the opposite.
  // The pair therefore always spans the same strip and only swaps order with the flag.
  FormulaData track1_AR50 = IF(A50==1,band1,band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR50 = IF(A50==1,band2,band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
  // On any bar only one of the two fills has a true condition, because A50 is either 1 or 0. The
  // first brush covers non-negative bars and the second covers negative ones, both over the same
  // strip.
  FormulaData fillUp_AR50 = FILLRGN(A50==1,track1_AR50,track2_AR50); fillUp_AR50.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR50 = FILLRGN(A50==0,track1_AR50,track2_AR50); fillDown_AR50.SetAttrs("Brush#70800000");

  // Same pattern one strip lower (90 to 80), driven by the 72-bar reading.
  FormulaData track1_AR45 = IF(A45==1,band2,band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR45 = IF(A45==1,band3,band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR45 = FILLRGN(A45==1,track1_AR45,track2_AR45); fillUp_AR45.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR45 = FILLRGN(A45==0,track1_AR45,track2_AR45); fillDown_AR45.SetAttrs("Brush#70800000");

  FormulaData track1_AR40 = IF(A40==1,band3,band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR40 = IF(A40==1,band4,band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR40 = FILLRGN(A40==1,track1_AR40,track2_AR40); fillUp_AR40.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR40 = FILLRGN(A40==0,track1_AR40,track2_AR40); fillDown_AR40.SetAttrs("Brush#70800000");

  FormulaData track1_AR35 = IF(A35==1,band4,band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR35 = IF(A35==1,band5,band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR35 = FILLRGN(A35==1,track1_AR35,track2_AR35); fillUp_AR35.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR35 = FILLRGN(A35==0,track1_AR35,track2_AR35); fillDown_AR35.SetAttrs("Brush#70800000");

  FormulaData track1_AR30 = IF(A30==1,band5,band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR30 = IF(A30==1,band6,band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR30 = FILLRGN(A30==1,track1_AR30,track2_AR30); fillUp_AR30.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR30 = FILLRGN(A30==0,track1_AR30,track2_AR30); fillDown_AR30.SetAttrs("Brush#70800000");

  FormulaData track1_AR25 = IF(A25==1,band6,band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR25 = IF(A25==1,band7,band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR25 = FILLRGN(A25==1,track1_AR25,track2_AR25); fillUp_AR25.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR25 = FILLRGN(A25==0,track1_AR25,track2_AR25); fillDown_AR25.SetAttrs("Brush#70800000");

  FormulaData track1_AR20 = IF(A20==1,band7,band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR20 = IF(A20==1,band8,band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR20 = FILLRGN(A20==1,track1_AR20,track2_AR20); fillUp_AR20.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR20 = FILLRGN(A20==0,track1_AR20,track2_AR20); fillDown_AR20.SetAttrs("Brush#70800000");

  FormulaData track1_AR15 = IF(A15==1,band8,band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR15 = IF(A15==1,band9,band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR15 = FILLRGN(A15==1,track1_AR15,track2_AR15); fillUp_AR15.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR15 = FILLRGN(A15==0,track1_AR15,track2_AR15); fillDown_AR15.SetAttrs("Brush#70800000");

  FormulaData track1_AR10 = IF(A10==1,band9,band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR10 = IF(A10==1,band10,band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR10 = FILLRGN(A10==1,track1_AR10,track2_AR10); fillUp_AR10.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR10 = FILLRGN(A10==0,track1_AR10,track2_AR10); fillDown_AR10.SetAttrs("Brush#70800000");

  // Bottom strip, 10 down to 0, for the 8-bar reading.
  FormulaData track1_AR5 = IF(A5==1,band10,band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");
  FormulaData track2_AR5 = IF(A5==1,band11,band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");
  FormulaData fillUp_AR5 = FILLRGN(A5==1,track1_AR5,track2_AR5); fillUp_AR5.SetAttrs("Brush#70008000");
  FormulaData fillDown_AR5 = FILLRGN(A5==0,track1_AR5,track2_AR5); fillDown_AR5.SetAttrs("Brush#70800000");

  // Applied to all twenty track series, and to none of the fills or score lines.
  SETTEXTVISIBLE(track1_AR5,false);
  SETTEXTVISIBLE(track2_AR5,false);
  SETTEXTVISIBLE(track1_AR10,false);
  SETTEXTVISIBLE(track2_AR10,false);
  SETTEXTVISIBLE(track1_AR15,false);
  SETTEXTVISIBLE(track2_AR15,false);
  SETTEXTVISIBLE(track1_AR20,false);
  SETTEXTVISIBLE(track2_AR20,false);
  SETTEXTVISIBLE(track1_AR25,false);
  SETTEXTVISIBLE(track2_AR25,false);
  SETTEXTVISIBLE(track1_AR30,false);
  SETTEXTVISIBLE(track2_AR30,false);
  SETTEXTVISIBLE(track1_AR35,false);
  SETTEXTVISIBLE(track2_AR35,false);
  SETTEXTVISIBLE(track1_AR40,false);
  SETTEXTVISIBLE(track2_AR40,false);
  SETTEXTVISIBLE(track1_AR45,false);
  SETTEXTVISIBLE(track2_AR45,false);
  SETTEXTVISIBLE(track1_AR50,false);
  SETTEXTVISIBLE(track2_AR50,false);

  // The order of this array is the order the outputs are returned: Total and TotalA first, then
  // four series per lookback from 80 bars down to 8. A series left out here is not returned even
  // though it was computed, and that is the case for width, lowest, highest, the bands, the ROC
  // values and the flags.
  return new FormulaPackage(
  new FormulaData[]{Total,TotalA,track1_AR50,track2_AR50,fillUp_AR50,fillDown_AR50,track1_AR45,track2_AR45,fillUp_AR45,fillDown_AR45,track1_AR40,track2_AR40,fillUp_AR40,fillDown_AR40,track1_AR35,track2_AR35,fillUp_AR35,fillDown_AR35,track1_AR30,track2_AR30,fillUp_AR30,fillDown_AR30,track1_AR25,track2_AR25,fillUp_AR25,fillDown_AR25,track1_AR20,track2_AR20,fillUp_AR20,fillDown_AR20,track1_AR15,track2_AR15,fillUp_AR15,fillDown_AR15,track1_AR10,track2_AR10,fillUp_AR10,fillDown_AR10,track1_AR5,track2_AR5,fillUp_AR5,fillDown_AR5}
  , "");


  }

  /// <summary>
  /// Display name returned for the indicator; Description below returns an empty string.
  /// </summary>
  public override string LongName
      {
          get {return "Bands";}
      }

      public override string Description
      {
          get {return "";}
      }


  }
}
