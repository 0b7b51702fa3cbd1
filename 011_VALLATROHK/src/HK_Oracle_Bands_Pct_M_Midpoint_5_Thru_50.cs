/*
 * Builds a chart study that checks, for ten lookback lengths from 5 to 50 bars in steps of 5,
 * whether the close sits above the midpoint of that window's high–low range. Each length gives a
 * position score that is turned into a 0/1 flag, and the flags are summed into a 0–100 total with
 * a 3-bar average. The same flags drive ten fixed 10-unit rows on a 0–110 scale, with length 50 on
 * the top row and length 5 on the bottom. Each row is filled with one brush when its flag is 1 and
 * another when it is 0. All series are built in dependency order inside Run, and only the totals,
 * row lines and fills are returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
  [UserCategory("HK")]
  public class  HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50: FormulaBase
  {
    public HK_Oracle_Bands_Pct_M_Midpoint_5_Thru_50()
    {
    }

    /// <summary>
    /// Builds every series from the price data on each call, and holds no state between calls apart
    /// from the DataProvider assignment.
    /// </summary>
    public override FormulaPackage  Run(IDataProvider DP)
    {
          // This is assigned before any expression below, so C, H, L and the HHV/LLV windows are
          // all evaluated after DP is in place.
          this.DataProvider = DP;
          // (2C − high − low)/(high − low) places the close inside the n-bar range, and the factor
          // of 100 scales it. When the close lies between the lowest low and highest high, the
          // result runs from −100 at the low, through 0 at the midpoint, to +100 at the high. For
          // example, with HHV 110, LLV 90 and C 105: (210 − 110 − 90)/20 = 0.5, which gives 50.
          FormulaData B5= 100 * ((2 * C - HHV(H,5) - LLV(L,5)) / (HHV(H,5) - LLV(L,5)));
B5.Name = "B5";
B5.SetAttrs("ColorGreen");
          // Lines B10 through B50 repeat the B5 formula with longer windows. These B series are
          // only inputs to the flags and are not returned.
          FormulaData B10= 100 * ((2 * C - HHV(H,10) - LLV(L,10)) / (HHV(H,10) - LLV(L,10)));
B10.Name = "B10";
B10.SetAttrs("ColorGreen");
          FormulaData B15= 100 * ((2 * C - HHV(H,15) - LLV(L,15)) / (HHV(H,15) - LLV(L,15)));
B15.Name = "B15";
B15.SetAttrs("ColorGreen");
          FormulaData B20= 100 * ((2 * C - HHV(H,20) - LLV(L,20)) / (HHV(H,20) - LLV(L,20)));
B20.Name = "B20";
B20.SetAttrs("ColorGreen");
          FormulaData B25= 100 * ((2 * C - HHV(H,25) - LLV(L,25)) / (HHV(H,25) - LLV(L,25)));
B25.Name = "B25";
B25.SetAttrs("ColorGreen");
          FormulaData B30= 100 * ((2 * C - HHV(H,30) - LLV(L,30)) / (HHV(H,30) - LLV(L,30)));
B30.Name = "B30";
B30.SetAttrs("ColorGreen");
          FormulaData B35= 100 * ((2 * C - HHV(H,35) - LLV(L,35)) / (HHV(H,35) - LLV(L,35)));
B35.Name = "B35";
B35.SetAttrs("ColorGreen");
          FormulaData B40= 100 * ((2 * C - HHV(H,40) - LLV(L,40)) / (HHV(H,40) - LLV(L,40)));
B40.Name = "B40";
B40.SetAttrs("ColorGreen");
          FormulaData B45= 100 * ((2 * C - HHV(H,45) - LLV(L,45)) / (HHV(H,45) - LLV(L,45)));
B45.Name = "B45";
B45.SetAttrs("ColorGreen");
          FormulaData B50= 100 * ((2 * C - HHV(H,50) - LLV(L,50)) / (HHV(H,50) - LLV(L,50)));
B50.Name = "B50";
B50.SetAttrs("ColorGreen");
          // The flag is 1 only when the close is strictly above the midpoint. A close exactly at
          // the midpoint (B = 0) or below it gives 0.
          FormulaData A5= IF((B5 > 0),1,0);
A5.Name = "A5";
          FormulaData A10= IF((B10 > 0),1,0);
A10.Name = "A10";
          FormulaData A15= IF((B15 > 0),1,0);
A15.Name = "A15";
          FormulaData A20= IF((B20 > 0),1,0);
A20.Name = "A20";
          FormulaData A25= IF((B25 > 0),1,0);
A25.Name = "A25";
          FormulaData A30= IF((B30 > 0),1,0);
A30.Name = "A30";
          FormulaData A35= IF((B35 > 0),1,0);
A35.Name = "A35";
          FormulaData A40= IF((B40 > 0),1,0);
A40.Name = "A40";
          FormulaData A45= IF((B45 > 0),1,0);
A45.Name = "A45";
          FormulaData A50= IF((B50 > 0),1,0);
A50.Name = "A50";
          // Summing the ten 0/1 flags and multiplying by 10 keeps Total in 0–100 in steps of 10.
          // For example, 7 of the 10 lengths above their midpoint gives 70.
          FormulaData Total= (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
Total.Name = "Total";
Total.SetAttrs("Width2,ColorBlack");
          // TotalA is the 3-bar moving average of Total. Like Total, it stays within 0–100.
          FormulaData TotalA= MA(Total,3);
TotalA.Name = "TotalA";
TotalA.SetAttrs("Width2,ColorRed");
 // These three constants fix an 11-row scale from 0 to 110. Changing any of them moves every band
 // below.
 FormulaData width = 11;
width.Name = "width";
 FormulaData lowest= 0;
lowest.Name = "lowest";
 FormulaData highest= 110;
highest.Name = "highest";
          // (110 − 0) / 11 = 10, so each row is 10 units tall.
          FormulaData BandWidth= (highest - lowest) / width;
BandWidth.Name = "BandWidth";
          // Each band steps one BandWidth down from the previous one: band1 = 100, band2 = 90, and
          // so on down to band11 = 0. In general, band k = 110 − 10k.
          FormulaData band1= highest - BandWidth;
band1.Name = "band1";
band1.SetAttrs("Width2,ColorBlack");
          FormulaData band2= band1 - BandWidth;
band2.Name = "band2";
band2.SetAttrs("Width2,ColorBlack");
          FormulaData band3= band2 - BandWidth;
band3.Name = "band3";
band3.SetAttrs("Width2,ColorBlack");
          FormulaData band4= band3 - BandWidth;
band4.Name = "band4";
band4.SetAttrs("Width2,ColorBlack");
          FormulaData band5= band4 - BandWidth;
band5.Name = "band5";
band5.SetAttrs("Width2,ColorBlack");
          FormulaData band6= band5 - BandWidth;
band6.Name = "band6";
band6.SetAttrs("Width2,ColorBlack");
          FormulaData band7= band6 - BandWidth;
band7.Name = "band7";
band7.SetAttrs("Width2,ColorBlack");
          FormulaData band8= band7 - BandWidth;
band8.Name = "band8";
band8.SetAttrs("Width2,ColorBlack");
          FormulaData band9= band8 - BandWidth;
band9.Name = "band9";
band9.SetAttrs("Width2,ColorBlack");
          FormulaData band10= band9 - BandWidth;
band10.Name = "band10";
band10.SetAttrs("Width2,ColorBlack");
          // band11 reaches lowest (0), so the ten rows between band1 and band11 exactly cover
          // 0–100. With a different width, the eleven hand-written steps would no longer end at
          // lowest.
          FormulaData band11= band10 - BandWidth;
band11.Name = "band11";
band11.SetAttrs("Width2,ColorBlack");
          // The length-50 row lies between band1 and band2 (100 and 90). The flag only decides
          // which of the two tracks takes which level.
          FormulaData track1_AR50= IF((A50 == 1),band1,band2);
track1_AR50.Name = "track1_AR50";
track1_AR50.SetAttrs("width2,ColorBlack");
          // This is the mirror of track1. Together, the two tracks always occupy the same pair of
          // levels for every bar, so the row keeps a constant position and height.
          FormulaData track2_AR50= IF((A50 == 1),band2,band1);
track2_AR50.Name = "track2_AR50";
track2_AR50.SetAttrs("width2,ColorBlack");
          // The fill applies on bars where the length-50 flag is 1, using the first brush.
          FormulaData FILLRGN_8= FILLRGN((A50 == 1), track1_AR50,track2_AR50);
FILLRGN_8.SetAttrs("Brush#70008000");
          // This fill covers the complementary bars, where the flag is 0, with the second brush.
          // The two conditions together cover every bar of the row.
          FormulaData FILLRGN_9= FILLRGN((A50 == 0), track1_AR50,track2_AR50);
FILLRGN_9.SetAttrs("Brush#70800000");
          // The remaining rows repeat the same pattern one band lower each time: length 45 uses
          // band2/band3, down to length 5 on band10/band11.
          FormulaData track1_AR45= IF((A45 == 1),band2,band3);
track1_AR45.Name = "track1_AR45";
track1_AR45.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR45= IF((A45 == 1),band3,band2);
track2_AR45.Name = "track2_AR45";
track2_AR45.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_6= FILLRGN((A45 == 1), track1_AR45,track2_AR45);
FILLRGN_6.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_7= FILLRGN((A45 == 0), track1_AR45,track2_AR45);
FILLRGN_7.SetAttrs("Brush#70800000");
          FormulaData track1_AR40= IF((A40 == 1),band3,band4);
track1_AR40.Name = "track1_AR40";
track1_AR40.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR40= IF((A40 == 1),band4,band3);
track2_AR40.Name = "track2_AR40";
track2_AR40.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_4= FILLRGN((A40 == 1), track1_AR40,track2_AR40);
FILLRGN_4.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_5= FILLRGN((A40 == 0), track1_AR40,track2_AR40);
FILLRGN_5.SetAttrs("Brush#70800000");
          FormulaData track1_AR35= IF((A35 == 1),band4,band5);
track1_AR35.Name = "track1_AR35";
track1_AR35.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR35= IF((A35 == 1),band5,band4);
track2_AR35.Name = "track2_AR35";
track2_AR35.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_2= FILLRGN((A35 == 1), track1_AR35,track2_AR35);
FILLRGN_2.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_3= FILLRGN((A35 == 0), track1_AR35,track2_AR35);
FILLRGN_3.SetAttrs("Brush#70800000");
          FormulaData track1_AR30= IF((A30 == 1),band5,band6);
track1_AR30.Name = "track1_AR30";
track1_AR30.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR30= IF((A30 == 1),band6,band5);
track2_AR30.Name = "track2_AR30";
track2_AR30.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_0= FILLRGN((A30 == 1), track1_AR30,track2_AR30);
FILLRGN_0.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_1= FILLRGN((A30 == 0), track1_AR30,track2_AR30);
FILLRGN_1.SetAttrs("Brush#70800000");
          FormulaData track1_AR25= IF((A25 == 1),band6,band7);
track1_AR25.Name = "track1_AR25";
track1_AR25.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR25= IF((A25 == 1),band7,band6);
track2_AR25.Name = "track2_AR25";
track2_AR25.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_10= FILLRGN((A25 == 1), track1_AR25,track2_AR25);
FILLRGN_10.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_11= FILLRGN((A25 == 0), track1_AR25,track2_AR25);
FILLRGN_11.SetAttrs("Brush#70800000");
          FormulaData track1_AR20= IF((A20 == 1),band7,band8);
track1_AR20.Name = "track1_AR20";
track1_AR20.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR20= IF((A20 == 1),band8,band7);
track2_AR20.Name = "track2_AR20";
track2_AR20.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_12= FILLRGN((A20 == 1), track1_AR20,track2_AR20);
FILLRGN_12.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_13= FILLRGN((A20 == 0), track1_AR20,track2_AR20);
FILLRGN_13.SetAttrs("Brush#70800000");
          FormulaData track1_AR15= IF((A15 == 1),band8,band9);
track1_AR15.Name = "track1_AR15";
track1_AR15.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR15= IF((A15 == 1),band9,band8);
track2_AR15.Name = "track2_AR15";
track2_AR15.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_14= FILLRGN((A15 == 1), track1_AR15,track2_AR15);
FILLRGN_14.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_15= FILLRGN((A15 == 0), track1_AR15,track2_AR15);
FILLRGN_15.SetAttrs("Brush#70800000");
          FormulaData track1_AR10= IF((A10 == 1),band9,band10);
track1_AR10.Name = "track1_AR10";
track1_AR10.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR10= IF((A10 == 1),band10,band9);
track2_AR10.Name = "track2_AR10";
track2_AR10.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_16= FILLRGN((A10 == 1), track1_AR10,track2_AR10);
FILLRGN_16.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_17= FILLRGN((A10 == 0), track1_AR10,track2_AR10);
FILLRGN_17.SetAttrs("Brush#70800000");
          // The length-5 row is the lowest one, spanning band10 to band11 (10 to 0).
          FormulaData track1_AR5= IF((A5 == 1),band10,band11);
track1_AR5.Name = "track1_AR5";
track1_AR5.SetAttrs("width2,ColorBlack");
          FormulaData track2_AR5= IF((A5 == 1),band11,band10);
track2_AR5.Name = "track2_AR5";
track2_AR5.SetAttrs("width2,ColorBlack");
          FormulaData FILLRGN_18= FILLRGN((A5 == 1), track1_AR5,track2_AR5);
FILLRGN_18.SetAttrs("Brush#70008000");
          FormulaData FILLRGN_19= FILLRGN((A5 == 0), track1_AR5,track2_AR5);
FILLRGN_19.SetAttrs("Brush#70800000");
// Text display is switched off for all 20 track series. Total and TotalA are not included, so they
// keep theirs.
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
          // Output order is Total, TotalA, then for each length from 50 down to 5 its two tracks
          // followed by its two fills. The B, A, band and scale series feed these results but are
          // not included in the package.
          return new FormulaPackage(new FormulaData[]{
Total,
TotalA,
track1_AR50,
track2_AR50,
FILLRGN_8,
FILLRGN_9,
track1_AR45,
track2_AR45,
FILLRGN_6,
FILLRGN_7,
track1_AR40,
track2_AR40,
FILLRGN_4,
FILLRGN_5,
track1_AR35,
track2_AR35,
FILLRGN_2,
FILLRGN_3,
track1_AR30,
track2_AR30,
FILLRGN_0,
FILLRGN_1,
track1_AR25,
track2_AR25,
FILLRGN_10,
FILLRGN_11,
track1_AR20,
track2_AR20,
FILLRGN_12,
FILLRGN_13,
track1_AR15,
track2_AR15,
FILLRGN_14,
FILLRGN_15,
track1_AR10,
track2_AR10,
FILLRGN_16,
FILLRGN_17,
track1_AR5,
track2_AR5,
FILLRGN_18,
FILLRGN_19},"");
 
    }

    /// <summary>
    /// The display name is "Bands", and Description is left empty.
    /// </summary>
    public override string LongName { get { return "Bands"; } }
    public override string Description { get { return ""; } }
  }
}
