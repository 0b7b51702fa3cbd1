/*
 * Computes a breadth indicator from closing prices. Each bar's close is signed by whether it rose
 * from the prior close. The ratio of that signed series' EMA to the close's EMA is then taken at
 * ten periods, from 11 to 110 in steps of 11. Each ratio becomes a 1 when non-negative or a 0
 * otherwise, and the flags are summed into a 0–100 score with a 3-bar average. The flags are also
 * drawn as ten stacked strips, one per period, each filled according to its flag. All of this
 * happens in one pass through Run, which sets the data provider before reading any price series
 * and returns the score, its average and every strip series in one package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Chart formula filed under the "HK" category. It has no parameters and no fields of its own,
    /// so every output is derived again from the provider on each Run call.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_11_Thru_110 : FormulaBase
    {
        /// <summary>
        /// No setup is needed here, because all input arrives through the provider passed to Run.
        /// </summary>
        public HK_Oracle_Bands_PZO_11_Thru_110()
        {
        }

        /// <summary>
        /// Builds every output series from the provider's close series C and returns them together.
        /// The Name and SetAttrs calls only label and style each series for the host; they do not
        /// change any computed value.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // C and the indicator functions below read through this provider, so it must be
            // assigned before any of them is used.
            this.DataProvider = DP;
            // Signed close: +C when the close is strictly above the previous bar's close,
            // otherwise -C, so an unchanged close counts as a down bar. For example, closes 10
            // then 11 give R = 11, while 11 then 11 give R = -11.
            FormulaData R = IF((this.C > REF(this.C, 1d)), this.C, -this.C);
            R.Name = "R";

            // Percent ratio of the EMA of signed closes to the EMA of closes. With positive
            // prices, its sign shows whether up-closes outweigh down-closes over the period. This
            // one uses period 11; the nine that follow use 22 through 110, each 11 more than the
            // last.
            FormulaData PZO5 =
                (FormulaData)100d * (EMA(R, 11d) / EMA(this.C, 11d));
            PZO5.Name = "PZO5";
            FormulaData PZO10 =
                (FormulaData)100d * (EMA(R, 22d) / EMA(this.C, 22d));
            PZO10.Name = "PZO10";
            FormulaData PZO15 =
                (FormulaData)100d * (EMA(R, 33d) / EMA(this.C, 33d));
            PZO15.Name = "PZO15";
            FormulaData PZO20 =
                (FormulaData)100d * (EMA(R, 44d) / EMA(this.C, 44d));
            PZO20.Name = "PZO20";
            FormulaData PZO25 =
                (FormulaData)100d * (EMA(R, 55d) / EMA(this.C, 55d));
            PZO25.Name = "PZO25";
            FormulaData PZO30 =
                (FormulaData)100d * (EMA(R, 66d) / EMA(this.C, 66d));
            PZO30.Name = "PZO30";
            FormulaData PZO35 =
                (FormulaData)100d * (EMA(R, 77d) / EMA(this.C, 77d));
            PZO35.Name = "PZO35";
            FormulaData PZO40 =
                (FormulaData)100d * (EMA(R, 88d) / EMA(this.C, 88d));
            PZO40.Name = "PZO40";
            FormulaData PZO45 =
                (FormulaData)100d * (EMA(R, 99d) / EMA(this.C, 99d));
            PZO45.Name = "PZO45";
            // Longest period, 110, which together with 11 gives the 11–110 range in the class
            // name.
            FormulaData PZO50 =
                (FormulaData)100d * (EMA(R, 110d) / EMA(this.C, 110d));
            PZO50.Name = "PZO50";
            // width, lowest and highest are fixed constants that lay out the strip grid; they do
            // not depend on prices.
            FormulaData width = (FormulaData)11d;
            width.Name = "width";
            FormulaData lowest = (FormulaData)0d;
            lowest.Name = "lowest";
            FormulaData highest = (FormulaData)110d;
            highest.Name = "highest";
            // (110 - 0) / 11 = 10, so every strip is 10 units tall.
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // Band levels step down by BandWidth from 100: band1 = 100, band2 = 90, down to band11
            // = 0. That gives ten strips between consecutive bands, exactly covering Total's 0–100
            // range.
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
            // Lowest edge, 100 - 10 × 10 = 0, which closes the grid at the bottom.
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // Flag is 1 when the ratio is zero or positive and 0 when it is negative, so a ratio
            // of exactly zero counts with the positive side.
            FormulaData A5 = IF((PZO5 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A5.Name = "A5";
            FormulaData A10 = IF((PZO10 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A10.Name = "A10";
            FormulaData A15 = IF((PZO15 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A15.Name = "A15";
            FormulaData A20 = IF((PZO20 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A20.Name = "A20";
            FormulaData A25 = IF((PZO25 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A25.Name = "A25";
            FormulaData A30 = IF((PZO30 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A30.Name = "A30";
            FormulaData A35 = IF((PZO35 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A35.Name = "A35";
            FormulaData A40 = IF((PZO40 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A40.Name = "A40";
            FormulaData A45 = IF((PZO45 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A45.Name = "A45";
            FormulaData A50 = IF((PZO50 >= (FormulaData)0d), (FormulaData)1d, (FormulaData)0d);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 give a score from 0 to 100 in steps of 10. For example, seven
            // non-negative ratios give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * (FormulaData)10d;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Averages the score over three bars. For example, scores of 70, 80 and 90 give 80.
            FormulaData TotalA = MA(Total, 3d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The 110-period flag A50 owns the top strip, between band1 (100) and band2 (90). When
            // the flag is 1, track1 is the upper edge and track2 the lower; when it is 0 the pair
            // swaps. The two tracks therefore always bound the same strip, while their order
            // reflects the flag.
            FormulaData track1_AR50 = IF((A50 == (FormulaData)1d), band1, band2);
            track1_AR50.Name = "track1_AR50";
            track1_AR50.SetAttrs("width2,ColorBlack");
            // Mirror of track1, taking the other band in each case so that the pair never
            // collapses onto one level.
            FormulaData track2_AR50 = IF((A50 == (FormulaData)1d), band2, band1);
            track2_AR50.Name = "track2_AR50";
            track2_AR50.SetAttrs("width2,ColorBlack");
            // Fill for bars where A50 is 1, drawn with one brush. The next fill covers bars where
            // A50 is 0 with a different brush. Since the flag is built only from 1 or 0, at most
            // one of the two fills applies on any bar.
            FormulaData fILLRGN_AR_50_I_ = base.FILLRGN((A50 == (FormulaData)1d), track1_AR50, track2_AR50);
            fILLRGN_AR_50_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_50_D_ = base.FILLRGN((A50 == (FormulaData)0d), track1_AR50, track2_AR50);
            fILLRGN_AR_50_D_.SetAttrs("Brush#70800000");
            // Same pattern one strip lower, for the 99-period flag A45 between band2 (90) and
            // band3 (80). Each following block moves down one band and to the next shorter period.
            FormulaData track1_AR45 = IF((A45 == (FormulaData)1d), band2, band3);
            track1_AR45.Name = "track1_AR45";
            track1_AR45.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR45 = IF((A45 == (FormulaData)1d), band3, band2);
            track2_AR45.Name = "track2_AR45";
            track2_AR45.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_45_I_ = base.FILLRGN((A45 == (FormulaData)1d), track1_AR45, track2_AR45);
            fILLRGN_AR_45_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_45_D_ = base.FILLRGN((A45 == (FormulaData)0d), track1_AR45, track2_AR45);
            fILLRGN_AR_45_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR40 = IF((A40 == (FormulaData)1d), band3, band4);
            track1_AR40.Name = "track1_AR40";
            track1_AR40.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR40 = IF((A40 == (FormulaData)1d), band4, band3);
            track2_AR40.Name = "track2_AR40";
            track2_AR40.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_40_I_ = base.FILLRGN((A40 == (FormulaData)1d), track1_AR40, track2_AR40);
            fILLRGN_AR_40_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_40_D_ = base.FILLRGN((A40 == (FormulaData)0d), track1_AR40, track2_AR40);
            fILLRGN_AR_40_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR35 = IF((A35 == (FormulaData)1d), band4, band5);
            track1_AR35.Name = "track1_AR35";
            track1_AR35.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR35 = IF((A35 == (FormulaData)1d), band5, band4);
            track2_AR35.Name = "track2_AR35";
            track2_AR35.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_35_I_ = base.FILLRGN((A35 == (FormulaData)1d), track1_AR35, track2_AR35);
            fILLRGN_AR_35_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_35_D_ = base.FILLRGN((A35 == (FormulaData)0d), track1_AR35, track2_AR35);
            fILLRGN_AR_35_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR30 = IF((A30 == (FormulaData)1d), band5, band6);
            track1_AR30.Name = "track1_AR30";
            track1_AR30.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR30 = IF((A30 == (FormulaData)1d), band6, band5);
            track2_AR30.Name = "track2_AR30";
            track2_AR30.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_30_I_ = base.FILLRGN((A30 == (FormulaData)1d), track1_AR30, track2_AR30);
            fILLRGN_AR_30_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_30_D_ = base.FILLRGN((A30 == (FormulaData)0d), track1_AR30, track2_AR30);
            fILLRGN_AR_30_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR25 = IF((A25 == (FormulaData)1d), band6, band7);
            track1_AR25.Name = "track1_AR25";
            track1_AR25.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR25 = IF((A25 == (FormulaData)1d), band7, band6);
            track2_AR25.Name = "track2_AR25";
            track2_AR25.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_25_I_ = base.FILLRGN((A25 == (FormulaData)1d), track1_AR25, track2_AR25);
            fILLRGN_AR_25_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_25_D_ = base.FILLRGN((A25 == (FormulaData)0d), track1_AR25, track2_AR25);
            fILLRGN_AR_25_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR20 = IF((A20 == (FormulaData)1d), band7, band8);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR20 = IF((A20 == (FormulaData)1d), band8, band7);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_20_I_ = base.FILLRGN((A20 == (FormulaData)1d), track1_AR20, track2_AR20);
            fILLRGN_AR_20_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_20_D_ = base.FILLRGN((A20 == (FormulaData)0d), track1_AR20, track2_AR20);
            fILLRGN_AR_20_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR15 = IF((A15 == (FormulaData)1d), band8, band9);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR15 = IF((A15 == (FormulaData)1d), band9, band8);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_15_I_ = base.FILLRGN((A15 == (FormulaData)1d), track1_AR15, track2_AR15);
            fILLRGN_AR_15_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_15_D_ = base.FILLRGN((A15 == (FormulaData)0d), track1_AR15, track2_AR15);
            fILLRGN_AR_15_D_.SetAttrs("Brush#70800000");
            FormulaData track1_AR10 = IF((A10 == (FormulaData)1d), band9, band10);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR10 = IF((A10 == (FormulaData)1d), band10, band9);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_10_I_ = base.FILLRGN((A10 == (FormulaData)1d), track1_AR10, track2_AR10);
            fILLRGN_AR_10_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_10_D_ = base.FILLRGN((A10 == (FormulaData)0d), track1_AR10, track2_AR10);
            fILLRGN_AR_10_D_.SetAttrs("Brush#70800000");
            // Bottom strip: the 11-period flag A5 between band10 (10) and band11 (0), so the
            // fastest period sits lowest and the slowest at the top.
            FormulaData track1_AR5 = IF((A5 == (FormulaData)1d), band10, band11);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs("width2,ColorBlack");
            FormulaData track2_AR5 = IF((A5 == (FormulaData)1d), band11, band10);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs("width2,ColorBlack");
            FormulaData fILLRGN_AR_5_I_ = base.FILLRGN((A5 == (FormulaData)1d), track1_AR5, track2_AR5);
            fILLRGN_AR_5_I_.SetAttrs("Brush#70008000");
            FormulaData fILLRGN_AR_5_D_ = base.FILLRGN((A5 == (FormulaData)0d), track1_AR5, track2_AR5);
            fILLRGN_AR_5_D_.SetAttrs("Brush#70800000");
            // Text visibility is switched off for all twenty track series. Total and TotalA are
            // not passed here and keep their default setting.
            base.SETTEXTVISIBLE(track1_AR5, false);
            base.SETTEXTVISIBLE(track2_AR5, false);
            base.SETTEXTVISIBLE(track1_AR10, false);
            base.SETTEXTVISIBLE(track2_AR10, false);
            base.SETTEXTVISIBLE(track1_AR15, false);
            base.SETTEXTVISIBLE(track2_AR15, false);
            base.SETTEXTVISIBLE(track1_AR20, false);
            base.SETTEXTVISIBLE(track2_AR20, false);
            base.SETTEXTVISIBLE(track1_AR25, false);
            base.SETTEXTVISIBLE(track2_AR25, false);
            base.SETTEXTVISIBLE(track1_AR30, false);
            base.SETTEXTVISIBLE(track2_AR30, false);
            base.SETTEXTVISIBLE(track1_AR35, false);
            base.SETTEXTVISIBLE(track2_AR35, false);
            base.SETTEXTVISIBLE(track1_AR40, false);
            base.SETTEXTVISIBLE(track2_AR40, false);
            base.SETTEXTVISIBLE(track1_AR45, false);
            base.SETTEXTVISIBLE(track2_AR45, false);
            base.SETTEXTVISIBLE(track1_AR50, false);
            base.SETTEXTVISIBLE(track2_AR50, false);
            // Output order is the score, its average, then each strip's two tracks and two fills,
            // running from the top strip (period 110) down to the bottom (period 11). R, the
            // ratios, the flags and the bands are not included; they serve only as inputs to these
            // outputs.
            return new FormulaPackage(new FormulaData[]
            {
                Total,
                TotalA,
                track1_AR50,
                track2_AR50,
                fILLRGN_AR_50_I_,
                fILLRGN_AR_50_D_,
                track1_AR45,
                track2_AR45,
                fILLRGN_AR_45_I_,
                fILLRGN_AR_45_D_,
                track1_AR40,
                track2_AR40,
                fILLRGN_AR_40_I_,
                fILLRGN_AR_40_D_,
                track1_AR35,
                track2_AR35,
                fILLRGN_AR_35_I_,
                fILLRGN_AR_35_D_,
                track1_AR30,
                track2_AR30,
                fILLRGN_AR_30_I_,
                fILLRGN_AR_30_D_,
                track1_AR25,
                track2_AR25,
                fILLRGN_AR_25_I_,
                fILLRGN_AR_25_D_,
                track1_AR20,
                track2_AR20,
                fILLRGN_AR_20_I_,
                fILLRGN_AR_20_D_,
                track1_AR15,
                track2_AR15,
                fILLRGN_AR_15_I_,
                fILLRGN_AR_15_D_,
                track1_AR10,
                track2_AR10,
                fILLRGN_AR_10_I_,
                fILLRGN_AR_10_D_,
                track1_AR5,
                track2_AR5,
                fILLRGN_AR_5_I_,
                fILLRGN_AR_5_D_
            }, "");
        }

        /// <summary>
        /// Display name the host shows for this formula.
        /// </summary>
        public override string LongName
        {
            get { return "Bands"; }
        }

        /// <summary>
        /// Description text is empty.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }
    }
}
