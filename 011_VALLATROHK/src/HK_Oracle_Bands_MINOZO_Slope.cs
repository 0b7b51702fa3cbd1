/*
 * Builds a chart indicator from the closing series. Exponential averages of close over 3, 5, 8,
 * 13, 21, 34 and 55 bars each get an ROR series over 2, and the sign of that series becomes a 1/0
 * flag. Each flag drives one horizontal strip on a fixed 0 to 114.24 scale, with the shortest
 * period on top, and the strip is filled with one brush when the flag is 1 and another when it is
 * 0. The flags are also summed into a score line and its 3-bar average. Every output is rebuilt in
 * a single Run call and returned as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;



namespace VALLATRO.HK
{

    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope : FormulaBase
    {
        
    public HK_Oracle_Bands_MINOZO_Slope()
    {

    }

    /// <summary>
    /// Derives every series in one pass from DP; nothing is kept between calls.
    /// </summary>
    public override FormulaPackage Run(IDataProvider DP) 
    {
        DataProvider = DP;

// Each EMA/ROR pair feeds only its own flag below. A new period needs a matching flag, track pair,
// two fills, hide calls and return entries.
FormulaData EMA3 = EMA(C, 3.0); EMA3.Name = "EMA3";
FormulaData SLOPE3 = ROR(EMA3, 2.0); SLOPE3.Name = "SLOPE3";
FormulaData EMA5 = EMA(C, 5.0); EMA5.Name = "EMA5";
FormulaData SLOPE5 = ROR(EMA5, 2.0); SLOPE5.Name = "SLOPE5";
FormulaData EMA8 = EMA(C, 8.0); EMA8.Name = "EMA8";
FormulaData SLOPE8 = ROR(EMA8, 2.0); SLOPE8.Name = "SLOPE8";
FormulaData EMA13 = EMA(C, 13.0); EMA13.Name = "EMA13";
FormulaData SLOPE13 = ROR(EMA13, 2.0); SLOPE13.Name = "SLOPE13";
FormulaData EMA21 = EMA(C, 21.0); EMA21.Name = "EMA21";
FormulaData SLOPE21 = ROR(EMA21, 2.0); SLOPE21.Name = "SLOPE21";
FormulaData EMA34 = EMA(C, 34.0); EMA34.Name = "EMA34";
FormulaData SLOPE34 = ROR(EMA34, 2.0); SLOPE34.Name = "SLOPE34";
FormulaData EMA55 = EMA(C, 55.0); EMA55.Name = "EMA55";
FormulaData SLOPE55 = ROR(EMA55, 2.0); SLOPE55.Name = "SLOPE55";
// Fixed scale constants, not tied to price, so the strips keep the same position whatever the
// close values are.
FormulaData width = 8.0; width.Name = "width";
FormulaData lowest = 0.0; lowest.Name = "lowest";
FormulaData highest = 114.24; highest.Name = "highest";
// 114.24 / 8 = 14.28, so band1 to band8 step down as 99.96, 85.68, 71.40, 57.12, 42.84, 28.56,
// 14.28 and 0.00. band8 lands on lowest, and the seven strips span band1 to band8.
FormulaData BandWidth = (highest - lowest)/width; BandWidth.Name = "BandWidth";
FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");
FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");
FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
// A slope of exactly zero counts as rising, so each flag is 1 for values of zero or above and 0
// otherwise.
FormulaData A3 = IF(SLOPE3>=0, 1.0, 0.0); A3.Name = "A3";
FormulaData A5 = IF(SLOPE5>=0, 1.0, 0.0); A5.Name = "A5";
FormulaData A8 = IF(SLOPE8>=0, 1.0, 0.0); A8.Name = "A8";
FormulaData A13 = IF(SLOPE13>=0, 1.0, 0.0); A13.Name = "A13";
FormulaData A21 = IF(SLOPE21>=0, 1.0, 0.0); A21.Name = "A21";
FormulaData A34 = IF(SLOPE34>=0, 1.0, 0.0); A34.Name = "A34";
FormulaData A55 = IF(SLOPE55>=0, 1.0, 0.0); A55.Name = "A55";
// Each rising flag adds 12.5, so Total runs from 0 to 87.5 in steps of 12.5. For example, four
// rising flags give 50.0.
FormulaData Total = (A3+A5+A8+A13+A21+A34+A55)*12.5; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
// Smooths the score over 3 bars. For example, Totals of 50, 62.5 and 75 give (50 + 62.5 + 75) / 3
// = 62.5.
FormulaData TotalA = MA(Total, 3.0); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");
// Each period owns the strip between two adjacent bands, from band1/band2 for period 3 down to
// band7/band8 for period 55. The pair swaps with the flag, so track1 is the upper edge when rising
// and the lower edge when falling, while the strip covers the same range either way.
FormulaData track1_AR3 = IF(A3==1, band1, band2); track1_AR3.Name = "track1_AR3"; track1_AR3.SetAttrs("width2,ColorBlack");
FormulaData track2_AR3 = IF(A3==1, band2, band1); track2_AR3.Name = "track2_AR3"; track2_AR3.SetAttrs("Width2,ColorBlack");
// The two fills use opposite conditions on the same flag, so on a bar only one of them paints the
// strip, with the rising brush or the falling brush.
FormulaData HKG_track1_AR3=FILLRGN(A3==1,track1_AR3,track2_AR3); HKG_track1_AR3.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR3=FILLRGN(A3==0,track1_AR3,track2_AR3);HKG_track2_AR3.SetAttrs("ExpandLLR,Brush#70800000");
FormulaData track1_AR5 = IF(A5==1, band2, band3); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR5 = IF(A5==1, band3, band2); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("Width2,ColorBlack");
FormulaData HKG_track1_AR5=FILLRGN(A5==1,track1_AR5,track2_AR5); HKG_track1_AR5.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR5=FILLRGN(A5==0,track1_AR5,track2_AR5);HKG_track2_AR5.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR8 = IF(A8==1, band3, band4); track1_AR8.Name = "track1_AR8"; track1_AR8.SetAttrs("width2,ColorBlack");
FormulaData track2_AR8 = IF(A8==1, band4, band3); track2_AR8.Name = "track2_AR8"; track2_AR8.SetAttrs("Width2,ColorBlack");
FormulaData HKG_track1_AR8=FILLRGN(A8==1,track1_AR8,track2_AR8); HKG_track1_AR8.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR8=FILLRGN(A8==0,track1_AR8,track2_AR8);HKG_track2_AR8.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR13 = IF(A13==1, band4, band5); track1_AR13.Name = "track1_AR13"; track1_AR13.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR13 = IF(A13==1, band5, band4); track2_AR13.Name = "track2_AR13"; track2_AR13.SetAttrs("Width2,ColorBlack");
FormulaData HKG_track1_AR13=FILLRGN(A13==1,track1_AR13,track2_AR13); HKG_track1_AR13.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR13=FILLRGN(A13==0,track1_AR13,track2_AR13);HKG_track2_AR13.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR21 = IF(A21==1, band5, band6); track1_AR21.Name = "track1_AR21"; track1_AR21.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR21 = IF(A21==1, band6, band5); track2_AR21.Name = "track2_AR21"; track2_AR21.SetAttrs("Width2,ColorBlack");
FormulaData HKG_track1_AR21=FILLRGN(A21==1,track1_AR21,track2_AR21); HKG_track1_AR21.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR21=FILLRGN(A21==0,track1_AR21,track2_AR21);HKG_track2_AR21.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR34 = IF(A34==1, band6, band7); track1_AR34.Name = "track1_AR34"; track1_AR34.SetAttrs("width2,ColorBlack");
FormulaData track2_AR34 = IF(A34==1, band7, band6); track2_AR34.Name = "track2_AR34"; track2_AR34.SetAttrs("width2,ColorBlack");
FormulaData HKG_track1_AR34=FILLRGN(A34==1,track1_AR34,track2_AR34); HKG_track1_AR34.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR34=FILLRGN(A34==0,track1_AR34,track2_AR34);HKG_track2_AR34.SetAttrs("ExpandLR,Brush#70800000");
FormulaData track1_AR55 = IF(A55==1, band7, band8); track1_AR55.Name = "track1_AR55"; track1_AR55.SetAttrs("Width2,ColorBlack");
FormulaData track2_AR55 = IF(A55==1, band8, band7); track2_AR55.Name = "track2_AR55"; track2_AR55.SetAttrs("width2,ColorBlack");
FormulaData HKG_track1_AR55=FILLRGN(A55==1,track1_AR55,track2_AR55); HKG_track1_AR55.SetAttrs("ExpandLR,Brush#70008000");
FormulaData HKG_track2_AR55=FILLRGN(A55==0,track1_AR55,track2_AR55);HKG_track2_AR55.SetAttrs("ExpandLR,Brush#70800000");
// Hides the text of all fourteen track series. They are still returned, so their edges draw.
SETTEXTVISIBLE(track1_AR3,false);
SETTEXTVISIBLE(track2_AR3,false);
SETTEXTVISIBLE(track1_AR5,false);
SETTEXTVISIBLE(track2_AR5,false);
SETTEXTVISIBLE(track1_AR8,false);
SETTEXTVISIBLE(track2_AR8,false);
SETTEXTVISIBLE(track1_AR13,false);
SETTEXTVISIBLE(track2_AR13,false);
SETTEXTVISIBLE(track1_AR21,false);
SETTEXTVISIBLE(track2_AR21,false);
SETTEXTVISIBLE(track1_AR34,false);
SETTEXTVISIBLE(track2_AR34,false);
SETTEXTVISIBLE(track1_AR55,false);
SETTEXTVISIBLE(track2_AR55,false);
       // Outputs are ordered with the score lines first, then for each period its two tracks
       // followed by its rising and falling fills. The band and EMA series are not returned.
       return new FormulaPackage(new FormulaData[] { Total, TotalA, track1_AR3, track2_AR3, HKG_track1_AR3, HKG_track2_AR3, track1_AR5, track2_AR5, HKG_track1_AR5, HKG_track2_AR5, track1_AR8, track2_AR8, HKG_track1_AR8, HKG_track2_AR8, track1_AR13, track2_AR13, HKG_track1_AR13, HKG_track2_AR13, track1_AR21, track2_AR21, HKG_track1_AR21, HKG_track2_AR21, track1_AR34, track2_AR34, HKG_track1_AR34, HKG_track2_AR34, track1_AR55, track2_AR55, HKG_track1_AR55, HKG_track2_AR55 }, "");
    }
        /// <summary>
        /// Display name of the indicator.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Left empty, so no description text is supplied.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }
    }
}
