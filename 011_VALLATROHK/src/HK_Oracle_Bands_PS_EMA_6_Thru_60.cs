/*
 * Builds a chart study from ten EMA series of C, with periods 6, 12, 18 and so on up to 60, each
 * compared with its own value one bar earlier. For each period it derives a Long flag from
 * BARSSINCE of the rise and fall tests. It adds the flags into a score from 0 to 100, plus a 3-bar
 * MA of that score. It also lays out eleven fixed levels 10 apart. Each period gets its own
 * horizontal lane between two neighbouring levels, filled with one brush while its flag is 1 and
 * another while it is 0. All of this is computed in one pass inside Run, and the returned package
 * lists what gets drawn.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Files the study under the "HK" category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_EMA_6_Thru_60 : FormulaBase
    {
      /// <summary>
      /// The empty constructor only defers to the base class; all the work happens in Run.
      /// </summary>
      public HK_Oracle_Bands_PS_EMA_6_Thru_60(): base() 
      { 
      } 
      /// <summary>
      /// Run builds every series from scratch on each call and keeps nothing in fields, so the only
      /// output is the returned FormulaPackage.
      /// </summary>
      public override FormulaPackage Run(IDataProvider DP) 
      { 
        // The provider is stored on the base class before any EMA, REF or BARSSINCE call below
        // runs.
        base.DataProvider=DP; 
        // A5 compares the 6-period EMA of C with the same EMA one bar back through REF, so it
        // holds on bars where that average went up. B5 is the matching fall test. A bar where the
        // average is unchanged satisfies neither.
        FormulaData A5=EMA(C,6) > REF(EMA(C,6),1); 
        A5.Name = "A5";
        FormulaData B5=EMA(C,6) < REF(EMA(C,6),1); 
        B5.Name = "B5";
        // Long5 holds when BARSSINCE(A5) is smaller than BARSSINCE(B5), and Short5 is the reverse.
        // For example, counts of 2 and 5 make Long5 hold and Short5 not. If the two counts are
        // equal, neither holds.
        FormulaData Long5=BARSSINCE(A5) < BARSSINCE(B5); 
        Long5.Name = "Long5";
        Long5.SetAttrs("ColorGreen");
        FormulaData Short5=BARSSINCE(A5) > BARSSINCE(B5); 
        Short5.Name = "Short5";
        Short5.SetAttrs("ColorRed");
        // The same four steps repeat for periods 12, 18, 24, 30, 36, 42, 48, 54 and 60. The suffix
        // on each name runs from 10 to 50 in steps of 5, so suffix 10 means period 12 and suffix
        // 50 means period 60. Adding a period means adding its rows here, a term in Total, a lane
        // below, and entries in the returned array.
        FormulaData A10=EMA(C,12) > REF(EMA(C,12),1); 
        A10.Name = "A10";
        FormulaData B10=EMA(C,12) < REF(EMA(C,12),1); 
        B10.Name = "B10";
        FormulaData Long10=BARSSINCE(A10) < BARSSINCE(B10); 
        Long10.Name = "Long10";
        Long10.SetAttrs("ColorGreen");
        FormulaData Short10=BARSSINCE(A10) > BARSSINCE(B10); 
        Short10.Name = "Short10";
        Short10.SetAttrs("ColorRed");
        FormulaData A15=EMA(C,18) > REF(EMA(C,18),1); 
        A15.Name = "A15";
        FormulaData B15=EMA(C,18) < REF(EMA(C,18),1); 
        B15.Name = "B15";
        FormulaData Long15=BARSSINCE(A15) < BARSSINCE(B15); 
        Long15.Name = "Long15";
        Long15.SetAttrs("ColorGreen");
        FormulaData Short15=BARSSINCE(A15) > BARSSINCE(B15); 
        Short15.Name = "Short15";
        Short15.SetAttrs("ColorRed");
        FormulaData A20=EMA(C,24) > REF(EMA(C,24),1); 
        A20.Name = "A20";
        FormulaData B20=EMA(C,24) < REF(EMA(C,24),1); 
        B20.Name = "B20";
        FormulaData Long20=BARSSINCE(A20) < BARSSINCE(B20); 
        Long20.Name = "Long20";
        Long20.SetAttrs("ColorGreen");
        FormulaData Short20=BARSSINCE(A20) > BARSSINCE(B20); 
        Short20.Name = "Short20";
        Short20.SetAttrs("ColorRed");
        FormulaData A25=EMA(C,30) > REF(EMA(C,30),1); 
        A25.Name = "A25";
        FormulaData B25=EMA(C,30) < REF(EMA(C,30),1); 
        B25.Name = "B25";
        FormulaData Long25=BARSSINCE(A25) < BARSSINCE(B25); 
        Long25.Name = "Long25";
        Long25.SetAttrs("ColorGreen");
        FormulaData Short25=BARSSINCE(A25) > BARSSINCE(B25); 
        Short25.Name = "Short25";
        Short25.SetAttrs("ColorRed");
        FormulaData A30=EMA(C,36) > REF(EMA(C,36),1); 
        A30.Name = "A30";
        FormulaData B30=EMA(C,36) < REF(EMA(C,36),1); 
        B30.Name = "B30";
        FormulaData Long30=BARSSINCE(A30) < BARSSINCE(B30); 
        Long30.Name = "Long30";
        Long30.SetAttrs("ColorGreen");
        FormulaData Short30=BARSSINCE(A30) > BARSSINCE(B30); 
        Short30.Name = "Short30";
        Short30.SetAttrs("ColorRed");
        FormulaData A35=EMA(C,42) > REF(EMA(C,42),1); 
        A35.Name = "A35";
        FormulaData B35=EMA(C,42) < REF(EMA(C,42),1); 
        B35.Name = "B35";
        FormulaData Long35=BARSSINCE(A35) < BARSSINCE(B35); 
        Long35.Name = "Long35";
        Long35.SetAttrs("ColorGreen");
        FormulaData Short35=BARSSINCE(A35) > BARSSINCE(B35); 
        Short35.Name = "Short35";
        Short35.SetAttrs("ColorRed");
        FormulaData A40=EMA(C,48) > REF(EMA(C,48),1); 
        A40.Name = "A40";
        FormulaData B40=EMA(C,48) < REF(EMA(C,48),1); 
        B40.Name = "B40";
        FormulaData Long40=BARSSINCE(A40) < BARSSINCE(B40); 
        Long40.Name = "Long40";
        Long40.SetAttrs("ColorGreen");
        FormulaData Short40=BARSSINCE(A40) > BARSSINCE(B40); 
        Short40.Name = "Short40";
        Short40.SetAttrs("ColorRed");
        FormulaData A45=EMA(C,54) > REF(EMA(C,54),1); 
        A45.Name = "A45";
        FormulaData B45=EMA(C,54) < REF(EMA(C,54),1); 
        B45.Name = "B45";
        FormulaData Long45=BARSSINCE(A45) < BARSSINCE(B45); 
        Long45.Name = "Long45";
        Long45.SetAttrs("ColorGreen");
        FormulaData Short45=BARSSINCE(A45) > BARSSINCE(B45); 
        Short45.Name = "Short45";
        Short45.SetAttrs("ColorRed");
        FormulaData A50=EMA(C,60) > REF(EMA(C,60),1); 
        A50.Name = "A50";
        FormulaData B50=EMA(C,60) < REF(EMA(C,60),1); 
        B50.Name = "B50";
        FormulaData Long50=BARSSINCE(A50) < BARSSINCE(B50); 
        Long50.Name = "Long50";
        Long50.SetAttrs("ColorGreen");
        FormulaData Short50=BARSSINCE(A50) > BARSSINCE(B50); 
        Short50.Name = "Short50";
        Short50.SetAttrs("ColorRed");
        // Total adds the ten Long flags and multiplies by 10. Because the code treats each flag as
        // 1 or 0, Total lands on 0, 10, 20 and so on up to 100; seven flags holding gives 70. Only
        // the Long series enter the sum, not the Short ones.
        FormulaData Total=  (Long5 + 
                             Long10 + 
                             Long15 + 
                             Long20 + 
                             Long25 + 
                             Long30 + 
                             Long35 + 
                             Long40 + 
                             Long45 + 
                             Long50) 
                             * 
                             10;
        Total.Name = "Total";
        Total.SetAttrs("Width2,ColorBlack");
        // TotalA smooths Total with MA over 3 bars and is drawn in red beside Total's black line.
        FormulaData TotalA=  MA(Total,3);
        TotalA.Name = "TotalA";
        TotalA.SetAttrs("Width2,ColorRed");
        // width, lowest and highest are constants, so BandWidth is (110 - 0) / 11 = 10 on every
        // bar. Changing any of the three moves every level and every lane below.
        FormulaData width=11;
        width.Name = "width";
        FormulaData lowest=0;
        lowest.Name = "lowest";
        FormulaData highest=110;
        highest.Name = "highest";
        FormulaData BandWidth=(highest - lowest)/width;
        BandWidth.Name = "BandWidth";
        // Each level sits one BandWidth below the previous one: band1 is 100, band2 is 90, and so
        // on down to band11 at 0. That gives ten gaps of 10, one per period, and the top level
        // lines up with Total's maximum of 100.
        FormulaData band1=highest - BandWidth;
        band1.Name = "band1";
        band1.SetAttrs("Width2,ColorBlack");
        FormulaData band2=band1 - BandWidth;
        band2.Name = "band2";
        band2.SetAttrs("Width2,ColorBlack");
        FormulaData band3=band2 - BandWidth;
        band3.Name = "band3";
        band3.SetAttrs("Width2,ColorBlack");
        FormulaData band4=band3 - BandWidth;
        band4.Name = "band4";
        band4.SetAttrs("Width2,ColorBlack");
        FormulaData band5=band4 - BandWidth;
        band5.Name = "band5";
        band5.SetAttrs("Width2,ColorBlack");
        FormulaData band6=band5 - BandWidth;
        band6.Name = "band6";
        band6.SetAttrs("Width2,ColorBlack");
        FormulaData band7=band6 - BandWidth;
        band7.Name = "band7";
        band7.SetAttrs("Width2,ColorBlack");
        FormulaData band8=band7 - BandWidth;
        band8.Name = "band8";
        band8.SetAttrs("Width2,ColorBlack");
        FormulaData band9=band8 - BandWidth;
        band9.Name = "band9";
        band9.SetAttrs("Width2,ColorBlack");
        FormulaData band10=band9 - BandWidth;
        band10.Name = "band10";
        band10.SetAttrs("Width2,ColorBlack");
        FormulaData band11=band10 - BandWidth;
        band11.Name = "band11";
        band11.SetAttrs("Width2,ColorBlack");
        // The 6-period lane spans band1 to band2, that is 100 to 90. When Long5 is 1, track1 takes
        // band1 and track2 takes band2; otherwise the two swap. Either way the pair covers the
        // same lane, and only which series is the upper line changes.
        FormulaData track1_Long5=IF(Long5 == 1, band1, band2);
        track1_Long5.Name = "track1_Long5";
        track1_Long5.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long5=IF(Long5 == 1, band2, band1);
        track2_Long5.Name = "track2_Long5";
        track2_Long5.SetAttrs(" width2,ColorBlack");
        // The two FILLRGN calls split the lane by the state of Long5. FILLRGN1 fills between the
        // tracks while Long5 == 1, and FILLRGN2 fills while Long5 == 0, each with its own brush.
        // Since the two tests exclude each other, at most one fill applies on any bar.
        FormulaData FILLRGN1=FILLRGN((Long5 == 1), track1_Long5, track2_Long5);
        FILLRGN1.SetAttrs("Brush#70008000");
        FormulaData FILLRGN2=FILLRGN((Long5 == 0), track1_Long5, track2_Long5);
        FILLRGN2.SetAttrs("Brush#70800000");
        // Each later lane drops by one level: Long10 uses band2 to band3, Long15 uses band3 to
        // band4, and so on. The shortest period therefore sits on top and the longest at the
        // bottom. The FILLRGN numbers go in pairs, with 3 and 4 for Long10 through to 19 and 20
        // for Long50.
        FormulaData track1_Long10=IF(Long10 == 1, band2, band3);
        track1_Long10.Name = "track1_Long10";
        track1_Long10.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long10=IF(Long10 == 1, band3, band2);
        track2_Long10.Name = "track2_Long10";
        track2_Long10.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN3=FILLRGN((Long10 == 1), track1_Long10, track2_Long10);
        FILLRGN3.SetAttrs("Brush#70008000");
        FormulaData FILLRGN4=FILLRGN((Long10 == 0), track1_Long10, track2_Long10);
        FILLRGN4.SetAttrs("Brush#70800000");
        FormulaData track1_Long15=IF(Long15 == 1, band3, band4);
        track1_Long15.Name = "track1_Long15";
        track1_Long15.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long15=IF(Long15 == 1, band4, band3);
        track2_Long15.Name = "track2_Long15";
        track2_Long15.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN5=FILLRGN((Long15 == 1), track1_Long15, track2_Long15);
        FILLRGN5.SetAttrs("Brush#70008000");
        FormulaData FILLRGN6=FILLRGN((Long15 == 0), track1_Long15, track2_Long15);
        FILLRGN6.SetAttrs("Brush#70800000");
        FormulaData track1_Long20=IF(Long20 == 1, band4, band5);
        track1_Long20.Name = "track1_Long20";
        track1_Long20.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long20=IF(Long20 == 1, band5, band4);
        track2_Long20.Name = "track2_Long20";
        track2_Long20.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN7=FILLRGN((Long20 == 1), track1_Long20, track2_Long20);
        FILLRGN7.SetAttrs("Brush#70008000");
        FormulaData FILLRGN8=FILLRGN((Long20 == 0), track1_Long20, track2_Long20);
        FILLRGN8.SetAttrs("Brush#70800000");
        FormulaData track1_Long25=IF(Long25 == 1, band5, band6);
        track1_Long25.Name = "track1_Long25";
        track1_Long25.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long25=IF(Long25 == 1, band6, band5);
        track2_Long25.Name = "track2_Long25";
        track2_Long25.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN9=FILLRGN((Long25 == 1), track1_Long25, track2_Long25);
        FILLRGN9.SetAttrs("Brush#70008000");
        FormulaData FILLRGN10=FILLRGN((Long25 == 0), track1_Long25, track2_Long25);
        FILLRGN10.SetAttrs("Brush#70800000");
        FormulaData track1_Long30=IF(Long30 == 1, band6, band7);
        track1_Long30.Name = "track1_Long30";
        track1_Long30.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long30=IF(Long30 == 1, band7, band6);
        track2_Long30.Name = "track2_Long30";
        track2_Long30.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN11=FILLRGN((Long30 == 1), track1_Long30, track2_Long30);
        FILLRGN11.SetAttrs("Brush#70008000");
        FormulaData FILLRGN12=FILLRGN((Long30 == 0), track1_Long30, track2_Long30);
        FILLRGN12.SetAttrs("Brush#70800000");
        FormulaData track1_Long35=IF(Long35 == 1, band7, band8);
        track1_Long35.Name = "track1_Long35";
        track1_Long35.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long35=IF(Long35 == 1, band8, band7);
        track2_Long35.Name = "track2_Long35";
        track2_Long35.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN13=FILLRGN((Long35 == 1), track1_Long35, track2_Long35);
        FILLRGN13.SetAttrs("Brush#70008000");
        FormulaData FILLRGN14=FILLRGN((Long35 == 0), track1_Long35, track2_Long35);
        FILLRGN14.SetAttrs("Brush#70800000");
        FormulaData track1_Long40=IF(Long40 == 1, band8, band9);
        track1_Long40.Name = "track1_Long40";
        track1_Long40.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long40=IF(Long40 == 1, band9, band8);
        track2_Long40.Name = "track2_Long40";
        track2_Long40.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN15=FILLRGN((Long40 == 1), track1_Long40, track2_Long40);
        FILLRGN15.SetAttrs("Brush#70008000");
        FormulaData FILLRGN16=FILLRGN((Long40 == 0), track1_Long40, track2_Long40);
        FILLRGN16.SetAttrs("Brush#70800000");
        FormulaData track1_Long45=IF(Long45 == 1, band9, band10);
        track1_Long45.Name = "track1_Long45";
        track1_Long45.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long45=IF(Long45 == 1, band10, band9);
        track2_Long45.Name = "track2_Long45";
        track2_Long45.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN17=FILLRGN((Long45 == 1), track1_Long45, track2_Long45);
        FILLRGN17.SetAttrs("Brush#70008000");
        FormulaData FILLRGN18=FILLRGN((Long45 == 0), track1_Long45, track2_Long45);
        FILLRGN18.SetAttrs("Brush#70800000");
        // The last lane, band10 to band11, spans 10 to 0 given the constants above.
        FormulaData track1_Long50=IF(Long50 == 1, band10, band11);
        track1_Long50.Name = "track1_Long50";
        track1_Long50.SetAttrs(" width2,ColorBlack");
        FormulaData track2_Long50=IF(Long50 == 1, band11, band10);
        track2_Long50.Name = "track2_Long50";
        track2_Long50.SetAttrs(" width2,ColorBlack");
        FormulaData FILLRGN19=FILLRGN((Long50 == 1), track1_Long50, track2_Long50);
        FILLRGN19.SetAttrs("Brush#70008000");
        FormulaData FILLRGN20=FILLRGN((Long50 == 0), track1_Long50, track2_Long50);
        FILLRGN20.SetAttrs("Brush#70800000");
        // Text display is switched off for all twenty track series. Total, TotalA and the fill
        // series are not passed here.
        SETTEXTVISIBLE(track1_Long5, false);
        SETTEXTVISIBLE(track2_Long5, false);
        SETTEXTVISIBLE(track1_Long10, false);
        SETTEXTVISIBLE(track2_Long10, false);
        SETTEXTVISIBLE(track1_Long15, false);
        SETTEXTVISIBLE(track2_Long15, false);
        SETTEXTVISIBLE(track1_Long20, false);
        SETTEXTVISIBLE(track2_Long20, false);
        SETTEXTVISIBLE(track1_Long25, false);
        SETTEXTVISIBLE(track2_Long25, false);
        SETTEXTVISIBLE(track1_Long30, false);
        SETTEXTVISIBLE(track2_Long30, false);
        SETTEXTVISIBLE(track1_Long35, false);
        SETTEXTVISIBLE(track2_Long35, false);
        SETTEXTVISIBLE(track1_Long40, false);
        SETTEXTVISIBLE(track2_Long40, false);
        SETTEXTVISIBLE(track1_Long45, false);
        SETTEXTVISIBLE(track2_Long45, false);
        SETTEXTVISIBLE(track1_Long50, false);
        SETTEXTVISIBLE(track2_Long50, false);
        // The order of this array sets the output list. Total and TotalA come first; then each
        // lane contributes its two tracks followed by its two fills. The A, B, Short and band
        // series are not listed, so the bands reach the chart only through the tracks built from
        // them.
        return new FormulaPackage( new FormulaData[] {
       Total,
       TotalA,
       track1_Long5,
       track2_Long5,
       FILLRGN1,
       FILLRGN2,
       track1_Long10,
       track2_Long10,
       FILLRGN3,
       FILLRGN4,
       track1_Long15,
       track2_Long15,
       FILLRGN5,
       FILLRGN6,
       track1_Long20,
       track2_Long20,
       FILLRGN7,
       FILLRGN8,
       track1_Long25,
       track2_Long25,
       FILLRGN9,
       FILLRGN10,
       track1_Long30,
       track2_Long30,
       FILLRGN11,
       FILLRGN12,
       track1_Long35,
       track2_Long35,
       FILLRGN13,
       FILLRGN14,
       track1_Long40,
       track2_Long40,
       FILLRGN15,
       FILLRGN16,
       track1_Long45,
       track2_Long45,
       FILLRGN17,
       FILLRGN18,
       track1_Long50,
       track2_Long50,
       FILLRGN19,
       FILLRGN20
      }, "");
    }
    /// <summary>
    /// Display name the study reports to the host.
    /// </summary>
    public override string LongName
    {
      get
      {
        return "Bands";
      }
    }
    public override string Description
    {
      get
      {
        // The description is an empty verbatim string.
        return @"";
      }
    }
  }
}
