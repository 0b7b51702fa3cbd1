/*
 * Builds a chart indicator from the price and volume series. First it computes a per-bar value A:
 * the close-to-close change, divided by the two-bar high-low range and multiplied by the average
 * of the last two volumes. Ten EMAs of A, at periods 4 through 40 in steps of 4, are each reduced
 * to a flag that is 1 when the EMA is non-negative and 0 otherwise. The flags are summed into a 0
 * to 100 histogram that has a 3-bar average. Each flag also drives one strip of a fixed 0 to 100
 * band ladder, filled with one brush when the flag is 1 and another when it is 0. All work happens
 * in a single pass through Run, and LongName and Description only supply fixed labels.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
    #region AUTO REGISTER

    /// <summary>
    /// Listed under the "LANDERA" category in the script library.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_4_Thru_40 : FormulaBase
    {

        /// <summary>
        /// Everything is built top to bottom in dependency order: constants, band levels, A, the
        /// ten flags, Total and TotalA, then one track pair and two fills per flag. Nothing is
        /// cached between calls, so each call rebuilds every series from the provider it is given.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored on the base class before any series is built. The price
            // series C, H, L and V used below come from the base class, not from a parameter of
            // this method.
            this.DataProvider = DP;

            // k is the number of equal steps the 0 to 110 range is cut into. Changing it changes
            // every band level below and therefore where each strip sits.
            FormulaData k = 11; k.Name = "width";

            // lowest and highest only feed BandWidth. The ladder itself is measured down from
            // highest, so lowest never appears as a band of its own.
            FormulaData lowest = 0; lowest.Name = "lowest";
            FormulaData highest = 110; highest.Name = "highest";

            // With the values above, BandWidth is (110 - 0) / 11 = 10.
            FormulaData BandWidth = (highest - lowest) / k; BandWidth.Name = "BandWidth";

            //BANDWIDTH:=(highest-lowest)/width; 

            FormulaData band1 = highest - BandWidth; band1.Name = "band1"; band1.SetAttrs("Width2,ColorBlack");

            // Each band steps down one BandWidth from the band above it, so band1 through band11
            // are 100, 90, 80 and so on down to 0. That matches the 0 to 100 range of Total. The
            // band series are not returned; they only serve as edges for the tracks.
            FormulaData band2 = band1 - BandWidth; band2.Name = "band2"; band2.SetAttrs("Width2,ColorBlack");




            // band3 is 80. The ten gaps between band1 and band11 give exactly one 10-unit strip to
            // each of the ten flags: A50 takes 100 to 90, and A5 takes 10 to 0.
            FormulaData band3 = band2 - BandWidth; band3.Name = "band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4 = band3 - BandWidth; band4.Name = "band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5 = band4 - BandWidth; band5.Name = "band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6 = band5 - BandWidth; band6.Name = "band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7 = band6 - BandWidth; band7.Name = "band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8 = band7 - BandWidth; band8.Name = "band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9 = band8 - BandWidth; band9.Name = "band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10 = band9 - BandWidth; band10.Name = "band10"; band10.SetAttrs("Width2,ColorBlack");
            // band11 is 100 - 11 × 10 = 0, the floor of the ladder and the lower edge of the A5
            // strip.
            FormulaData band11 = band10 - BandWidth; band11.Name = "band11"; band11.SetAttrs("Width2,ColorBlack");


            //A:=(C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2; 
            FormulaData A = IF((HHV(H, 2) - LLV(L, 2)) == 0, 0, (C - REF(C, 1)) / (HHV(H, 2) - LLV(L, 2)) * (V + REF(V, 1)) / 2); A.Name = "A";

            //A5:=IF(EMA(A,4)>=0,1,0);
            FormulaData A5 = IF(EMA(A, 4) >= 0, 1, 0); A5.Name = "A5";

            //A10:=IF(EMA(A,8)>=0,1,0);
            FormulaData A10 = IF(EMA(A, 8) >= 0, 1, 0); A10.Name = "A10";

            //A15:=IF(EMA(A,12)>=0,1,0);
            FormulaData A15 = IF(EMA(A, 12) >= 0, 1, 0); A15.Name = "A15";

            //A20:=IF(EMA(A,16)>=0,1,0);
            FormulaData A20 = IF(EMA(A, 16) >= 0, 1, 0); A20.Name = "A20";

            //A25:=IF(EMA(A,20)>=0,1,0);
            FormulaData A25 = IF(EMA(A, 20) >= 0, 1, 0); A25.Name = "A25";

            //A30:=IF(EMA(A,24)>=0,1,0);
            FormulaData A30 = IF(EMA(A, 24) >= 0, 1, 0); A30.Name = "A30";

            //A35:=IF(EMA(A,28)>=0,1,0);
            FormulaData A35 = IF(EMA(A, 28) >= 0, 1, 0); A35.Name = "A35";

            //A40:=IF(EMA(A,32)>=0,1,0);

            FormulaData A40 = IF(EMA(A, 32) >= 0, 1, 0); A40.Name = "A40";

            //A45:=IF(EMA(A,36)>=0,1,0);
            FormulaData A45 = IF(EMA(A, 36) >= 0, 1, 0); A45.Name = "A45";

            //A50:=IF(EMA(A,40)>=0,1,0);
            FormulaData A50 = IF(EMA(A, 40) >= 0, 1, 0); A50.Name = "A50";

            //Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10,COLORBLACK,STICK,LINETHICK[2]; 
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total"; Total.SetAttrs("Width2,ColorBlack");
            //TotalA:=MA(Total,3),COLORRED,LINETHICK[2]; 
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA"; TotalA.SetAttrs("Width2,ColorRed");


            // track1:IF(A50=1,band1,band2),COLORBLACK,LINETHICK[2];

            FormulaData track1_AR50 = IF(A50 == 1, band1, band2); track1_AR50.Name = "track1_AR50"; track1_AR50.SetAttrs("width2,ColorBlack");
            //track2:IF(A50=1,band2,band1),COLORBLACK,LINETHICK[2];

            FormulaData track2_AR50 = IF(A50 == 1, band2, band1); track2_AR50.Name = "track2_AR50"; track2_AR50.SetAttrs("width2,ColorBlack");
            // FILLRGN(A50=1,track1,track2),COLOR008000,  COLORGREEN;

            FormulaData r_AR50 = FILLRGN(A50 == 1, track1_AR50, track2_AR50); r_AR50.SetAttrs("Brush#70008000"); // green.

            // FILLRGN(A50=0,track1,track2),COLOR800000;

            FormulaData r2_AR50 = FILLRGN(A50 == 0, track1_AR50, track2_AR50); r2_AR50.SetAttrs("Brush#70800000");
            //track1:IF(A45=1,band2,band3),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3); track1_AR45.Name = "track1_AR45"; track1_AR45.SetAttrs("width2,ColorBlack");

            //track2:IF(A45=1,band3,band2),COLORBLACK,LINETHICK[2];

            FormulaData track2_AR45 = IF(A45 == 1, band3, band2); track2_AR45.Name = "track2_AR45"; track2_AR45.SetAttrs("width2,ColorBlack");

            //FILLRGN(A45=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR45 = FILLRGN(A45 == 1, track1_AR45, track2_AR45); r_AR45.SetAttrs("Brush#70008000"); // green.

            //FILLRGN(A45=0,track1,track2),COLOR800000;
            FormulaData r2_AR45 = FILLRGN(A45 == 0, track1_AR45, track2_AR45); r2_AR45.SetAttrs("Brush#70800000");

            //track1:IF(A40=1,band3,band4),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4); track1_AR40.Name = "track1_AR40"; track1_AR40.SetAttrs("width2,ColorBlack");

            //track2:IF(A40=1,band4,band3),COLORBLACK,LINETHICK[2];
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3); track2_AR40.Name = "track2_AR40"; track2_AR40.SetAttrs("width2,ColorBlack");

            // FILLRGN(A40=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR40 = FILLRGN(A40 == 1, track1_AR40, track2_AR40); r_AR40.SetAttrs("Brush#70008000"); // green.

            //FILLRGN(A40=0,track1,track2),COLOR800000; 
            FormulaData r2_AR40 = FILLRGN(A40 == 0, track1_AR40, track2_AR40); r2_AR40.SetAttrs("Brush#70800000");

            //track1:IF(A35=1,band4,band5),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5); track1_AR35.Name = "track1_AR35"; track1_AR35.SetAttrs("width2,ColorBlack");

            //track2:IF(A35=1,band5,band4),COLORBLACK,LINETHICK[2];
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4); track2_AR35.Name = "track2_AR35"; track2_AR35.SetAttrs("width2,ColorBlack");

            //FILLRGN(A35=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR35 = FILLRGN(A35 == 1, track1_AR35, track2_AR35); r_AR35.SetAttrs("Brush#70008000"); // green.


            //FILLRGN(A35=0,track1,track2),COLOR800000; 
            FormulaData r2_AR35 = FILLRGN(A35 == 0, track1_AR35, track2_AR35); r2_AR35.SetAttrs("Brush#70800000");

            //track1:IF(A30=1,band5,band6),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6); track1_AR30.Name = "track1_AR30"; track1_AR30.SetAttrs("width2,ColorBlack");


            //track2:IF(A30=1,band6,band5),COLORBLACK,LINETHICK[2];	
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5); track2_AR30.Name = "track2_AR30"; track2_AR30.SetAttrs("width2,ColorBlack");

            //FILLRGN(A30=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR30 = FILLRGN(A30 == 1, track1_AR30, track2_AR30); r_AR30.SetAttrs("Brush#70008000"); // green.

            //FILLRGN(A30=0,track1,track2),COLOR800000; 
            FormulaData r2_AR30 = FILLRGN(A30 == 0, track1_AR30, track2_AR30); r2_AR30.SetAttrs("Brush#70800000");

            //track1:IF(A25=1,band6,band7),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7); track1_AR25.Name = "track1_AR25"; track1_AR25.SetAttrs("width2,ColorBlack");

            //track2:IF(A25=1,band7,band6),COLORBLACK,LINETHICK[2];

            FormulaData track2_AR25 = IF(A25 == 1, band7, band6); track2_AR25.Name = "track2_AR25"; track2_AR25.SetAttrs("width2,ColorBlack");
            //FILLRGN(A25=1,track1,track2),COLOR008000,  COLORGREEN;

            FormulaData r_AR25 = FILLRGN(A25 == 1, track1_AR25, track2_AR25); r_AR25.SetAttrs("Brush#70008000"); // green.

            // FILLRGN(A25=0,track1,track2),COLOR800000;     

            FormulaData r2_AR25 = FILLRGN(A25 == 0, track1_AR25, track2_AR25); r2_AR25.SetAttrs("Brush#70800000");


            //track1:IF(A20=1,band7,band8),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8); track1_AR20.Name = "track1_AR20"; track1_AR20.SetAttrs("width2,ColorBlack");

            //track2:IF(A20=1,band8,band7),COLORBLACK,LINETHICK[2];
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7); track2_AR20.Name = "track2_AR20"; track2_AR20.SetAttrs("width2,ColorBlack");

            // FILLRGN(A20=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR20 = FILLRGN(A20 == 1, track1_AR20, track2_AR20); r_AR20.SetAttrs("Brush#70008000"); // green.

            // FILLRGN(A20=0,track1,track2),COLOR800000; 
            FormulaData r2_AR20 = FILLRGN(A20 == 0, track1_AR20, track2_AR20); r2_AR20.SetAttrs("Brush#70800000");

            // track1:IF(A15=1,band8,band9),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9); track1_AR15.Name = "track1_AR15"; track1_AR15.SetAttrs("width2,ColorBlack");

            //track2:IF(A15=1,band9,band8),COLORBLACK,LINETHICK[2];

            FormulaData track2_AR15 = IF(A15 == 1, band9, band8); track2_AR15.Name = "track2_AR15"; track2_AR15.SetAttrs("width2,ColorBlack");
            //FILLRGN(A15=1,track1,track2),COLOR008000,  COLORGREEN;

            FormulaData r_AR15 = FILLRGN(A15 == 1, track1_AR15, track2_AR15); r_AR15.SetAttrs("Brush#70008000"); // green.


            //FILLRGN(A15=0,track1,track2),COLOR800000; 
            FormulaData r2_AR15 = FILLRGN(A15 == 0, track1_AR15, track2_AR15); r2_AR15.SetAttrs("Brush#70800000");

            //track1:IF(A10=1,band9,band10),COLORBLACK,LINETHICK[2];
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10); track1_AR10.Name = "track1_AR10"; track1_AR10.SetAttrs("width2,ColorBlack");

            //track2:IF(A10=1,band10,band9),COLORBLACK,LINETHICK[2];	
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9); track2_AR10.Name = "track2_AR10"; track2_AR10.SetAttrs("width2,ColorBlack");

            //FILLRGN(A10=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR10 = FILLRGN(A10 == 1, track1_AR10, track2_AR10); r_AR10.SetAttrs("Brush#70008000"); // green.

            //FILLRGN(A10=0,track1,track2),COLOR800000;
            FormulaData r2_AR10 = FILLRGN(A10 == 0, track1_AR10, track2_AR10); r2_AR10.SetAttrs("Brush#70800000");

            //track1:IF(A5=1,band10,band11),COLORBLACK,LINETHICK[2]; 
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11); track1_AR5.Name = "track1_AR5"; track1_AR5.SetAttrs("width2,ColorBlack");

            //track2:IF(A5=1,band11,band10),COLORBLACK,LINETHICK[2];

            FormulaData track2_AR5 = IF(A5 == 1, band11, band10); track2_AR5.Name = "track2_AR5"; track2_AR5.SetAttrs("width2,ColorBlack");

            //FILLRGN(A5=1,track1,track2),COLOR008000,  COLORGREEN;
            FormulaData r_AR5 = FILLRGN(A5 == 1, track1_AR5, track2_AR5); r_AR5.SetAttrs("Brush#70008000"); // green.

            //FILLRGN(A5=0,track1,track2),COLOR800000;


            FormulaData r2_AR5 = FILLRGN(A5 == 0, track1_AR5, track2_AR5); r2_AR5.SetAttrs("Brush#70800000");


            // Each of the twenty track series is passed to SETTEXTVISIBLE with false. Total,
            // TotalA and the fill series are not passed, so they keep whatever the default is.
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);

            // These calls only touch series already built above. They must come after the track
            // assignments and before the return that packages those same objects.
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
            // The A50 pair is the top strip, 90 to 100. With A50 = 1, track1_AR50 is band1 (100)
            // and track2_AR50 is band2 (90); with A50 = 0 the two swap. Because of the swap, the
            // pair always spans the same strip and only the order of the edges changes, while the
            // fill condition picks which brush is drawn.
            SETTEXTVISIBLE(track1_AR50, false);
            SETTEXTVISIBLE(track2_AR50, false);



            // The package lists Total and TotalA first, then four series per flag from A50 down to
            // A5: track1, track2, the fill for flag 1 and the fill for flag 0. Any series left out
            // of this array, such as A, the flags and the bands, is computed but not plotted.
            return new FormulaPackage(new FormulaData[] {
                Total, TotalA,
                track1_AR50, track2_AR50, r_AR50, r2_AR50,
                track1_AR45, track2_AR45, r_AR45, r2_AR45,
                track1_AR40, track2_AR40, r_AR40, r2_AR40,
                track1_AR35, track2_AR35, r_AR35, r2_AR35,
                track1_AR30, track2_AR30, r_AR30, r2_AR30,
                track1_AR25, track2_AR25, r_AR25, r2_AR25,
                track1_AR20, track2_AR20, r_AR20, r2_AR20,
                track1_AR15, track2_AR15, r_AR15, r2_AR15,
                track1_AR10, track2_AR10, r_AR10, r2_AR10,
                track1_AR5, track2_AR5, r_AR5, r2_AR5 }, "");

        }

        #region Friendly Name Mapping


        /// <summary>
        /// A fixed display name with no dependence on the data; the numbers in the class name are
        /// not used by the code.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Bands";
            }
        }

        /// <summary>
        /// Description returns a fixed value and takes nothing from the data provider.
        /// </summary>
        public override string Description
        {
            get
            {
                return "";
            }
        }

        #endregion
    }
    #endregion
}
