/*
 * Scores how two sets of five exponential averages of the bar midpoint (open plus close, halved)
 * are ordered against each other, and turns each ordering into a number that can be charted. Run
 * builds one price series and ten EMAs: the first five form a short set and the last five a long
 * set. For each set it tests dozens of complete strict orderings, gives each ordering a fixed
 * weight, and sums the weights into a per-bar total. The short set scores from -10 to 10 and the
 * long set from -100 to 100. Run returns the long total, the combined total, and shaded bands
 * showing which long-set weight band is active.
 */
using System;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// The category string passed here is the only metadata besides LongName and Description
    /// further down; those two override properties supply the display name and an empty
    /// description.
    /// </summary>
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_10_EMA_Rank_OC: FormulaBase
    {
        /// <summary>
        /// The ten EMA periods. Run only reads them. N1 to N5 feed the short set and N6 to N10 feed
        /// the long set, so they must hold usable period values before Run is called.
        /// </summary>
        public double N1, N2, N3, N4, N5,N6,N7,N8,N9,N10;
        /// <summary>
        /// The constructor only registers the ten parameters. It holds no per-run state; everything
        /// Run computes is local to that call.
        /// </summary>
        public HK_10_EMA_Rank_OC()
        {
            
            // Each call passes a name, three numeric strings, an empty string and the Double type.
            // For every parameter the first number lies between the next two; for N1 that is 3
            // between 2 and 100. The defaults climb 3, 5, 8, 13, 21, 34, 55, 89, 144, 233 from N1
            // to N10.
            AddParam("N1", "3", "2", "100", "", FormulaParamType.Double); 
            // N10 is registered second, right after N1, so the calls follow text order of the
            // names (N1, N10, N2, …) rather than numeric order. Changing this order changes only
            // the order of registration, not which field a name refers to.
            AddParam("N10", "233", "11", "750", "", FormulaParamType.Double);
            AddParam("N2", "5", "3", "200", "", FormulaParamType.Double);
            AddParam("N3", "8", "4", "300", "", FormulaParamType.Double);
            AddParam("N4", "13", "5", "400", "", FormulaParamType.Double);
            AddParam("N5", "21", "6", "500", "", FormulaParamType.Double);
            AddParam("N6", "34", "7", "550", "", FormulaParamType.Double);
            AddParam("N7", "55", "8", "600", "", FormulaParamType.Double);
            AddParam("N8", "89", "9", "650", "", FormulaParamType.Double);
            // N9 is the last one registered. Its default of 144 sits below N10's 233, which keeps
            // the long set's periods increasing from SMA1z to SMA5z under the defaults.
            AddParam("N9", "144", "10", "700", "", FormulaParamType.Double);
            
        }
        /// <summary>
        /// Run produces everything in one pass over whole series, with no loops. Every IF,
        /// comparison and addition below works bar by bar on FormulaData. The result is a package
        /// of 22 series: two totals followed by twenty filled regions.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored on the base before the O and C series are read on the next line. DP is the
            // only input Run takes.
            DataProvider = DP;

            // Midpoint of each bar's open and close; a bar with open 100 and close 104 gives 102.
            // All ten averages are taken over this one series, so they differ only in their
            // period.
            FormulaData Price = (O + C) / 2.0;
            Price.Name = "Price";
            // Despite the SMA names, all five short-set series come from EMA over Price, with
            // periods N1 to N5. With the defaults, SMA1 (period 3) reacts fastest and SMA5 (period
            // 21) slowest.
            FormulaData SMA1 = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N1);
            SMA1.Name = "SMA1";
            FormulaData SMA2 = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N2);
            SMA2.Name = "SMA2";
            FormulaData SMA3 = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N3);
            SMA3.Name = "SMA3";
            FormulaData SMA4 = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N4);
            SMA4.Name = "SMA4";
            FormulaData SMA5 = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N5);
            SMA5.Name = "SMA5";

            // The long set uses N6 to N10 (defaults 34 to 233). These five are scored separately
            // from the first five and only meet them in the combined total.
            FormulaData SMA1z = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N6);
            SMA1z.Name = "SMA1z";
            FormulaData SMA2z = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N7);
            SMA2z.Name = "SMA2z";
            FormulaData SMA3z = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N8);
            SMA3z.Name = "SMA3z";
            FormulaData SMA4z = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N9);
            SMA4z.Name = "SMA4z";
            FormulaData SMA5z = JalveVel.Edge.Scripting.FormulaBase.EMA(Price, N10);
            SMA5z.Name = "SMA5z";

         

            // Each condition joins four comparisons with & bar by bar, forming a chain that
            // demands one complete strict order of all five averages. A bar with any two averages
            // equal fails every chain and scores 0. P10 needs SMA1 > SMA2 > SMA3 > SMA4 > SMA5, so
            // a bar with values 105, 104, 103, 102, 101 scores 10 here.
            FormulaData P10 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 10, 0);
            P10.Name = "P10";
            // The 9 band holds four orderings, each a single swap of neighbours away from P10's
            // order. Con9A swaps the last two averages (SMA5 above SMA4), so a bar of 105, 104,
            // 103, 101, 102 scores 9 here. The string given to Name, not the variable name, is the
            // label each series carries.
            FormulaData Z1 = IF(SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 9, 0);
            Z1.Name = "Con9A";
            FormulaData Z2 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 9, 0);
            Z2.Name = "Con9B";
            FormulaData Z3 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5, 9, 0);
            Z3.Name = "Con9C";
            FormulaData Z4 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 9, 0);
            Z4.Name = "Con9D";
            // Summing the band's conditions adds the weight of whichever listed ordering holds on
            // a bar. Two different strict orders cannot both hold at once, so a bar contributes
            // one weight from a band at most when each listed ordering is distinct.
            FormulaData P9 = Z1 + Z2 + Z3 + Z4;
            P9.Name = "P9";

            // The 8 band holds three orderings. Each moves the short set two steps from P10's
            // order.
            FormulaData Z5 = IF(SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 8, 0);
            Z5.Name = "Con8A";
            FormulaData Z6 = IF(SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4, 8, 0);
            Z6.Name = "Con8B";
            FormulaData Z7 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5, 8, 0);
            Z7.Name = "Con8C";
            FormulaData P8 = Z5 + Z6 + Z7;
            P8.Name = "P8";

            // The weight-7 orderings. They are neither all the same distance from P10's order nor
            // all further than the 8 band. Con7A, for example, places SMA5 third and has the same
            // number of out-of-place pairs as the 8 band's members.
            FormulaData Z8 = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 7, 0);
            Z8.Name = "Con7A";
            FormulaData Z9 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 7, 0);
            Z9.Name = "Con7B";
            FormulaData Z10 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5, 7, 0);
            Z10.Name = "Con7C";
            FormulaData Z11 = IF(SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 7, 0);
            Z11.Name = "Con7D";
            FormulaData Z12 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 7, 0);
            Z12.Name = "Con7E";
            FormulaData Z13 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 7, 0);
            Z13.Name = "Con7F";
            FormulaData P7 = Z8 + Z9 + Z10 + Z11 + Z12 + Z13;
            P7.Name = "P7";

            // Seven orderings carry weight 6. The weight is set per ordering, so moving an
            // ordering to another band only means changing its constant and the sum it is added
            // to.
            FormulaData Z14 = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4, 6, 0);
            Z14.Name = "Con6A";
            FormulaData Z15 = IF(SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 6, 0);
            Z15.Name = "Con6B";
            FormulaData Z16 = IF(SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4, 6, 0);
            Z16.Name = "Con6C";
            FormulaData Z17 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5, 6, 0);
            Z17.Name = "Con6D";
            FormulaData Z18 = IF(SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 6, 0);
            Z18.Name = "Con6E";
            FormulaData Z19 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 6, 0);
            Z19.Name = "Con6F";
            FormulaData Z20 = IF(SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3, 6, 0);
            Z20.Name = "Con6G";
            FormulaData P6 = Z14 + Z15 + Z16 + Z17 + Z18 + Z19 + Z20;
            P6.Name = "P6";

            // Six orderings carry weight 5. Like every band, its conditions give their weight or
            // 0, so P5 is a multiple of 5.
            FormulaData Z21 = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 5, 0);
            Z21.Name = "Con5A";
            FormulaData Z22 = IF(SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4, 5, 0);
            Z22.Name = "Con5B";
            FormulaData Z23 = IF(SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3, 5, 0);
            Z23.Name = "Con5C";
            FormulaData Z24 = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5, 5, 0);
            Z24.Name = "Con5D";
            FormulaData Z25 = IF(SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 5, 0);
            Z25.Name = "Con5E";
            FormulaData Z26 = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 5, 0);
            Z26.Name = "Con5F";
            FormulaData P5 = Z21 + Z22 + Z23 + Z24 + Z25 + Z26;
            P5.Name = "P5";

            // Four orderings carry weight 4. In three of them SMA1 is on top, or SMA1 sits below
            // SMA4 only.
            FormulaData Z27 = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4, 4, 0);
            Z27.Name = "Con4A";
            FormulaData Z28 = IF(SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 4, 0);
            Z28.Name = "Con4B";
            FormulaData Z29 = IF(SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 4, 0);
            Z29.Name = "Con4C";
            FormulaData Z30 = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5, 4, 0);
            Z30.Name = "Con4D";
            FormulaData P4 = Z27 + Z28 + Z29 + Z30;
            P4.Name = "P4";

            // Ten orderings carry weight 3, the largest band on the positive side together with
            // the 1 band.
            FormulaData Z31 = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, 3, 0);
            Z31.Name = "Con3A";
            FormulaData Z32 = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4, 3, 0);
            Z32.Name = "Con3B";
            FormulaData Z33 = IF(SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, 3, 0);
            Z33.Name = "Con3C";
            FormulaData Z34 = IF(SMA1 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 3, 0);
            Z34.Name = "Con3D";
            FormulaData Z35 = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5, 3, 0);
            Z35.Name = "Con3E";
            FormulaData Z36 = IF(SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2, 3, 0);
            Z36.Name = "Con3F";
            FormulaData Z37 = IF(SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 3, 0);
            Z37.Name = "Con3G";
            FormulaData Z38 = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 3, 0);
            Z38.Name = "Con3H";
            FormulaData Z39 = IF(SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5, 3, 0);
            Z39.Name = "Con3I";
            FormulaData Z40 = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA5, 3, 0);
            Z40.Name = "Con3J";
            FormulaData P3 = Z31 + Z32 + Z33 + Z34 + Z35 + Z36 + Z37 + Z38 + Z39 + Z40;
            P3.Name = "P3";

            // Six orderings carry weight 2. Each term stays a plain IF with a constant, so any
            // band sum can be checked by adding the listed constants.
            FormulaData Z41 = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, 2, 0);
            Z41.Name = "Con2A";
            FormulaData Z42 = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 2, 0);
            Z42.Name = "Con2B";
            FormulaData Z43 = IF(SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2, 2, 0);
            Z43.Name = "Con2C";
            FormulaData Z44 = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, 2, 0); 
            Z44.Name = "Con2D";
            FormulaData Z45 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 2, 0); 
            Z45.Name = "Con2E";
            FormulaData Z46 = IF(SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3, 2, 0); 
            Z46.Name = "Con2F";
            FormulaData P2 = Z41 + Z42 + Z43 + Z44 + Z45 + Z46;
            P2.Name = "P2";

            // Ten orderings carry weight 1, the lowest positive score. Across P10 to P1 the code
            // lists 57 orderings and gives the same count of 57 to the negative bands below. Those
            // 114 conditions cover at most 114 of the 120 possible orders of five values, so at
            // least six orderings match none of them and score 0 alongside ties.
            FormulaData Z47 = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4, 1, 0);
            Z47.Name = "Con1A";
            FormulaData Z48 = IF(SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, 1, 0);
            Z48.Name = "Con1B";
            FormulaData Z49 = IF(SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, 1, 0);
            Z49.Name = "Con1C";
            FormulaData Z50 = IF(SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2, 1, 0);
            Z50.Name = "Con1D";
            FormulaData Z51 = IF(SMA1 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, 1, 0);
            Z51.Name = "Con1E";
            FormulaData Z52 = IF(SMA1 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, 1, 0);
            Z52.Name = "Con1F";
            FormulaData Z53 = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5, 1, 0);
            Z53.Name = "Con1G";
            FormulaData Z54 = IF(SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3, 1, 0);
            Z54.Name = "Con1H";
            FormulaData Z55 = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5, 1, 0);
            Z55.Name = "Con1I";
            FormulaData Z56 = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA5, 1, 0);
            Z56.Name = "Con1J";
            FormulaData P1 = Z47 + Z48 + Z49 + Z50 + Z51 + Z52 + Z53 + Z54 + Z55 + Z56;
            P1.Name = "P1"; 

            // Negative bands use the same weights with a minus sign. ConM1A, SMA5 > SMA1 > SMA3 >
            // SMA2 > SMA4, is Con1I's order read from the other end, so reversing the short set's
            // order flips +1 to -1 in that case.
            FormulaData X1 = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4, -1, 0);
            X1.Name = "ConM1A";
            FormulaData X2 = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4, -1, 0);
            X2.Name = "ConM1B";
            FormulaData X3 = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -1, 0);
            X3.Name = "ConM1C";
            FormulaData X4 = IF(SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3, -1, 0);
            X4.Name = "ConM1D";
            FormulaData X5 = IF(SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -1, 0);
            X5.Name = "ConM1E";
            FormulaData X6 = IF(SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1, -1, 0);
            X6.Name = "ConM1F";
            FormulaData X7 = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -1, 0);
            X7.Name = "ConM1G";
            FormulaData X8 = IF(SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -1, 0);
            X8.Name = "ConM1H";
            FormulaData X9 = IF(SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -1, 0);
            X9.Name = "ConM1I";
            FormulaData X10 = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3, -1, 0);
            X10.Name = "ConM1J";
            FormulaData M1 = X1 + X2 + X3 + X4 + X5 + X6 + X7 + X8 + X9 + X10;
            M1.Name = "M1";

            // Weight -2 for six orderings. ConM2A reversed reads SMA3 > SMA4 > SMA1 > SMA2 > SMA5,
            // which is Con2E.
            FormulaData X11 = IF(SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3, -2, 0);
            X11.Name = "ConM2A";
            FormulaData X12 = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -2, 0);
            X12.Name = "ConM2B";
            FormulaData X13 = IF(SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1, -2, 0);
            X13.Name = "ConM2C";
            FormulaData X14 = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -2, 0);
            X14.Name = "ConM2D";
            FormulaData X15 = IF(SMA4 > SMA1 & SMA1 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2, -2, 0);
            X15.Name = "ConM2E";
            FormulaData X16 = IF(SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA5 & SMA5 > SMA2, -2, 0);
            X16.Name = "ConM2F";
            FormulaData M2 = X11 + X12 + X13 + X14 + X15 + X16;
            M2.Name = "M2";

            // Weight -3 for ten orderings, the same count as the +3 band.
            FormulaData X17 = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4, -3, 0);
            X17.Name = "ConM3A";
            FormulaData X18 = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2 & SMA2 > SMA4, -3, 0);
            X18.Name = "ConM3B";
            FormulaData X19 = IF(SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2, -3, 0);
            X19.Name = "ConM3C";
            FormulaData X20 = IF(SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -3, 0);
            X20.Name = "ConM3D";
            FormulaData X21 = IF(SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -3, 0);
            X21.Name = "ConM3E";
            FormulaData X22 = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3, -3, 0);
            X22.Name = "ConM3F";
            FormulaData X23 = IF(SMA2 > SMA4 & SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -3, 0);
            X23.Name = "ConM3G";
            FormulaData X24 = IF(SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -3, 0);
            X24.Name = "ConM3H";
            FormulaData X25 = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3, -3, 0);
            X25.Name = "ConM3I";
            FormulaData X26 = IF(SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1, -3, 0);
            X26.Name = "ConM3J";
            FormulaData M3 = X17 + X18 + X19 + X20 + X21 + X22 + X23 + X24 + X25 + X26;
            M3.Name = "M3";

            // Weight -4 for four orderings. ConM4A is SMA4 > SMA1 > SMA2 > SMA3 > SMA5 (Con4D)
            // read backwards.
            FormulaData X27 = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1 & SMA1 > SMA4, -4, 0);
            X27.Name = "ConM4A";
            FormulaData X28 = IF(SMA5 > SMA1 & SMA1 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2, -4, 0);
            X28.Name = "ConM4B";
            FormulaData X29 = IF(SMA2 > SMA5 & SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -4, 0);
            X29.Name = "ConM4C";
            FormulaData X30 = IF(SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA5 & SMA5 > SMA1, -4, 0);
            X30.Name = "ConM4D";
            FormulaData M4 = X27 + X28 + X29 + X30;
            M4.Name = "M4";

            // Weight -5 for six orderings, matching the +5 band's count.
            FormulaData X31 = IF(SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA4 & SMA4 > SMA2, -5, 0);
            X31.Name = "ConM5A";
            FormulaData X32 = IF(SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -5, 0);
            X32.Name = "ConM5B";
            FormulaData X33 = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3, -5, 0);
            X33.Name = "ConM5C";
            FormulaData X34 = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -5, 0);
            X34.Name = "ConM5D";
            FormulaData X35 = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -5, 0);
            X35.Name = "ConM5E";
            FormulaData X36 = IF(SMA4 > SMA2 & SMA2 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1, -5, 0);
            X36.Name = "ConM5F";
            FormulaData M5 = X31 + X32 + X33 + X34 + X35 + X36;
            M5.Name = "M5";

            // Weight -6 for seven orderings, matching the +6 band's count.
            FormulaData X37 = IF(SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1, -6, 0);
            X37.Name = "ConM6A";
            FormulaData X38 = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -6, 0);
            X38.Name = "ConM6B";
            FormulaData X39 = IF(SMA3 > SMA4 & SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -6, 0);
            X39.Name = "ConM6C";
            FormulaData X40 = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2 & SMA2 > SMA3, -6, 0);
            X40.Name = "ConM6D";
            FormulaData X41 = IF(SMA4 > SMA5 & SMA5 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -6, 0);
            X41.Name = "ConM6E";
            FormulaData X42 = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -6, 0);
            X42.Name = "ConM6F";
            FormulaData X43 = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA1 & SMA1 > SMA2, -6, 0);
            X43.Name = "ConM6G";
            FormulaData M6 = X37 + X38 + X39 + X40 + X41 + X42 + X43;
            M6.Name = "M6";

            // Weight -7 for six orderings, matching the +7 band's count.
            FormulaData X44 = IF(SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA4 & SMA4 > SMA1, -7, 0);
            X44.Name = "ConM7A";
            FormulaData X45 = IF(SMA5 > SMA2 & SMA2 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1, -7, 0);
            X45.Name = "ConM7B";
            FormulaData X46 = IF(SMA3 > SMA5 & SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -7, 0);
            X46.Name = "ConM7C";
            FormulaData X47 = IF(SMA5 > SMA4 & SMA4 > SMA1 & SMA1 > SMA3 & SMA3 > SMA2, -7, 0);
            X47.Name = "ConM7D";
            FormulaData X48 = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1 & SMA1 > SMA3, -7, 0);
            X48.Name = "ConM7E";
            FormulaData X49 = IF(SMA4 > SMA3 & SMA3 > SMA5 & SMA5 > SMA2 & SMA2 > SMA1, -7, 0);
            X49.Name = "ConM7F";
            FormulaData M7 = X44 + X45 + X46 + X47 + X48 + X49;
            M7.Name = "M7";

            // Weight -8 for three orderings, matching the +8 band's count.
            FormulaData X50 = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA1 & SMA1 > SMA2, -8, 0);
            X50.Name = "ConM8A";
            FormulaData X51 = IF(SMA4 > SMA5 & SMA5 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -8, 0);
            X51.Name = "ConM8B";
            FormulaData X52 = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -8, 0);
            X52.Name = "ConM8C";
            FormulaData M8 = X50 + X51 + X52;
            M8.Name = "M8";

            // Weight -9 for four orderings. ConM9D reversed is SMA1 > SMA2 > SMA3 > SMA5 > SMA4,
            // which is Con9A.
            FormulaData X53 = IF(SMA5 > SMA3 & SMA3 > SMA4 & SMA4 > SMA2 & SMA2 > SMA1, -9, 0);
            X53.Name = "ConM9A";
            FormulaData X54 = IF(SMA5 > SMA4 & SMA4 > SMA2 & SMA2 > SMA3 & SMA3 > SMA1, -9, 0);
            X54.Name = "ConM9B";
            FormulaData X55 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA1 & SMA1 > SMA2, -9, 0);
            X55.Name = "ConM9C";
            FormulaData X56 = IF(SMA4 > SMA5 & SMA5 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -9, 0);
            X56.Name = "ConM9D";
            FormulaData M9 = X53 + X54 + X55 + X56;
            M9.Name = "M9";

            // The exact reverse of P10: longest period on top, down to the shortest. A bar of 101,
            // 102, 103, 104, 105 for SMA1 to SMA5 scores -10.
            FormulaData X57 = IF(SMA5 > SMA4 & SMA4 > SMA3 & SMA3 > SMA2 & SMA2 > SMA1, -10, 0);
            X57.Name = "M10";

            // The short-set total. It holds the weight of the matching ordering, or 0 on ties and
            // unlisted orderings, so it ranges from -10 to 10 when one ordering matches. Final is
            // not in the returned package itself and reaches the output only through FinalC.
            FormulaData Final = P10 + P9 + P8 + P7 + P6 + P5 + P4 + P3 + P2 + P1 + X57 + M9 + M8 + M7 + M6 +M5 + M4 + M3 + M2+ M1;
            Final.Name = "Total";
            // These are display attributes for the line, passed as a comma-separated string.
            Final.SetAttrs("Width2,  ColorBlack");

            // The long set is scored with the same structure on SMA1z to SMA5z, with every weight
            // multiplied by ten. P10z needs SMA1z > SMA2z > SMA3z > SMA4z > SMA5z and gives 100.
            FormulaData F1 = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 100, 0);
            F1.Name = "P10z";
            FormulaData F2 = IF(SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 90, 0);
            F2.Name = "Con9Az";
            FormulaData F3 = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 90, 0);
            F3.Name = "Con9Bz";
            FormulaData F4 = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z, 90, 0);
            F4.Name = "Con9Cz";
            FormulaData F5 = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 90, 0);
            F5.Name = "Con9Dz";
            // Con9Az to Con9Dz repeat the orderings of Con9A to Con9D on the z averages with 90
            // instead of 9. P9z is therefore 90 or 0 on any bar where one of its four orderings
            // holds or none does.
            FormulaData P9z = F2 + F3 + F4 + F5;
            P9z.Name = "P9z";

            // The 80 band repeats the three orderings of the short-set 8 band, so P8z is 80 when
            // one of them holds.
            FormulaData F6 = IF(SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 80, 0);
            F6.Name = "Con8Az";
            FormulaData F7 = IF(SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z, 80, 0);
            F7.Name = "Con8Bz";
            FormulaData F8 = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z, 80, 0);
            F8.Name = "Con8Cz";
            FormulaData P8z = F6 + F7 + F8;
            P8z.Name = "P8z";

            // The 70 band repeats the six orderings of the 7 band.
            FormulaData F9 = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 70, 0);
            F9.Name = "Con7Az";
            FormulaData F10 = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 70, 0);
            F10.Name = "Con7Bz";
            FormulaData F11 = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z, 70, 0);
            F11.Name = "Con7Cz";
            FormulaData F12 = IF(SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 70, 0);
            F12.Name = "Con7Dz";
            FormulaData F13 = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 70, 0);
            F13.Name = "Con7Ez";
            FormulaData F14 = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 70, 0);
            F14.Name = "Con7Fz";
            FormulaData P7z = F9 + F10 + F11 + F12 + F13 + F14;
            P7z.Name = "P7z";

            // The 60 band repeats the seven orderings of the 6 band.
            FormulaData F15 = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z, 60, 0);
            F15.Name = "Con6Az";
            FormulaData F16 = IF(SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 60, 0);
            F16.Name = "Con6Bz";
            FormulaData F17 = IF(SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z, 60, 0);
            F17.Name = "Con6Cz";
            FormulaData F18 = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z, 60, 0);
            F18.Name = "Con6Dz";
            FormulaData F19 = IF(SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 60, 0);
            F19.Name = "Con6Ez";
            FormulaData F20 = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 60, 0);
            F20.Name = "Con6Fz";
            FormulaData F21 = IF(SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z, 60, 0);
            F21.Name = "Con6Gz";
            FormulaData P6z = F15 + F16 + F17 + F18 + F19 + F20 + F21;
            P6z.Name = "P6z";

            // The 50 band repeats the six orderings of the 5 band.
            FormulaData F22 = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 50, 0);
            F22.Name = "Con5Az";
            FormulaData F23 = IF(SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z, 50, 0);
            F23.Name = "Con5Bz";
            FormulaData F24 = IF(SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z, 50, 0);
            F24.Name = "Con5Cz";
            FormulaData F25 = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z, 50, 0);
            F25.Name = "Con5Dz";
            FormulaData F26 = IF(SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 50, 0);
            F26.Name = "Con5Ez";
            FormulaData F27 = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 50, 0);
            F27.Name = "Con5Fz";
            FormulaData P5z = F22 + F23 + F24 + F25 + F26 + F27;
            P5z.Name = "P5z";

            // The 40 band repeats the four orderings of the 4 band.
            FormulaData F28 = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z, 40, 0);
            F28.Name = "Con4Az";
            FormulaData F29 = IF(SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 40, 0);
            F29.Name = "Con4Bz";
            FormulaData F30 = IF(SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 40, 0);
            F30.Name = "Con4Cz";
            FormulaData F31 = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z, 40, 0);
            F31.Name = "Con4Dz";
            FormulaData P4z = F28 + F29 + F30 + F31;
            P4z.Name = "P4z";

            // The 30 band repeats the ten orderings of the 3 band.
            FormulaData F32 = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, 30, 0);
            F32.Name = "Con3Az";
            FormulaData F33 = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z, 30, 0);
            F33.Name = "Con3Bz";
            FormulaData F34 = IF(SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, 30, 0);
            F34.Name = "Con3Cz";
            FormulaData F35 = IF(SMA1z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 30, 0);
            F35.Name = "Con3Dz";
            FormulaData F36 = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z, 30, 0);
            F36.Name = "Con3Ez";
            FormulaData F37 = IF(SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z, 30, 0);
            F37.Name = "Con3Fz";
            FormulaData F38 = IF(SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 30, 0);
            F38.Name = "Con3Gz";
            FormulaData F39 = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 30, 0);
            F39.Name = "Con3Hz";
            FormulaData F40 = IF(SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z, 30, 0);
            F40.Name = "Con3Iz";
            FormulaData F41 = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA5z, 30, 0);
            F41.Name = "Con3Jz";
            FormulaData P3z = F32 + F33 + F34 + F35 + F36 + F37 + F38 + F39 + F40 + F41;
            P3z.Name = "P3z";

            // The 20 band repeats the six orderings of the 2 band.
            FormulaData F42 = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, 20, 0);
            F42.Name = "Con2Az";
            FormulaData F43 = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 20, 0);
            F43.Name = "Con2Bz";
            FormulaData F44 = IF(SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z, 20, 0);
            F44.Name = "Con2Cz";
            FormulaData F45 = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, 20, 0);
            F45.Name = "Con2Dz";
            FormulaData F46 = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 20, 0);
            F46.Name = "Con2Ez";
            FormulaData F47 = IF(SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z, 20, 0);
            F47.Name = "Con2Fz";
            FormulaData P2z = F42 + F43 + F44 + F45 + F46 + F47;
            P2z.Name = "P2z";

            // The 10 band repeats the ten orderings of the 1 band. A long-set score of 10 is
            // therefore the same size as a full short-set 10 in the combined total.
            FormulaData F48 = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z, 10, 0);
            F48.Name = "Con1Az";
            FormulaData F49 = IF(SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, 10, 0);
            F49.Name = "Con1Bz";
            FormulaData F50 = IF(SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, 10, 0);
            F50.Name = "Con1Cz";
            FormulaData F51 = IF(SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z, 10, 0);
            F51.Name = "Con1Dz";
            FormulaData F52 = IF(SMA1z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, 10, 0);
            F52.Name = "Con1Ez";
            FormulaData F53 = IF(SMA1z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, 10, 0);
            F53.Name = "Con1Fz";
            FormulaData F54 = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z, 10, 0);
            F54.Name = "Con1Gz";
            FormulaData F55 = IF(SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z, 10, 0);
            F55.Name = "Con1Hz";
            FormulaData F56 = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z, 10, 0);
            F56.Name = "Con1Iz";
            FormulaData F57 = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA5z, 10, 0);
            F57.Name = "Con1Jz";
            FormulaData P1z = F48 + F49 + F50 + F51 + F52 + F53 + F54 + F55 + F56 + F57;
            P1z.Name = "P1z";

            // The long set's negative bands start here, at -10, each weight again ten times its
            // short-set counterpart.
            FormulaData F58 = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z, -10, 0);
            F58.Name = "ConM1Az";
            FormulaData F59 = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z, -10, 0);
            F59.Name = "ConM1Bz";
            FormulaData F60 = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -10, 0);
            F60.Name = "ConM1Cz";
            FormulaData F61 = IF(SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z, -10, 0);
            F61.Name = "ConM1Dz";
            FormulaData F62 = IF(SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -10, 0);
            F62.Name = "ConM1Ez";
            FormulaData F63 = IF(SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z, -10, 0);
            F63.Name = "ConM1Fz";
            FormulaData F64 = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -10, 0);
            F64.Name = "ConM1Gz";
            FormulaData F65 = IF(SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -10, 0);
            F65.Name = "ConM1Hz";
            FormulaData F66 = IF(SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -10, 0);
            F66.Name = "ConM1Iz";
            FormulaData F67 = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z, -10, 0);
            F67.Name = "ConM1Jz";
            FormulaData M1z = F58 + F59 + F60 + F61 + F62 + F63 + F64 + F65 + F66 + F67;
            M1z.Name = "M1z";

            // The -20 band, six orderings.
            FormulaData F68 = IF(SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z, -20, 0);
            F68.Name = "ConM2Az";
            FormulaData F69 = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -20, 0);
            F69.Name = "ConM2Bz";
            FormulaData F70 = IF(SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z, -20, 0);
            F70.Name = "ConM2Cz";
            FormulaData F71 = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -20, 0);
            F71.Name = "ConM2Dz";
            FormulaData F72 = IF(SMA4z > SMA1z & SMA1z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z, -20, 0);
            F72.Name = "ConM2Ez";
            FormulaData F73 = IF(SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA5z & SMA5z > SMA2z, -20, 0);
            F73.Name = "ConM2Fz";
            FormulaData M2z = F68 + F69 + F70 + F71 + F72 + F73;
            M2z.Name = "M2z";

            // The -30 band, ten orderings.
            FormulaData F74 = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z, -30, 0);
            F74.Name = "ConM3Az";
            FormulaData F75 = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z & SMA2z > SMA4z, -30, 0);
            F75.Name = "ConM3Bz";
            FormulaData F76 = IF(SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z, -30, 0);
            F76.Name = "ConM3Cz";
            FormulaData F77 = IF(SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -30, 0);
            F77.Name = "ConM3Dz";
            FormulaData F78 = IF(SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -30, 0);
            F78.Name = "ConM3Ez";
            FormulaData F79 = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z, -30, 0);
            F79.Name = "ConM3Fz";
            FormulaData F80 = IF(SMA2z > SMA4z & SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -30, 0);
            F80.Name = "ConM3Gz";
            FormulaData F81 = IF(SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -30, 0);
            F81.Name = "ConM3Hz";
            FormulaData F82 = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z, -30, 0);
            F82.Name = "ConM3Iz";
            FormulaData F83 = IF(SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z, -30, 0);
            F83.Name = "ConM3Jz";
            FormulaData M3z = F74 + F75 + F76 + F77 + F78 + F79 + F80 + F81 + F82 + F83;
            M3z.Name = "M3z";

            // The -40 band, four orderings.
            FormulaData F84 = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z & SMA1z > SMA4z, -40, 0);
            F84.Name = "ConM4Az";
            FormulaData F85 = IF(SMA5z > SMA1z & SMA1z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z, -40, 0);
            F85.Name = "ConM4Bz";
            FormulaData F86 = IF(SMA2z > SMA5z & SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -40, 0);
            F86.Name = "ConM4Cz";
            FormulaData F87 = IF(SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA5z & SMA5z > SMA1z, -40, 0);
            F87.Name = "ConM4Dz";
            FormulaData M4z = F84 + F85 + F86 + F87;
            M4z.Name = "M4z";

            // The -50 band, six orderings.
            FormulaData F88 = IF(SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA4z & SMA4z > SMA2z, -50, 0);
            F88.Name = "ConM5Az";
            FormulaData F89 = IF(SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -50, 0);
            F89.Name = "ConM5Bz";
            FormulaData F90 = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z, -50, 0);
            F90.Name = "ConM5Cz";
            FormulaData F91 = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -50, 0);
            F91.Name = "ConM5Dz";
            FormulaData F92 = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -50, 0);
            F92.Name = "ConM5Ez";
            FormulaData F93 = IF(SMA4z > SMA2z & SMA2z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z, -50, 0);
            F93.Name = "ConM5Fz";
            FormulaData M5z = F88 + F89 + F90 + F91 + F92 + F93;
            M5z.Name = "M5z";

            // The -60 band, seven orderings.
            FormulaData F94 = IF(SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z, -60, 0);
            F94.Name = "ConM6Az";
            FormulaData F95 = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -60, 0);
            F95.Name = "ConM6Bz";
            FormulaData F96 = IF(SMA3z > SMA4z & SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -60, 0);
            F96.Name = "ConM6Cz";
            FormulaData F97 = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z & SMA2z > SMA3z, -60, 0);
            F97.Name = "ConM6Dz";
            FormulaData F98 = IF(SMA4z > SMA5z & SMA5z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -60, 0);
            F98.Name = "ConM6Ez";
            FormulaData F99 = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -60, 0);
            F99.Name = "ConM6Fz";
            FormulaData F100 = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA1z & SMA1z > SMA2z, -60, 0);
            F100.Name = "ConM6Gz";
            FormulaData M6z = F94 + F95 + F96 + F97 + F98 + F99 + F100;
            M6z.Name = "M6z";

            // The -70 band, six orderings.
            FormulaData F101 = IF(SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA4z & SMA4z > SMA1z, -70, 0);
            F101.Name = "ConM7Az";
            FormulaData F102 = IF(SMA5z > SMA2z & SMA2z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z, -70, 0);
            F102.Name = "ConM7Bz";
            FormulaData F103 = IF(SMA3z > SMA5z & SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -70, 0);
            F103.Name = "ConM7Cz";
            FormulaData F104 = IF(SMA5z > SMA4z & SMA4z > SMA1z & SMA1z > SMA3z & SMA3z > SMA2z, -70, 0);
            F104.Name = "ConM7Dz";
            FormulaData F105 = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z & SMA1z > SMA3z, -70, 0);
            F105.Name = "ConM7Ez";
            FormulaData F106 = IF(SMA4z > SMA3z & SMA3z > SMA5z & SMA5z > SMA2z & SMA2z > SMA1z, -70, 0);
            F106.Name = "ConM7Fz";
            FormulaData M7z = F101 + F102 + F103 + F104 + F105 + F106;
            M7z.Name = "M7z";

            // The -80 band, three orderings.
            FormulaData F107 = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA1z & SMA1z > SMA2z, -80, 0);
            F107.Name = "ConM8Az";
            FormulaData F108 = IF(SMA4z > SMA5z & SMA5z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -80, 0);
            F108.Name = "ConM8Bz";
            FormulaData F109 = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -80, 0);
            F109.Name = "ConM8Cz";
            FormulaData M8z = F107 + F108 + F109;
            M8z.Name = "M8z";

            // The -90 band, four orderings.
            FormulaData F110 = IF(SMA5z > SMA3z & SMA3z > SMA4z & SMA4z > SMA2z & SMA2z > SMA1z, -90, 0);
            F110.Name = "ConM9Az";
            FormulaData F111 = IF(SMA5z > SMA4z & SMA4z > SMA2z & SMA2z > SMA3z & SMA3z > SMA1z, -90, 0);
            F111.Name = "ConM9Bz";
            FormulaData F112 = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA1z & SMA1z > SMA2z, -90, 0);
            F112.Name = "ConM9Cz";
            FormulaData F113 = IF(SMA4z > SMA5z & SMA5z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -90, 0);
            F113.Name = "ConM9Dz";
            FormulaData M9z = F110 + F111 + F112 + F113;
            M9z.Name = "M9z";

            // Longest z average on top down to the shortest, the reverse of F1's order. It scores
            // -100.
            FormulaData F114 = IF(SMA5z > SMA4z & SMA4z > SMA3z & SMA3z > SMA2z & SMA2z > SMA1z, -100, 0);
            F114.Name = "M10z";


            // The long-set total, built like Final but with F1 and F114 standing in for the
            // single-ordering extremes. It ranges from -100 to 100 when one ordering matches.
            FormulaData Finalz = F1 + P9z + P8z + P7z + P6z + P5z + P4z + P3z + P2z + P1z + F114 + M9z + M8z + M7z + M6z + M5z + M4z + M3z + M2z + M1z;
            Finalz.Name = "Totalz";
            Finalz.SetAttrs("Width2,  ColorBlack");

            // The combined score. Short-set weights move it by 1 to 10 and long-set weights by 10
            // to 100. With both sets fully stacked shortest-on-top, FinalC is 10 + 100 = 110; with
            // the short set at -3 and the long set at 50 it is 47.
            FormulaData FinalC = Final + Finalz;
            FinalC.Name = "TotalC";
            // The attributes differ from Finalz only in colour text, so the two returned lines can
            // be told apart.
            FinalC.SetAttrs("Width2,ColorBlue");

            // A region is filled from 0 to 10 on bars where P1z equals 10, meaning one 10-weight
            // long-set ordering holds. The sum only ever takes multiples of ten, so the exact
            // equality test matches on those bars.
            FormulaData G1 = FILLRGN(P1z == 10, 0, 10);
            G1.SetAttrs("ExtendLR,Brush#10006400");
            // The negative counterpart, filled from -10 up to 0 while a -10 long-set ordering
            // holds. Each band gets its own region and attribute string, which carries an ExtendLR
            // flag and a brush value.
            FormulaData G2 = FILLRGN(M1z == -10, -10, 0);
            G2.SetAttrs("ExtendLR,Brush#10800080");

            // The pattern repeats for each band: the region spans from 0 to the band's weight and
            // is filled only while that band's sum equals its weight.
            FormulaData G3 = FILLRGN(P2z == 20, 0, 20);
            G3.SetAttrs("ExtendLR,Brush#20006400");
            FormulaData G4 = FILLRGN(M2z == -20, -20, 0);
            G4.SetAttrs("ExtendLR,Brush#20800080");

            FormulaData G5 = FILLRGN(P3z == 30, 0, 30);
            G5.SetAttrs("ExtendLR,Brush#30006400");
            FormulaData G6 = FILLRGN(M3z == -30, -30, 0);
            G6.SetAttrs("ExtendLR,Brush#30800080");

            FormulaData G7 = FILLRGN(P4z == 40, 0, 40);
            G7.SetAttrs("ExtendLR,Brush#40006400");
            FormulaData G8 = FILLRGN(M4z == -40, -40, 0);
            G8.SetAttrs("ExtendLR,Brush#40800080");

            FormulaData G9 = FILLRGN(P5z == 50, 0, 50);
            G9.SetAttrs("ExtendLR,Brush#50006400");
            FormulaData G10 = FILLRGN(M5z == -50, -50, 0);
            G10.SetAttrs("ExtendLR,Brush#50800080");

            FormulaData G11 = FILLRGN(P6z == 60, 0, 60);
            G11.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData G12 = FILLRGN(M6z == -60, -60, 0);
            G12.SetAttrs("ExtendLR,Brush#60800080");

            FormulaData G13 = FILLRGN(P7z == 70, 0, 70);
            G13.SetAttrs("ExtendLR,Brush#70006400");
            FormulaData G14 = FILLRGN(M7z == -70, -70, 0);
            G14.SetAttrs("ExtendLR,Brush#70800080");

            FormulaData G15 = FILLRGN(P8z == 80, 0, 80);
            G15.SetAttrs("ExtendLR,Brush#80006400");
            FormulaData G16 = FILLRGN(M8z == -80, -80, 0);
            G16.SetAttrs("ExtendLR,Brush#80800080");

            FormulaData G17 = FILLRGN(P9z == 90, 0, 90);
            G17.SetAttrs("ExtendLR,Brush#90006400");
            FormulaData G18 = FILLRGN(M9z == -90, -90, 0);
            G18.SetAttrs("ExtendLR,Brush#90800080");

            // The top band tests F1 directly, since 100 has a single ordering and no group sum.
            FormulaData G19 = FILLRGN(F1 == 100, 0, 100);
            G19.SetAttrs("ExtendLR,Brush#99006400");
            // Likewise the bottom band tests F114 directly for -100.
            FormulaData G20 = FILLRGN(F114 == -100, -100, 0);
            G20.SetAttrs("ExtendLR,Brush#99800080");


            // The output order is the long total, the combined total, then the positive fills from
            // 10 to 100, then the negative fills from -10 to -100. The short-set total and all
            // per-ordering series are not returned separately.
            return new FormulaPackage(new FormulaData[] { Finalz, FinalC, G1, G3, G5, G7, G9, G11, G13, G15, G17, G19, G2, G4, G6, G8, G10, G12, G14, G16, G18, G20 }, "");
        }

        /// <summary>
        /// The display name is a fixed string and does not depend on the parameters.
        /// </summary>
        public override string LongName
        {
            get { return "Rank"; }
        }


        /// <summary>
        /// The description is returned as an empty string.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

    
    }

}
