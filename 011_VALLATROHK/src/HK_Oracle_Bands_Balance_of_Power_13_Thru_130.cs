/*
 * Builds a chart indicator from open, high, low and close prices by scoring each bar's
 * close-versus-open position within its range, smoothing that score with ten EMAs whose periods
 * run from 13 to 130 in steps of 13, and turning each EMA's sign into a 0-or-1 flag. The flags are
 * summed into a 0–100 line with a three-bar average, and each flag also drives its own horizontal
 * strip between two fixed band levels, filled with one brush when the flag is 1 and another when
 * it is 0. All series are built in order inside Run and returned together as one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category attribute groups this formula under "HK" wherever the host lists formulas by
    /// category.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Balance_of_Power_13_Thru_130 : FormulaBase
    {
        public HK_Oracle_Bands_Balance_of_Power_13_Thru_130() : base()
        {
        }

        /// <summary>
        /// Every output is recomputed from the supplied provider on each call; no state is kept
        /// between runs apart from the DataProvider property set at the top.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before any other step, so every series built below is computed against this
            // provider.
            DataProvider = DP;

            // Bar range with a floor: a bar where high equals low would divide by zero in every
            // ratio below, so its range becomes 0.00001 instead.
            FormulaData THL = IF(H-L == 0, 0.00001, H-L);
            THL.Name = "THL";
            // Bull and bear ratios pair up so each pair sums to at most one range: for O=10, H=12,
            // L=8, C=11, THL=4, BuRBoO=0.5 and BeRBoO=0.5.
            FormulaData BuRBoO = (H-O)/THL;
            BuRBoO.Name = "BuRBoO";
            FormulaData BeRBoO = (O-L)/THL;
            BeRBoO.Name = "BeRBoO";
            // Continuing the example, BuRBoC=(11-8)/4=0.75 and BeRBoC=(12-11)/4=0.25.
            FormulaData BuRBoC = (C-L)/THL;
            BuRBoC.Name = "BuRBoC";
            FormulaData BeRBoC = (H-C)/THL;
            BeRBoC.Name = "BeRBoC";
            // Only one of the two body ratios is nonzero on a bar; when close equals open both are
            // 0, since C>O is false and O-C is 0.
            FormulaData BuRBoOC = IF(C>O, (C-O)/THL, 0);
            BuRBoOC.Name = "BuRBoOC";
            FormulaData BeRBoOC = IF(C>O, 0, (O-C)/THL);
            BeRBoOC.Name = "BeRBoOC";

            // The terms simplify algebraically to (C-O)/THL, so BOP ranges from -1 to 1 for a real
            // range; the example gives (1.5-0.75)/3=0.25=(11-10)/4. A zero-range bar with O equal
            // to C scores 0.
            FormulaData BOP = (BuRBoO+BuRBoC+BuRBoOC) / 3 -
                       (BeRBoO+BeRBoC+BeRBoOC) / 3;
            BOP.Name = "BOP";

            // Each flag is 1 when its EMA of BOP is zero or positive, so a neutral average counts
            // as bullish; the suffix numbers 5 through 50 are names only, while the periods are
            // 13, 26, ... 130.
            FormulaData A5 = IF(EMA(BOP, 13) >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(EMA(BOP, 26) >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(EMA(BOP, 39) >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(EMA(BOP, 52) >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(EMA(BOP, 65) >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(EMA(BOP, 78) >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(EMA(BOP, 91) >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(EMA(BOP, 104) >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(EMA(BOP, 117) >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(EMA(BOP, 130) >= 0, 1, 0);
            A50.Name = "A50";

            // Ten 0-or-1 flags times 10 gives 0 to 100 in steps of 10, e.g. seven non-negative
            // EMAs give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width3,ColorBlack");

            // Three-bar simple average of Total, so it can take values between the steps, such as
            // (70+80+80)/3≈76.7.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width3,ColorRed");

            // Constant reference line at 50, the midpoint of Total's range.
            FormulaData p_1 = 50;
            p_1.SetAttrs(" Color#FF000000,Width2,Label50");

            // Eleven bands over 0 to 110 gives BandWidth=(110-0)/11=10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest-lowest)/width;
            BandWidth.Name = "BandWidth";

            // Each band steps down by BandWidth from the one above: band1=100, band2=90, and so on
            // down to band11=0, so ten strips 10 units tall sit between them.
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

            // AR50
            FormulaData track1_AR50 = IF(A50 == 1, band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR50 = IF(A50 == 1, band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Two fills per strip with opposite conditions on the same pair of tracks, so on any
            // bar exactly one of them applies and the strip takes that fill's brush.
            FormulaData FillRGN1 = FILLRGN((A50 == 1), track1_AR50, track2_AR50);
            FillRGN1.SetAttrs("Brush#70008000");
            FormulaData FillRGN2 = FILLRGN((A50 == 0), track1_AR50, track2_AR50);
            FillRGN2.SetAttrs("Brush#70800000");

            // AR45
            FormulaData track1_AR45 = IF(A45 == 1, band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF(A45 == 1, band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN3 = FILLRGN((A45 == 1), track1_AR45, track2_AR45);
            FillRGN3.SetAttrs("Brush#70008000");
            FormulaData FillRGN4 = FILLRGN((A45 == 0), track1_AR45, track2_AR45);
            FillRGN4.SetAttrs("Brush#70800000");

            // AR40
            FormulaData track1_AR40 = IF(A40 == 1, band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF(A40 == 1, band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN5 = FILLRGN((A40 == 1), track1_AR40, track2_AR40);
            FillRGN5.SetAttrs("Brush#70008000");
            FormulaData FillRGN6 = FILLRGN((A40 == 0), track1_AR40, track2_AR40);
            FillRGN6.SetAttrs("Brush#70800000");

            // AR35
            FormulaData track1_AR35 = IF(A35 == 1, band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF(A35 == 1, band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN7 = FILLRGN((A35 == 1), track1_AR35, track2_AR35);
            FillRGN7.SetAttrs("Brush#70008000");
            FormulaData FillRGN8 = FILLRGN((A35 == 0), track1_AR35, track2_AR35);
            FillRGN8.SetAttrs("Brush#70800000");

            // AR30
            FormulaData track1_AR30 = IF(A30 == 1, band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF(A30 == 1, band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN9 = FILLRGN((A30 == 1), track1_AR30, track2_AR30);
            FillRGN9.SetAttrs("Brush#70008000");
            FormulaData FillRGN10 = FILLRGN((A30 == 0), track1_AR30, track2_AR30);
            FillRGN10.SetAttrs("Brush#70800000");

            // AR25
            FormulaData track1_AR25 = IF(A25 == 1, band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF(A25 == 1, band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN11 = FILLRGN((A25 == 1), track1_AR25, track2_AR25);
            FillRGN11.SetAttrs("Brush#70008000");
            FormulaData FillRGN12 = FILLRGN((A25 == 0), track1_AR25, track2_AR25);
            FillRGN12.SetAttrs("Brush#70800000");

            // AR20
            FormulaData track1_AR20 = IF(A20 == 1, band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF(A20 == 1, band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN13 = FILLRGN((A20 == 1), track1_AR20, track2_AR20);
            FillRGN13.SetAttrs("Brush#70008000");
            FormulaData FillRGN14 = FILLRGN((A20 == 0), track1_AR20, track2_AR20);
            FillRGN14.SetAttrs("Brush#70800000");

            // AR15
            FormulaData track1_AR15 = IF(A15 == 1, band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF(A15 == 1, band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN15 = FILLRGN((A15 == 1), track1_AR15, track2_AR15);
            FillRGN15.SetAttrs("Brush#70008000");
            FormulaData FillRGN16 = FILLRGN((A15 == 0), track1_AR15, track2_AR15);
            FillRGN16.SetAttrs("Brush#70800000");

            // AR10
            FormulaData track1_AR10 = IF(A10 == 1, band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF(A10 == 1, band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN17 = FILLRGN((A10 == 1), track1_AR10, track2_AR10);
            FillRGN17.SetAttrs("Brush#70008000");
            FormulaData FillRGN18 = FILLRGN((A10 == 0), track1_AR10, track2_AR10);
            FillRGN18.SetAttrs("Brush#70800000");

            // AR5
            FormulaData track1_AR5 = IF(A5 == 1, band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF(A5 == 1, band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData FillRGN19 = FILLRGN((A5 == 1), track1_AR5, track2_AR5);
            FillRGN19.SetAttrs("Brush#70008000");
            FormulaData FillRGN20 = FILLRGN((A5 == 0), track1_AR5, track2_AR5);
            FillRGN20.SetAttrs("Brush#70800000");

            // Called with false for all twenty track series, leaving only Total, TotalA and the 50
            // line out of this call.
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

            // Output order is the two Total lines, the 50 line, then for each strip from top to
            // bottom its two tracks followed by its two fills; fills come after the tracks they
            // reference.
            return new FormulaPackage(new FormulaData[] { 
                Total, TotalA, p_1, track1_AR50, track2_AR50, FillRGN1, FillRGN2, track1_AR45, track2_AR45, FillRGN3,
                FillRGN4, track1_AR40, track2_AR40, FillRGN5, FillRGN6, track1_AR35, track2_AR35, FillRGN7, FillRGN8, track1_AR30, 
                track2_AR30, FillRGN9, FillRGN10, track1_AR25, track2_AR25, FillRGN11, FillRGN12, track1_AR20, track2_AR20, FillRGN13,
                FillRGN14, track1_AR15, track2_AR15, FillRGN15, FillRGN16, track1_AR10, track2_AR10, FillRGN17, FillRGN18, track1_AR5, 
                track2_AR5, FillRGN19, FillRGN20 
            }, "");
        }

        /// <summary>
        /// Defines how this function will appear in formula lists within Edge Ratio
        /// </summary>
        public override string LongName
        {
            // Returned as the formula's long name; Description below returns an empty string.
            get { return "Bands"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
