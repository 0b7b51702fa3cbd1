/*
 * Builds one chart signal from two price series, H and L, passed through a provider. For ten
 * look-back lengths (13, 26 and so on up to 130), it computes a ratio, ttf, from two spreads. Each
 * ttf is turned into an A term. The ten A terms are summed and scaled into Total, which is
 * compared with TotalA to produce Event. Event is the only series handed back in the
 * FormulaPackage. A set of eleven evenly spaced band levels is also computed and styled along the
 * way.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using VALLATRO;
namespace VALLATRO.HK
{    /// <summary>
/// HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_LANDANIX
/// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_Trend_Trigger_Factor_13_thru_130_LANDANIX()
        {
        }
        /// <summary>
        /// Edge Definitions
        /// </summary>
        /// 
        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // DP is stored on the inherited DataProvider before any series is built; after this,
            // Run reads no input but H and L.
            DataProvider = DP;



            // bp takes the HHV of H over 13 bars and subtracts the LLV of L over 13 bars, shifted
            // back by REF 13 bars, so it pairs the current window with the window just before it.
            FormulaData bp5 = HHV(H, 13) - REF(LLV(L, 13), 13);
            bp5.Name = "bp5";
            // sp mirrors bp: it uses the shifted HHV of H and the current LLV of L.
            FormulaData sp5 = REF(HHV(H, 13), 13) - LLV(L, 13);
            sp5.Name = "sp5";
            // ttf is the gap between bp and sp divided by their mean, times 100. For example, bp =
            // 6 and sp = 2 gives 4 / 4 * 100 = 100, and swapping them gives -100; ttf is zero only
            // when bp equals sp.
            FormulaData ttf5 = (bp5 - sp5) / (0.5 * (bp5 + sp5)) * 100;
            ttf5.Name = "ttf5";

            // The same three steps repeat with lengths 26 to 130, each 13 times k for k = 1 to 10.
            // The numeric suffix in each name is 5 times k, not the length.
            FormulaData bp10 = HHV(H, 26) - REF(LLV(L, 26), 26);
            bp10.Name = "bp10";
            FormulaData sp10 = REF(HHV(H, 26), 26) - LLV(L, 26);
            sp10.Name = "sp10";
            FormulaData ttf10 = (bp10 - sp10) / (0.5 * (bp10 + sp10)) * 100;
            ttf10.Name = "ttf10";

            FormulaData bp15 = HHV(H, 39) - REF(LLV(L, 39), 39);
            bp15.Name = "bp15";
            FormulaData sp15 = REF(HHV(H, 39), 39) - LLV(L, 39);
            sp15.Name = "sp15";
            FormulaData ttf15 = (bp15 - sp15) / (0.5 * (bp15 + sp15)) * 100;
            ttf15.Name = "ttf15";

            FormulaData bp20 = HHV(H, 52) - REF(LLV(L, 52), 52);
            bp20.Name = "bp20";
            FormulaData sp20 = REF(HHV(H, 52), 52) - LLV(L, 52);
            sp20.Name = "sp20";
            FormulaData ttf20 = (bp20 - sp20) / (0.5 * (bp20 + sp20)) * 100;
            ttf20.Name = "ttf20";

            FormulaData bp25 = HHV(H, 65) - REF(LLV(L, 65), 65);
            bp25.Name = "bp25";
            FormulaData sp25 = REF(HHV(H, 65), 65) - LLV(L, 65);
            sp25.Name = "sp25";
            FormulaData ttf25 = (bp25 - sp25) / (0.5 * (bp25 + sp25)) * 100;
            ttf25.Name = "ttf25";

            FormulaData bp30 = HHV(H, 78) - REF(LLV(L, 78), 78);
            bp30.Name = "bp30";
            FormulaData sp30 = REF(HHV(H, 78), 78) - LLV(L, 78);
            sp30.Name = "sp30";
            FormulaData ttf30 = (bp30 - sp30) / (0.5 * (bp30 + sp30)) * 100;
            ttf30.Name = "ttf30";

            FormulaData bp35 = HHV(H, 91) - REF(LLV(L, 91), 91);
            bp35.Name = "bp35";
            FormulaData sp35 = REF(HHV(H, 91), 91) - LLV(L, 91);
            sp35.Name = "sp35";
            FormulaData ttf35 = (bp35 - sp35) / (0.5 * (bp35 + sp35)) * 100;
            ttf35.Name = "ttf35";

            FormulaData bp40 = HHV(H, 104) - REF(LLV(L, 104), 104);
            bp40.Name = "bp40";
            FormulaData sp40 = REF(HHV(H, 104), 104) - LLV(L, 104);
            sp40.Name = "sp40";
            FormulaData ttf40 = (bp40 - sp40) / (0.5 * (bp40 + sp40)) * 100;
            ttf40.Name = "ttf40";

            FormulaData bp45 = HHV(H, 117) - REF(LLV(L, 117), 117);
            bp45.Name = "bp45";
            FormulaData sp45 = REF(HHV(H, 117), 117) - LLV(L, 117);
            sp45.Name = "sp45";
            FormulaData ttf45 = (bp45 - sp45) / (0.5 * (bp45 + sp45)) * 100;
            ttf45.Name = "ttf45";

            FormulaData bp50 = HHV(H, 130) - REF(LLV(L, 130), 130);
            bp50.Name = "bp50";
            FormulaData sp50 = REF(HHV(H, 130), 130) - LLV(L, 130);
            sp50.Name = "sp50";
            FormulaData ttf50 = (bp50 - sp50) / (0.5 * (bp50 + sp50)) * 100;
            ttf50.Name = "ttf50";


            // With highest 110, lowest 0 and width 11, BandWidth is (110 - 0) / 11 = 10.
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";

            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // Each band steps down from the one above by BandWidth, giving band1 = 100, band2 = 90
            // and so on, down to band11 = 0.
            FormulaData band1 = highest - BandWidth;
            band1.Name = "band1";
            FormulaData band2 = band1 - BandWidth;
            band2.Name = "band2";
            FormulaData band3 = band2 - BandWidth;
            band3.Name = "band3";
            FormulaData band4 = band3 - BandWidth;
            band4.Name = "band4";
            FormulaData band5 = band4 - BandWidth;
            band5.Name = "band5";
            FormulaData band6 = band5 - BandWidth;
            band6.Name = "band6";
            FormulaData band7 = band6 - BandWidth;
            band7.Name = "band7";
            FormulaData band8 = band7 - BandWidth;
            band8.Name = "band8";
            FormulaData band9 = band8 - BandWidth;
            band9.Name = "band9";
            FormulaData band10 = band9 - BandWidth;
            band10.Name = "band10";
            FormulaData band11 = band10 - BandWidth;
            band11.Name = "band11";

            // All eleven bands get the same attribute string, which is passed through as written.
            band1.SetAttrs("Width2,ColorBlack");
            band2.SetAttrs("Width2,ColorBlack");
            band3.SetAttrs("Width2,ColorBlack");
            band4.SetAttrs("Width2,ColorBlack");
            band5.SetAttrs("Width2,ColorBlack");
            band6.SetAttrs("Width2,ColorBlack");
            band7.SetAttrs("Width2,ColorBlack");
            band8.SetAttrs("Width2,ColorBlack");
            band9.SetAttrs("Width2,ColorBlack");
            band10.SetAttrs("Width2,ColorBlack");
            band11.SetAttrs("Width2,ColorBlack");





            // Each A term is IF on the condition ttf >= 0 with arms 1 and 0. A ttf of exactly zero
            // falls on the same side as positive values.
            FormulaData A5 = IF(ttf5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(ttf10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(ttf15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(ttf20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(ttf25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(ttf30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(ttf35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(ttf40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(ttf45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(ttf50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten terms are summed and multiplied by 10. With the 1 and 0 arms above, seven
            // non-negative ttf values give 70, and Total ranges from 0 to 100 in steps of 10. That
            // range matches the band levels.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");


            // TotalA is MA of Total with length 3. It is styled red, against Total in black, so
            // the two lines can be told apart.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            //// green cross ////

            FormulaData Event = CROSSABOVE(Total, TotalA);

            // Event comes from CROSSABOVE with Total as the first argument and TotalA as the
            // second. Swapping the arguments would change which line must move past the other.
            Event.Name = "Event";


            Event.SetAttrs("width2,ColorGreen");

            // Only Event goes into the package, so only it reaches the caller. The empty string is
            // the package's second argument.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        //// Edge Definitions ends here  ////

        /// <summary>
        /// Long Name
        /// </summary>
        public override string LongName
        {
            get
            {
                // The long name matches the Name given to the returned series.
                return "Event";
            }
        }
        /// <summary>
        /// Description
        /// </summary>
        public override string Description
        {
            get
            {
                // The description is empty.
                return "";
            }
        }
    }
}
