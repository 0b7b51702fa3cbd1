/*
 * Turns a price series into a chart of stacked horizontal strips. For twenty periods from 5 to 100
 * in steps of 5, it takes PDI minus MDI of HIGH, LOW and CLOSE and reduces each result to a 0/1
 * flag that is 1 when the difference is zero or above. The flags are summed into Total, a count
 * from 0 to 20. A fixed scale from 42 down to -2 is cut into 2-unit bands, and each flag owns one
 * strip, from the longest period at the top (40 to 38) to the shortest at the bottom (2 to 0). One
 * more strip, from 0 to -2, follows whether Total is at least REF(Total, 1). Every series is built
 * in one pass inside Run and returned as one FormulaPackage, listed from the top strip down.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    /// <summary>
    /// The class declares no fields, so all state lives in locals of Run and each call rebuilds
    /// every series from the provider it is given.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_20_DI_Osc_5_Thru_100_Bands : FormulaBase
    {
        /// <summary>
        /// Fixed display name for the formula; it does not depend on any input or instance data.
        /// </summary>
        public override string LongName => "Bands";

        /// <summary>
        /// Verbatim string literal that is empty, so the formula carries no description text.
        /// </summary>
        public override string Description => @"";

        /// <summary>
        /// Only chains to the FormulaBase constructor; there is nothing to set up because the class
        /// holds no fields.
        /// </summary>
        public HK_Oracle_Bands_20_DI_Osc_5_Thru_100_Bands() : base()
        {
        }

        /// <summary>
        /// Builds the whole chart from DP and returns 84 series, four per strip for 21 strips. Each
        /// group holds two boundary lines, the fill used when the strip's condition is true and the
        /// fill used when it is false. Nothing is cached between calls.
        /// </summary>
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // The provider is stored before any series is built, so every HIGH, LOW and CLOSE
            // expression below is created after the provider for this run is in place.
            DataProvider = DP;
            // DIOscN takes PDI minus MDI with a period of 5 times N, so DIOsc1 uses 5 and DIOsc20
            // uses 100. Both sides of each subtraction get the same HIGH, LOW and CLOSE and the
            // same period. Later code reads only the sign of each result, so scaling does not
            // matter, but the period order does.
            FormulaData  DIOsc1 = PDI(HIGH, LOW, CLOSE, 5d) - MDI(HIGH, LOW, CLOSE, 5d);
            DIOsc1.Name = "DIOsc1";
            // Periods rise by 5 per step, and the step number N ties the oscillator to its flag AN
            // and to its strip on the chart.
            FormulaData  DIOsc2 = PDI(HIGH, LOW, CLOSE, 10d) - MDI(HIGH, LOW, CLOSE, 10d);
            DIOsc2.Name = "DIOsc2";
            FormulaData  DIOsc3 = PDI(HIGH, LOW, CLOSE, 15d) - MDI(HIGH, LOW, CLOSE, 15d);
            DIOsc3.Name = "DIOsc3";
            FormulaData  DIOsc4 = PDI(HIGH, LOW, CLOSE, 20d) - MDI(HIGH, LOW, CLOSE, 20d);
            DIOsc4.Name = "DIOsc4";
            FormulaData  DIOsc5 = PDI(HIGH, LOW, CLOSE, 25d) - MDI(HIGH, LOW, CLOSE, 25d);
            DIOsc5.Name = "DIOsc5";
            FormulaData  DIOsc6 = PDI(HIGH, LOW, CLOSE, 30d) - MDI(HIGH, LOW, CLOSE, 30d);
            DIOsc6.Name = "DIOsc6";
            FormulaData  DIOsc7 = PDI(HIGH, LOW, CLOSE, 35d) - MDI(HIGH, LOW, CLOSE, 35d);
            DIOsc7.Name = "DIOsc7";
            FormulaData  DIOsc8 = PDI(HIGH, LOW, CLOSE, 40d) - MDI(HIGH, LOW, CLOSE, 40d);
            DIOsc8.Name = "DIOsc8";
            FormulaData  DIOsc9 = PDI(HIGH, LOW, CLOSE, 45d) - MDI(HIGH, LOW, CLOSE, 45d);
            DIOsc9.Name = "DIOsc9";
            FormulaData  DIOsc10 = PDI(HIGH, LOW, CLOSE, 50d) - MDI(HIGH, LOW, CLOSE, 50d);
            DIOsc10.Name = "DIOsc10";
            FormulaData  DIOsc11 = PDI(HIGH, LOW, CLOSE, 55d) - MDI(HIGH, LOW, CLOSE, 55d);
            DIOsc11.Name = "DIOsc11";
            FormulaData  DIOsc12 = PDI(HIGH, LOW, CLOSE, 60d) - MDI(HIGH, LOW, CLOSE, 60d);
            DIOsc12.Name = "DIOsc12";
            FormulaData  DIOsc13 = PDI(HIGH, LOW, CLOSE, 65d) - MDI(HIGH, LOW, CLOSE, 65d);
            DIOsc13.Name = "DIOsc13";
            FormulaData  DIOsc14 = PDI(HIGH, LOW, CLOSE, 70d) - MDI(HIGH, LOW, CLOSE, 70d);
            DIOsc14.Name = "DIOsc14";
            FormulaData  DIOsc15 = PDI(HIGH, LOW, CLOSE, 75d) - MDI(HIGH, LOW, CLOSE, 75d);
            DIOsc15.Name = "DIOsc15";
            FormulaData  DIOsc16 = PDI(HIGH, LOW, CLOSE, 80d) - MDI(HIGH, LOW, CLOSE, 80d);
            DIOsc16.Name = "DIOsc16";
            FormulaData  DIOsc17 = PDI(HIGH, LOW, CLOSE, 85d) - MDI(HIGH, LOW, CLOSE, 85d);
            DIOsc17.Name = "DIOsc17";
            FormulaData  DIOsc18 = PDI(HIGH, LOW, CLOSE, 90d) - MDI(HIGH, LOW, CLOSE, 90d);
            DIOsc18.Name = "DIOsc18";
            FormulaData  DIOsc19 = PDI(HIGH, LOW, CLOSE, 95d) - MDI(HIGH, LOW, CLOSE, 95d);
            DIOsc19.Name = "DIOsc19";
            // The longest period, 100. Through A20 it drives the topmost strip, between 40 and 38.
            FormulaData  DIOsc20 = PDI(HIGH, LOW, CLOSE, 100d) - MDI(HIGH, LOW, CLOSE, 100d);
            DIOsc20.Name = "DIOsc20";
            // Each flag is 1 when its oscillator is greater than or equal to zero, and 0
            // otherwise, so an exact zero counts as 1. For example, DIOsc3 = -0.4 gives A3 = 0,
            // while DIOsc3 = 0 or 0.7 gives A3 = 1. The flags hold only 0 or 1, and the == 1 and
            // == 0 tests further down depend on that.
            FormulaData  A1 = FormulaBase.IF((DIOsc1 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A1.Name = "A1";
            FormulaData  A2 = FormulaBase.IF((DIOsc2 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A2.Name = "A2";
            FormulaData  A3 = FormulaBase.IF((DIOsc3 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A3.Name = "A3";
            FormulaData  A4 = FormulaBase.IF((DIOsc4 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A4.Name = "A4";
            FormulaData  A5 = FormulaBase.IF((DIOsc5 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A5.Name = "A5";
            FormulaData  A6 = FormulaBase.IF((DIOsc6 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A6.Name = "A6";
            FormulaData  A7 = FormulaBase.IF((DIOsc7 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A7.Name = "A7";
            FormulaData  A8 = FormulaBase.IF((DIOsc8 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A8.Name = "A8";
            FormulaData  A9 = FormulaBase.IF((DIOsc9 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A9.Name = "A9";
            FormulaData  A10 = FormulaBase.IF((DIOsc10 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A10.Name = "A10";
            FormulaData  A11 = FormulaBase.IF((DIOsc11 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A11.Name = "A11";
            FormulaData  A12 = FormulaBase.IF((DIOsc12 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A12.Name = "A12";
            FormulaData  A13 = FormulaBase.IF((DIOsc13 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A13.Name = "A13";
            FormulaData  A14 = FormulaBase.IF((DIOsc14 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A14.Name = "A14";
            FormulaData  A15 = FormulaBase.IF((DIOsc15 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A15.Name = "A15";
            FormulaData  A16 = FormulaBase.IF((DIOsc16 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A16.Name = "A16";
            FormulaData  A17 = FormulaBase.IF((DIOsc17 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A17.Name = "A17";
            FormulaData  A18 = FormulaBase.IF((DIOsc18 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A18.Name = "A18";
            FormulaData  A19 = FormulaBase.IF((DIOsc19 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A19.Name = "A19";
            // A20 comes from the 100-period oscillator and is the flag drawn highest on the chart.
            FormulaData  A20 = FormulaBase.IF((DIOsc20 >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            A20.Name = "A20";
            // Total counts the periods whose difference is zero or above, so it ranges from 0 to
            // 20. For example, if the flags for periods 5 through 65 are 1 and the rest are 0,
            // Total is 13. The bottom strip compares Total with REF(Total, 1).
            FormulaData  Total = A1 + A2 + A3 + A4 + A5 + A6 + A7 + A8 + A9 + A10 + A11 + A12 + A13 + A14 + A15 + A16 + A17 + A18 + A19 + A20;
            Total.Name = "Total";
            // The style text is a comma-separated list of tokens, here a width token and a colour
            // token, in the same form the track lines and fills use below.
            Total.SetAttrs(@"Width3,ColorBlack");
            FormulaData  TotalA = FormulaBase.MA(Total, 5d);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs(@"Width3,ColorRed");
            // The scale constants are wrapped as FormulaData so the band arithmetic below uses
            // FormulaData operators, the same as the other series.
            FormulaData  width = (FormulaData)(21d);
            width.Name = "width";
            FormulaData  lowest = (FormulaData)(0d);
            lowest.Name = "lowest";
            // Together with lowest = 0 and width = 21, this fixes the layout: band K sits at
            // highest minus K times BandWidth.
            FormulaData  highest = (FormulaData)(42d);
            highest.Name = "highest";
            // BandWidth = (42 - 0) / 21 = 2. Changing highest, lowest or width moves every band,
            // because each band is derived from the one above it.
            FormulaData  BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
            // band1 = 42 - 2 = 40. It is the upper edge of the topmost strip, since no strip uses
            // highest itself.
            FormulaData  band1 = highest - BandWidth;
            band1.Name = "band1";
            // Each band is the previous one minus BandWidth, so band2 = 38, band10 = 22 and band20
            // = 2. The chain order matters: each line reads the value set just before it.
            FormulaData  band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData  band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData  band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData  band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData  band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData  band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData  band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData  band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData  band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData  band11 = band10 - BandWidth;
            band11.Name = "band11";
            FormulaData  band12 = band11 - BandWidth;
            band12.Name = "band12";
            FormulaData  band13 = band12 - BandWidth;
            band13.Name = "band13";
            FormulaData  band14 = band13 - BandWidth;
            band14.Name = "band14";
            FormulaData  band15 = band14 - BandWidth;
            band15.Name = "band15";
            FormulaData  band16 = band15 - BandWidth;
            band16.Name = "band16";
            FormulaData  band17 = band16 - BandWidth;
            band17.Name = "band17";
            FormulaData  band18 = band17 - BandWidth;
            band18.Name = "band18";
            FormulaData  band19 = band18 - BandWidth;
            band19.Name = "band19";
            FormulaData  band20 = band19 - BandWidth;
            band20.Name = "band20";
            // After 21 steps of 2 from 42, band21 lands exactly on lowest, 0. It is the lower edge
            // of the A1 strip and the upper edge of the Total strip.
            FormulaData  band21 = band20 - BandWidth;
            band21.Name = "band21";
            // band22 = -2 lies one band below lowest. It gives room for the strip driven by the
            // change in Total, under the twenty flag strips.
            FormulaData  band22 = band21 - BandWidth;
            band22.Name = "band22";
            // Flag AN owns the strip between band(21 - N) and band(22 - N), so A20 uses band1 = 40
            // and band2 = 38. When A20 is 1, track1 is the upper edge (40) and track2 the lower
            // (38). When A20 is 0, they swap, so track1 = 38 and track2 = 40.
            FormulaData  track1_AR20 = FormulaBase.IF((A20 == (FormulaData)1d), band1, band2);
            track1_AR20.Name = "track1_AR20";
            track1_AR20.SetAttrs(@"width2,ColorBlack");
            // This is the mirror of track1, so at every bar the pair covers the same two levels
            // and only their order changes with the flag. The strip always spans one BandWidth.
            FormulaData  track2_AR20 = FormulaBase.IF((A20 == (FormulaData)1d), band2, band1);
            track2_AR20.Name = "track2_AR20";
            track2_AR20.SetAttrs(@"width2,ColorBlack");
            // Fills between the two tracks on bars where A20 is 1, using the first brush of its
            // pair. The "ExtendLR" token appears on every fill in this formula.
            FormulaData  new_var_19 = FILLRGN((A20 == (FormulaData)1d), track1_AR20, track2_AR20);
            new_var_19.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            // The companion fill, used where A20 is 0, with the second brush. Because A20 is only
            // ever 0 or 1, exactly one of the two fill conditions holds on each bar, so the strip
            // takes exactly one of the two brushes.
            FormulaData  new_var_20 = FILLRGN((A20 == (FormulaData)0d), track1_AR20, track2_AR20);
            new_var_20.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            // A19 sits one strip lower, between band2 = 38 and band3 = 36. Each next flag down
            // repeats the same four-series pattern, shifted down by one BandWidth.
            FormulaData  track1_AR19 = FormulaBase.IF((A19 == (FormulaData)1d), band2, band3);
            track1_AR19.Name = "track1_AR19";
            track1_AR19.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR19 = FormulaBase.IF((A19 == (FormulaData)1d), band3, band2);
            track2_AR19.Name = "track2_AR19";
            track2_AR19.SetAttrs(@"width2,ColorBlack");
            // The strips for A11 to A20 (periods 55 to 100) all share this pair of brushes.
            FormulaData  new_var_21 = FILLRGN((A19 == (FormulaData)1d), track1_AR19, track2_AR19);
            new_var_21.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_22 = FILLRGN((A19 == (FormulaData)0d), track1_AR19, track2_AR19);
            new_var_22.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR18 = FormulaBase.IF((A18 == (FormulaData)1d), band3, band4);
            track1_AR18.Name = "track1_AR18";
            track1_AR18.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR18 = FormulaBase.IF((A18 == (FormulaData)1d), band4, band3);
            track2_AR18.Name = "track2_AR18";
            track2_AR18.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_23 = FILLRGN((A18 == (FormulaData)1d), track1_AR18, track2_AR18);
            new_var_23.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_24 = FILLRGN((A18 == (FormulaData)0d), track1_AR18, track2_AR18);
            new_var_24.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR17 = FormulaBase.IF((A17 == (FormulaData)1d), band4, band5);
            track1_AR17.Name = "track1_AR17";
            track1_AR17.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR17 = FormulaBase.IF((A17 == (FormulaData)1d), band5, band4);
            track2_AR17.Name = "track2_AR17";
            track2_AR17.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_25 = FILLRGN((A17 == (FormulaData)1d), track1_AR17, track2_AR17);
            new_var_25.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_26 = FILLRGN((A17 == (FormulaData)0d), track1_AR17, track2_AR17);
            new_var_26.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR16 = FormulaBase.IF((A16 == (FormulaData)1d), band5, band6);
            track1_AR16.Name = "track1_AR16";
            track1_AR16.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR16 = FormulaBase.IF((A16 == (FormulaData)1d), band6, band5);
            track2_AR16.Name = "track2_AR16";
            track2_AR16.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_27 = FILLRGN((A16 == (FormulaData)1d), track1_AR16, track2_AR16);
            new_var_27.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_28 = FILLRGN((A16 == (FormulaData)0d), track1_AR16, track2_AR16);
            new_var_28.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR15 = FormulaBase.IF((A15 == (FormulaData)1d), band6, band7);
            track1_AR15.Name = "track1_AR15";
            track1_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR15 = FormulaBase.IF((A15 == (FormulaData)1d), band7, band6);
            track2_AR15.Name = "track2_AR15";
            track2_AR15.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_29 = FILLRGN((A15 == (FormulaData)1d), track1_AR15, track2_AR15);
            new_var_29.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_30 = FILLRGN((A15 == (FormulaData)0d), track1_AR15, track2_AR15);
            new_var_30.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR14 = FormulaBase.IF((A14 == (FormulaData)1d), band7, band8);
            track1_AR14.Name = "track1_AR14";
            track1_AR14.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR14 = FormulaBase.IF((A14 == (FormulaData)1d), band8, band7);
            track2_AR14.Name = "track2_AR14";
            track2_AR14.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_31 = FILLRGN((A14 == (FormulaData)1d), track1_AR14, track2_AR14);
            new_var_31.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_32 = FILLRGN((A14 == (FormulaData)0d), track1_AR14, track2_AR14);
            new_var_32.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR13 = FormulaBase.IF((A13 == (FormulaData)1d), band8, band9);
            track1_AR13.Name = "track1_AR13";
            track1_AR13.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR13 = FormulaBase.IF((A13 == (FormulaData)1d), band9, band8);
            track2_AR13.Name = "track2_AR13";
            track2_AR13.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_33 = FILLRGN((A13 == (FormulaData)1d), track1_AR13, track2_AR13);
            new_var_33.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_34 = FILLRGN((A13 == (FormulaData)0d), track1_AR13, track2_AR13);
            new_var_34.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR12 = FormulaBase.IF((A12 == (FormulaData)1d), band9, band10);
            track1_AR12.Name = "track1_AR12";
            track1_AR12.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR12 = FormulaBase.IF((A12 == (FormulaData)1d), band10, band9);
            track2_AR12.Name = "track2_AR12";
            track2_AR12.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_35 = FILLRGN((A12 == (FormulaData)1d), track1_AR12, track2_AR12);
            new_var_35.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_36 = FILLRGN((A12 == (FormulaData)0d), track1_AR12, track2_AR12);
            new_var_36.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            FormulaData  track1_AR11 = FormulaBase.IF((A11 == (FormulaData)1d), band10, band11);
            track1_AR11.Name = "track1_AR11";
            track1_AR11.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR11 = FormulaBase.IF((A11 == (FormulaData)1d), band11, band10);
            track2_AR11.Name = "track2_AR11";
            track2_AR11.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_37 = FILLRGN((A11 == (FormulaData)1d), track1_AR11, track2_AR11);
            new_var_37.SetAttrs(@"ExtendLR,Brush#FF0000FF");
            FormulaData  new_var_38 = FILLRGN((A11 == (FormulaData)0d), track1_AR11, track2_AR11);
            new_var_38.SetAttrs(@"ExtendLR,Brush#FFFF0000");
            // The A10 strip lies between band11 = 20 and band12 = 18, using the 50-period
            // oscillator.
            FormulaData  track1_AR10 = FormulaBase.IF((A10 == (FormulaData)1d), band11, band12);
            track1_AR10.Name = "track1_AR10";
            track1_AR10.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR10 = FormulaBase.IF((A10 == (FormulaData)1d), band12, band11);
            track2_AR10.Name = "track2_AR10";
            track2_AR10.SetAttrs(@"width2,ColorBlack");
            // From A10 down to A1, the fills switch to a second pair of brushes. This splits the
            // chart into an upper block for periods 55 to 100 and a lower block for periods 5 to
            // 50.
            FormulaData  new_var_39 = FILLRGN((A10 == (FormulaData)1d), track1_AR10, track2_AR10);
            new_var_39.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_40 = FILLRGN((A10 == (FormulaData)0d), track1_AR10, track2_AR10);
            new_var_40.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR9 = FormulaBase.IF((A9 == (FormulaData)1d), band12, band13);
            track1_AR9.Name = "track1_AR9";
            track1_AR9.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR9 = FormulaBase.IF((A9 == (FormulaData)1d), band13, band12);
            track2_AR9.Name = "track2_AR9";
            track2_AR9.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_41 = FILLRGN((A9 == (FormulaData)1d), track1_AR9, track2_AR9);
            new_var_41.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_42 = FILLRGN((A9 == (FormulaData)0d), track1_AR9, track2_AR9);
            new_var_42.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR8 = FormulaBase.IF((A8 == (FormulaData)1d), band13, band14);
            track1_AR8.Name = "track1_AR8";
            track1_AR8.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR8 = FormulaBase.IF((A8 == (FormulaData)1d), band14, band13);
            track2_AR8.Name = "track2_AR8";
            track2_AR8.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_43 = FILLRGN((A8 == (FormulaData)1d), track1_AR8, track2_AR8);
            new_var_43.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_44 = FILLRGN((A8 == (FormulaData)0d), track1_AR8, track2_AR8);
            new_var_44.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR7 = FormulaBase.IF((A7 == (FormulaData)1d), band14, band15);
            track1_AR7.Name = "track1_AR7";
            track1_AR7.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR7 = FormulaBase.IF((A7 == (FormulaData)1d), band15, band14);
            track2_AR7.Name = "track2_AR7";
            track2_AR7.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_45 = FILLRGN((A7 == (FormulaData)1d), track1_AR7, track2_AR7);
            new_var_45.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_46 = FILLRGN((A7 == (FormulaData)0d), track1_AR7, track2_AR7);
            new_var_46.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR6 = FormulaBase.IF((A6 == (FormulaData)1d), band15, band16);
            track1_AR6.Name = "track1_AR6";
            track1_AR6.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR6 = FormulaBase.IF((A6 == (FormulaData)1d), band16, band15);
            track2_AR6.Name = "track2_AR6";
            track2_AR6.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_47 = FILLRGN((A6 == (FormulaData)1d), track1_AR6, track2_AR6);
            new_var_47.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_48 = FILLRGN((A6 == (FormulaData)0d), track1_AR6, track2_AR6);
            new_var_48.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR5 = FormulaBase.IF((A5 == (FormulaData)1d), band16, band17);
            track1_AR5.Name = "track1_AR5";
            track1_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR5 = FormulaBase.IF((A5 == (FormulaData)1d), band17, band16);
            track2_AR5.Name = "track2_AR5";
            track2_AR5.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_49 = FILLRGN((A5 == (FormulaData)1d), track1_AR5, track2_AR5);
            new_var_49.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_50 = FILLRGN((A5 == (FormulaData)0d), track1_AR5, track2_AR5);
            new_var_50.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR4 = FormulaBase.IF((A4 == (FormulaData)1d), band17, band18);
            track1_AR4.Name = "track1_AR4";
            track1_AR4.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR4 = FormulaBase.IF((A4 == (FormulaData)1d), band18, band17);
            track2_AR4.Name = "track2_AR4";
            track2_AR4.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_51 = FILLRGN((A4 == (FormulaData)1d), track1_AR4, track2_AR4);
            new_var_51.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_52 = FILLRGN((A4 == (FormulaData)0d), track1_AR4, track2_AR4);
            new_var_52.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR3 = FormulaBase.IF((A3 == (FormulaData)1d), band18, band19);
            track1_AR3.Name = "track1_AR3";
            track1_AR3.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR3 = FormulaBase.IF((A3 == (FormulaData)1d), band19, band18);
            track2_AR3.Name = "track2_AR3";
            track2_AR3.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_53 = FILLRGN((A3 == (FormulaData)1d), track1_AR3, track2_AR3);
            new_var_53.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_54 = FILLRGN((A3 == (FormulaData)0d), track1_AR3, track2_AR3);
            new_var_54.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            FormulaData  track1_AR2 = FormulaBase.IF((A2 == (FormulaData)1d), band19, band20);
            track1_AR2.Name = "track1_AR2";
            track1_AR2.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR2 = FormulaBase.IF((A2 == (FormulaData)1d), band20, band19);
            track2_AR2.Name = "track2_AR2";
            track2_AR2.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_55 = FILLRGN((A2 == (FormulaData)1d), track1_AR2, track2_AR2);
            new_var_55.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_56 = FILLRGN((A2 == (FormulaData)0d), track1_AR2, track2_AR2);
            new_var_56.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            // A1, from the 5-period oscillator, fills the bottom flag strip between band20 = 2 and
            // band21 = 0.
            FormulaData  track1_AR1 = FormulaBase.IF((A1 == (FormulaData)1d), band20, band21);
            track1_AR1.Name = "track1_AR1";
            track1_AR1.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR1 = FormulaBase.IF((A1 == (FormulaData)1d), band21, band20);
            track2_AR1.Name = "track2_AR1";
            track2_AR1.SetAttrs(@"width2,ColorBlack");
            FormulaData  new_var_57 = FILLRGN((A1 == (FormulaData)1d), track1_AR1, track2_AR1);
            new_var_57.SetAttrs(@"ExtendLR,Brush#FF00FFFF");
            FormulaData  new_var_58 = FILLRGN((A1 == (FormulaData)0d), track1_AR1, track2_AR1);
            new_var_58.SetAttrs(@"ExtendLR,Brush#FFFF00FF");
            // The extra strip between band21 = 0 and band22 = -2 is driven by Total rather than a
            // flag. When Total is greater than or equal to REF(Total, 1), track1 is 0 and track2
            // is -2; otherwise they swap. Ties count as the "greater or equal" case, so Total 12
            // against REF 12 picks the same side as 12 against 11.
            FormulaData  track1_AR0 = FormulaBase.IF((Total >= FormulaBase.REF(Total, 1d)), band21, band22);
            track1_AR0.Name = "track1_AR0";
            track1_AR0.SetAttrs(@"width2,ColorBlack");
            FormulaData  track2_AR0 = FormulaBase.IF((Total >= FormulaBase.REF(Total, 1d)), band22, band21);
            track2_AR0.Name = "track2_AR0";
            track2_AR0.SetAttrs(@"width2,ColorBlack");
            // Fill for bars where Total is at least REF(Total, 1). Its brush differs from both
            // flag pairs.
            FormulaData  new_var_59 = FILLRGN((Total >= FormulaBase.REF(Total, 1d)), track1_AR0, track2_AR0);
            new_var_59.SetAttrs(@"ExtendLR,Brush#FF00FF00");
            // The < test is the exact complement of the >= test above, so on each bar only one of
            // the two Total fills applies.
            FormulaData  new_var_60 = FILLRGN((Total < FormulaBase.REF(Total, 1d)), track1_AR0, track2_AR0);
            new_var_60.SetAttrs(@"ExtendLR,Brush#FF800000");
            // Turns text visibility off for all 42 track series, one track1/track2 pair per strip,
            // from A1 up to A20 and then the Total strip. The fill series are not passed here.
            SETTEXTVISIBLE(track1_AR1, false);
            SETTEXTVISIBLE(track2_AR1, false);
            SETTEXTVISIBLE(track1_AR2, false);
            SETTEXTVISIBLE(track2_AR2, false);
            SETTEXTVISIBLE(track1_AR3, false);
            SETTEXTVISIBLE(track2_AR3, false);
            SETTEXTVISIBLE(track1_AR4, false);
            SETTEXTVISIBLE(track2_AR4, false);
            SETTEXTVISIBLE(track1_AR5, false);
            SETTEXTVISIBLE(track2_AR5, false);
            SETTEXTVISIBLE(track1_AR6, false);
            SETTEXTVISIBLE(track2_AR6, false);
            SETTEXTVISIBLE(track1_AR7, false);
            SETTEXTVISIBLE(track2_AR7, false);
            SETTEXTVISIBLE(track1_AR8, false);
            SETTEXTVISIBLE(track2_AR8, false);
            SETTEXTVISIBLE(track1_AR9, false);
            SETTEXTVISIBLE(track2_AR9, false);
            SETTEXTVISIBLE(track1_AR10, false);
            SETTEXTVISIBLE(track2_AR10, false);
            SETTEXTVISIBLE(track1_AR11, false);
            SETTEXTVISIBLE(track2_AR11, false);
            SETTEXTVISIBLE(track1_AR12, false);
            SETTEXTVISIBLE(track2_AR12, false);
            SETTEXTVISIBLE(track1_AR13, false);
            SETTEXTVISIBLE(track2_AR13, false);
            SETTEXTVISIBLE(track1_AR14, false);
            SETTEXTVISIBLE(track2_AR14, false);
            SETTEXTVISIBLE(track1_AR15, false);
            SETTEXTVISIBLE(track2_AR15, false);
            SETTEXTVISIBLE(track1_AR16, false);
            SETTEXTVISIBLE(track2_AR16, false);
            SETTEXTVISIBLE(track1_AR17, false);
            SETTEXTVISIBLE(track2_AR17, false);
            SETTEXTVISIBLE(track1_AR18, false);
            SETTEXTVISIBLE(track2_AR18, false);
            SETTEXTVISIBLE(track1_AR19, false);
            SETTEXTVISIBLE(track2_AR19, false);
            SETTEXTVISIBLE(track1_AR20, false);
            SETTEXTVISIBLE(track2_AR20, false);
            SETTEXTVISIBLE(track1_AR0, false);
            SETTEXTVISIBLE(track2_AR0, false);
            // The returned order runs from the A20 strip at the top down to the Total strip. Each
            // group of four is track1, track2, the fill for the true condition and then the fill
            // for the false condition. The package's second argument is an empty string.
            return new FormulaPackage(new FormulaData[] {
                track1_AR20,
                track2_AR20,
                new_var_19,
                new_var_20,
                track1_AR19,
                track2_AR19,
                new_var_21,
                new_var_22,
                track1_AR18,
                track2_AR18,
                new_var_23,
                new_var_24,
                track1_AR17,
                track2_AR17,
                new_var_25,
                new_var_26,
                track1_AR16,
                track2_AR16,
                new_var_27,
                new_var_28,
                track1_AR15,
                track2_AR15,
                new_var_29,
                new_var_30,
                track1_AR14,
                track2_AR14,
                new_var_31,
                new_var_32,
                track1_AR13,
                track2_AR13,
                new_var_33,
                new_var_34,
                track1_AR12,
                track2_AR12,
                new_var_35,
                new_var_36,
                track1_AR11,
                track2_AR11,
                new_var_37,
                new_var_38,
                track1_AR10,
                track2_AR10,
                new_var_39,
                new_var_40,
                track1_AR9,
                track2_AR9,
                new_var_41,
                new_var_42,
                track1_AR8,
                track2_AR8,
                new_var_43,
                new_var_44,
                track1_AR7,
                track2_AR7,
                new_var_45,
                new_var_46,
                track1_AR6,
                track2_AR6,
                new_var_47,
                new_var_48,
                track1_AR5,
                track2_AR5,
                new_var_49,
                new_var_50,
                track1_AR4,
                track2_AR4,
                new_var_51,
                new_var_52,
                track1_AR3,
                track2_AR3,
                new_var_53,
                new_var_54,
                track1_AR2,
                track2_AR2,
                new_var_55,
                new_var_56,
                track1_AR1,
                track2_AR1,
                new_var_57,
                new_var_58,
                track1_AR0,
                track2_AR0,
                new_var_59,
                new_var_60
            }, "");
        }
    }
}
