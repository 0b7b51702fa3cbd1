/*
 * Builds a chart study that scores how far ten smoothing periods agree on direction and draws that
 * score as a stack of filled strips. Each bar's close is given a sign by comparing it with REF(C,
 * 1); for periods 9, 18, up to 90, the EMA of this signed close is divided by the EMA of the close
 * and scaled by 100. The sign of each ratio becomes a 0/1 flag. The flags are summed into Total,
 * which runs from 0 to 100, and Total is also smoothed into the 3-bar TotalA. Eleven constant
 * levels (100, 90, down to 0) split the pane into ten strips: the 90-bar flag fills the top strip
 * and the 9-bar flag the bottom one. All series are built in Run and returned together in one
 * FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	/// <summary>
	/// The UserCategory attribute files this formula under "HK".
	/// </summary>
	[UserCategory("HK")]
	public class HK_Oracle_Bands_PZO_9_Thru_90 : FormulaBase
    {
        /// <summary>
        /// The constructor does no work; every series is created when Run is called.
        /// </summary>
        public HK_Oracle_Bands_PZO_9_Thru_90()
        {
        }
        /// <summary>
        /// Builds every series from DP and returns them as one package. Each series is derived from
        /// the ones above it, so the steps must run in order: signed close, ratios, flags, band
        /// levels, then the tracks and fills.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any series is built, because C and the indicator calls
            // below read their bars through it.
            this.DataProvider = DP;
            //HK - PZO of any range

            //I=PriceSeries('Close')
            //U=If(I>Reference(I,-1),I,-I)

            FormulaData U = IF((C > REF(C, 1)), C, -C);
            // The signed series is labelled "R", not "U". On a rising bar U is the close (for
            // example 10 after 9.5). On a flat or falling bar U is the negated close (9 after 10
            // gives -9), because the test is a strict greater-than.
            U.Name = "R";


            //PZO5=100*XAverage(U,9)/XAverage(I,9)
            FormulaData PZO5 = 100d * (EMA(U, 9d) / EMA(C, 9d));
            PZO5.Name = "PZO5";
            //PZO10=100*XAverage(U,18)/XAverage(I,18)
            FormulaData PZO10 = 100d * (EMA(U, 18d) / EMA(C, 18d));
            PZO10.Name = "PZO10";
            //PZO15=100*XAverage(U,27)/XAverage(I,27)
            FormulaData PZO15 = 100d * (EMA(U, 27d) / EMA(C, 27d));
            PZO15.Name = "PZO15";
            //PZO20=100*XAverage(U,36)/XAverage(I,36)
            FormulaData PZO20 = 100d * (EMA(U, 36d) / EMA(C, 36d));
            PZO20.Name = "PZO20";
            //PZO25=100*XAverage(U,45)/XAverage(I,45)
            FormulaData PZO25 = 100d * (EMA(U, 45d) / EMA(C, 45d));
            PZO25.Name = "PZO25";
            //PZO30=100*XAverage(U,54)/XAverage(I,54)
            FormulaData PZO30 = 100d * (EMA(U, 54d) / EMA(C, 54d));
            PZO30.Name = "PZO30";
            //PZO35=100*XAverage(U,63)/XAverage(I,63)
            FormulaData PZO35 = 100d * (EMA(U, 63d) / EMA(C, 63d));
            PZO35.Name = "PZO35";
            //PZO40=100*XAverage(U,72)/XAverage(I,72)
            FormulaData PZO40 = 100d * (EMA(U, 72d) / EMA(C, 72d));
            PZO40.Name = "PZO40";
            //PZO45=100*XAverage(U,81)/XAverage(I,81)
            FormulaData PZO45 = 100d * (EMA(U, 81d) / EMA(C, 81d));
            PZO45.Name = "PZO45";
            //PZO50=100*XAverage(U,90)/XAverage(I,90)
            FormulaData PZO50 = 100d * (EMA(U, 90d) / EMA(C, 90d));
            PZO50.Name = "PZO50";


            //Bands: 11 equal bands between 0 and 110
            FormulaData Width = (FormulaData)11d;
            Width.Name = "width";
            FormulaData Lowest = (FormulaData)0d;
            Lowest.Name = "lowest";
            FormulaData Highest = (FormulaData)110d;
            Highest.Name = "highest";

            //BandWidth=(Highest-Lowest)/Width
            FormulaData BandWidth = (Highest - Lowest) / Width;
            BandWidth.Name = "BandWidth";

            // The levels step down from Highest by BandWidth each time: Band1 = 100, Band2 = 90,
            // and so on to Band11 = 0, which is the same as Lowest. The level 110 itself is never
            // drawn.
            FormulaData Band1 = Highest - BandWidth;
            Band1.Name = "band1";
            Band1.SetAttrs("Width2,ColorBlack");
            FormulaData Band2 = Band1 - BandWidth;
            Band2.Name = "band2";
            Band2.SetAttrs("Width2,ColorBlack");
            FormulaData Band3 = Band2 - BandWidth;
            Band3.Name = "band3";
            Band3.SetAttrs("Width2,ColorBlack");
            FormulaData Band4 = Band3 - BandWidth;
            Band4.Name = "band4";
            Band4.SetAttrs("Width2,ColorBlack");
            FormulaData Band5 = Band4 - BandWidth;
            Band5.Name = "band5";
            Band5.SetAttrs("Width2,ColorBlack");
            FormulaData Band6 = Band5 - BandWidth;
            Band6.Name = "band6";
            Band6.SetAttrs("Width2,ColorBlack");
            FormulaData Band7 = Band6 - BandWidth;
            Band7.Name = "band7";
            Band7.SetAttrs("Width2,ColorBlack");
            FormulaData Band8 = Band7 - BandWidth;
            Band8.Name = "band8";
            Band8.SetAttrs("Width2,ColorBlack");
            FormulaData Band9 = Band8 - BandWidth;
            Band9.Name = "band9";
            Band9.SetAttrs("Width2,ColorBlack");
            FormulaData Band10 = Band9 - BandWidth;
            Band10.Name = "band10";
            Band10.SetAttrs("Width2,ColorBlack");
            FormulaData Band11 = Band10 - BandWidth;
            Band11.Name = "band11";
            Band11.SetAttrs("Width2,ColorBlack");

            //Now figure out bullish/bearish bands.
            //first calc "a's".
            //these are calculated depending on PZO.
            //i.e., A5 is dependent on PZO(5),,,,,,A50 is dependent on PZO(50)
            //PZO is range(9 to 90)

            ////A5=if(PZO5>=0,1,0)

            //A5

            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";

            //PZO5
            //EMA(U,9)/EMA(C,9)>=0?

            //yes: 1
            //no : 0

            ////A10=If(PZO10>=0,1,0)

            //A10

            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";

            //PZO10
            //EMA(U,18)/EMA(C,18)>=0?

            //yes: 1
            //no : 0


            ////A15=If(PZO15>=0,1,0)

            //A15

            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";

            //PZO15
            //EMA(U,27)/EMA(C,27)>=0?

            //yes: 1
            //no : 0

            ////A20=If(PZO20>=0,1,0)

            //A20
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";

            //PZO20
            //EMA(U,36)/EMA(C,36)>=0?

            //yes: 1
            //no : 0


            ////A25=If(PZO25>=0,1,0)
            ///
            //A25
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";

            //PZO25
            //EMA(U,45)/EMA(C,45)>=0

            //yes: 1
            //no : 0

            ////A30=If(PZO30>=0,1,0)

            //A30

            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";

            //PZO30
            //EMA(U,54)/EMA(C,54)>=0

            //yes: 1
            //no : 0

            ////A35=If(PZO35>=0,1,0)

            //A35

            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";


            //PZO35
            //EMA(U,63)/EMA(C,63)>=0

            //yes: 1
            //no : 0

            ////A40=If(PZO40>=0,1,0)

            //A40
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";


            //PZO40
            //EMA(U,72)/EMA(C,72)>=0

            //yes: 1
            //no : 0

            ////A45=If(PZO45>=0,1,0)

            //A45

            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";

            //PZO45
            //EMA(U,81)/EMA(C,81)>=0

            //yes: 1
            //no : 0


            ////A50=If(PZO50>=0,1,0)
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";


            //PZO50
            //EMA(U,90)/EMA(C,90)>=0

            //yes: 1
            //no : 0


            //Total=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            // Total and TotalA are returned first in the package.
            Total.SetAttrs("Width2,ColorBlack");



            ////TotalA=Average(Total,3)
            ///
            FormulaData TotalA = MA(Total, 3);

            // TotalA is the 3-bar MA of Total. For Totals of 60, 70 and 80 it is 70, so it can
            // take values between the steps of 10.
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            //A50 denotes bullish or bearish for the top band.
            //T1 = If A50 is 1 band1 else band2
            //T2 = If A50 is 1 band2 else band1
            //FillRGN(condition, x, y)

            //Band50US
            //A50
            FormulaData T1 = IF(A50 == 1, Band1, Band2);
            T1.Name = "track1_AR50";
            T1.SetAttrs("width2,ColorBlack");
            //Band50DS
            //A50
            FormulaData T2 = IF(A50 == 1, Band2, Band1);
            T2.Name = "track2_AR50";
            T2.SetAttrs("width2,ColorBlack");

            // The two fills use opposite conditions, and A50 is only ever 0 or 1. Each bar of the
            // top strip therefore gets exactly one of the two brushes, filled between T1 and T2.
            FormulaData T_H1 = FILLRGN(A50 == 1, T1, T2);
            T_H1.SetAttrs("Brush#70008000");
            FormulaData T_L1 = FILLRGN(A50 == 0, T1, T2);
            T_L1.SetAttrs("Brush#70800000");

            //Band45US

            FormulaData T3 = IF(A45 == 1, Band2, Band3);

            // The 81-bar flag A45 controls the second strip, between Band2 (90) and Band3 (80),
            // using the same swap-and-fill pattern as the top strip.
            T3.Name = "track1_AR45";
            T3.SetAttrs("width2,ColorBlack");

            //Band45DS
            FormulaData T4 = IF(A45 == 1, Band3, Band2);

            T4.Name = "track2_AR45";
            T4.SetAttrs("width2,ColorBlack");

            FormulaData T_H2 = FILLRGN(A45 == 1, T3, T4);
            T_H2.SetAttrs("Brush#70008000");
            FormulaData T_L2 = FILLRGN(A45 == 0, T3, T4);
            T_L2.SetAttrs("Brush#70800000");


            //Band40US
            FormulaData T5 = IF((A40 == 1), Band3, Band4);
            // The 72-bar flag A40 controls the strip between 80 and 70.
            T5.Name = "track1_AR40";
            T5.SetAttrs("width2,ColorBlack");
            //Band40DS
            FormulaData T6 = IF((A40 == 1), Band4, Band3);
            T6.Name = "track2_AR40";
            T6.SetAttrs("width2,ColorBlack");


            // T_HEIKIN_ASU_L1 holds the A40 == 1 fill and T_HEIKIN_ASU_H1 the A40 == 0 fill. The
            // brush strings match those of the strips above, so the shading rule is the same; only
            // the names differ.
            FormulaData T_HEIKIN_ASU_L1 = FILLRGN(A40 == 1, T5, T6);
            T_HEIKIN_ASU_L1.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_ASU_H1 = FILLRGN(A40 == 0, T5, T6);
            T_HEIKIN_ASU_H1.SetAttrs("Brush#70800000");

            //Band35US
            FormulaData T7 = IF((A35 == 1), Band4, Band5);
            // The 63-bar flag A35 controls the strip between 70 and 60.
            T7.Name = "track1_AR35";
            T7.SetAttrs("width2,ColorBlack");
            //Band35DS
            FormulaData T8 = IF((A35 == 1), Band5, Band4);
            T8.Name = "track2_AR35";
            T8.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L2 = FILLRGN(A35 == 1, T7, T8);
            T_HEIKIN_BSU_L2.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H2 = FILLRGN(A35 == 0, T7, T8);
            T_HEIKIN_BSU_H2.SetAttrs("Brush#70800000");


            //Band30US
            FormulaData T9 = IF((A30 == 1), Band5, Band6);
            // The 54-bar flag A30 controls the strip between 60 and 50.
            T9.Name = "track1_AR30";
            T9.SetAttrs("width2,ColorBlack");
            //Band30DS
            FormulaData T10 = IF((A30 == 1), Band6, Band5);
            T10.Name = "track2_AR30";
            T10.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L3 = FILLRGN(A30 == 1, T9, T10);
            T_HEIKIN_BSU_L3.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H3 = FILLRGN(A30 == 0, T9, T10);
            T_HEIKIN_BSU_H3.SetAttrs("Brush#70800000");


            //Band25US
            FormulaData T11 = IF((A25 == 1), Band6, Band7);
            // The 45-bar flag A25 controls the strip between 50 and 40.
            T11.Name = "track1_AR25";
            T11.SetAttrs("width2,ColorBlack");
            //Band25DS
            FormulaData T12 = IF((A25 == 1), Band7, Band6);
            T12.Name = "track2_AR25";
            T12.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L4 = FILLRGN(A25 == 1, T11, T12);
            T_HEIKIN_BSU_L4.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H4 = FILLRGN(A25 == 0, T11, T12);
            T_HEIKIN_BSU_H4.SetAttrs("Brush#70800000");


            //Band20US
            FormulaData T13 = IF((A20 == 1), Band7, Band8);
            // The 36-bar flag A20 controls the strip between 40 and 30.
            T13.Name = "track1_AR20";
            T13.SetAttrs("width2,ColorBlack");
            //Band20DS
            FormulaData T14 = IF((A20 == 1), Band8, Band7);
            T14.Name = "track2_AR20";
            T14.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L5 = FILLRGN(A20 == 1, T13, T14);
            T_HEIKIN_BSU_L5.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H5 = FILLRGN(A20 == 0, T13, T14);
            T_HEIKIN_BSU_H5.SetAttrs("Brush#70800000");

            //Band15US
            FormulaData T15 = IF((A15 == 1), Band8, Band9);
            // The 27-bar flag A15 controls the strip between 30 and 20.
            T15.Name = "track1_AR15";
            T15.SetAttrs("width2,ColorBlack");
            //Band15DS
            FormulaData T16 = IF((A15 == 1), Band9, Band8);
            T16.Name = "track2_AR15";
            T16.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L6 = FILLRGN(A15 == 1, T15, T16);
            T_HEIKIN_BSU_L6.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H6 = FILLRGN(A15 == 0, T15, T16);
            T_HEIKIN_BSU_H6.SetAttrs("Brush#70800000");

            //Band10US
            FormulaData T17 = IF((A10 == 1), Band9, Band10);
            // The 18-bar flag A10 controls the strip between 20 and 10.
            T17.Name = "track1_AR10";
            T17.SetAttrs("width2,ColorBlack");
            //Band10DS
            FormulaData T18 = IF((A10 == 1), Band10, Band9);
            T18.Name = "track2_AR10";
            T18.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L7 = FILLRGN(A10 == 1, T17, T18);
            T_HEIKIN_BSU_L7.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H7 = FILLRGN(A10 == 0, T17, T18);
            T_HEIKIN_BSU_H7.SetAttrs("Brush#70800000");

            //Band5US
            FormulaData T19 = IF((A5 == 1), Band10, Band11);
            // The shortest period (9 bars, flag A5) controls the bottom strip, between Band10 (10)
            // and Band11 (0). The strips are ordered so that longer periods sit higher in the
            // stack.
            T19.Name = "track1_AR5";
            T19.SetAttrs("width2,ColorBlack");
            //Band5DS
            FormulaData T20 = IF((A5 == 1), Band11, Band10);
            T20.Name = "track2_AR5";
            T20.SetAttrs("width2,ColorBlack");

            FormulaData T_HEIKIN_BSU_L8 = FILLRGN(A5 == 1, T19, T20);
            T_HEIKIN_BSU_L8.SetAttrs("Brush#70008000");
            FormulaData T_HEIKIN_BSU_H8 = FILLRGN(A5 == 0, T19, T20);
            T_HEIKIN_BSU_H8.SetAttrs("Brush#70800000");

            // Text display is turned off for all twenty track series, from the bottom strip up to
            // the top. The bands' tracks are only there to bound the fills.
            SETTEXTVISIBLE(T19, false);
            SETTEXTVISIBLE(T20, false);

            SETTEXTVISIBLE(T17, false);
            SETTEXTVISIBLE(T18, false);

            SETTEXTVISIBLE(T15, false);
            SETTEXTVISIBLE(T16, false);

            SETTEXTVISIBLE(T13, false);
            SETTEXTVISIBLE(T14, false);

            SETTEXTVISIBLE(T11, false);
            SETTEXTVISIBLE(T12, false);

            SETTEXTVISIBLE(T9, false);
            SETTEXTVISIBLE(T10, false);

            SETTEXTVISIBLE(T7, false);
            SETTEXTVISIBLE(T8, false);

            SETTEXTVISIBLE(T5, false);
            SETTEXTVISIBLE(T6, false);

            SETTEXTVISIBLE(T3, false);
            SETTEXTVISIBLE(T4, false);

            SETTEXTVISIBLE(T1, false);
            SETTEXTVISIBLE(T2, false);

            // The package lists Total and TotalA first, then each strip from top to bottom as its
            // two tracks followed by its two fills. The raw ratios, the flags and Band1 to Band11
            // are not included; they are only used to compute the returned series.
            return new FormulaPackage(new FormulaData[]
            {
            Total,
            TotalA,
            T1,
            T2,
            T_H1,
            T_L1,
            T3,
            T4,
            T_H2,
            T_L2,
            T5,
            T6,
            T_HEIKIN_ASU_L1,
            T_HEIKIN_ASU_H1,
            T7,
            T8,
            T_HEIKIN_BSU_L2,
            T_HEIKIN_BSU_H2,
            T9,
            T10,
            T_HEIKIN_BSU_L3,
            T_HEIKIN_BSU_H3,
            T11,
            T12,
            T_HEIKIN_BSU_L4,
            T_HEIKIN_BSU_H4,
            T13,
            T14,
            T_HEIKIN_BSU_L5,
            T_HEIKIN_BSU_H5,
            T15,
            T16,
            T_HEIKIN_BSU_L6,
            T_HEIKIN_BSU_H6,
            T17,
            T18,
            T_HEIKIN_BSU_L7,
            T_HEIKIN_BSU_H7,
            T19,
            T20,
            T_HEIKIN_BSU_L8,
            T_HEIKIN_BSU_H8
            }, "");
        }
        //Total is (A5+A10+A15...+A50)*10
        //TotalA is Total averaged over 3
        public override string LongName { get { return "Bands"; } }
        /// <summary>
        /// The study is listed under the long name "Bands" and has an empty description.
        /// </summary>
        public override string Description { get { return ""; } }
    }
}
