/*
 * Flags the bar where a breakout score, counted over ten lookback windows, rises above the fixed
 * midpoint 50. Each window of 12 to 120 bars compares the close with the lowest low plus two ATRs
 * and with the highest high minus two ATRs, using a 10-bar ATR. A window counts as up while its up
 * test is the more recent of the two. Run adds the ten 0-or-1 scores, multiplies the sum by 10 and
 * returns a package holding the crossing event.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
	[UserCategory("HK")]
    public class HK_Oracle_Bands_Close_Breakout_12_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_Close_Breakout_12_XA50()
        {
        }

        /// <summary>
        /// Run builds every series as an expression across the provider's bars and labels each one
        /// by name.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is assigned first, since the price series C, L and H and the ATR calls
            // below get no other input.
            DataProvider = DP;
            // A5 is true on bars where the close beats the 12-bar lowest low by more than 2 ATR. A
            // lowest low of 50 with an ATR of 1.5 sets the bar at 53.
            var A5 = C > LLV(L, (FormulaData)12.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A5.Name = "A5";
            // B5 is true where the close is more than 2 ATR under the 12-bar highest high. A
            // highest high of 60 with an ATR of 1.5 sets the bar at 57, so a close of 55 makes B5
            // true. That same close also makes A5 true, since 55 > 53.
            var B5 = C < HHV(H, (FormulaData)12.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B5.Name = "B5";
            // AB5 is 1 only when A5 last fired fewer bars back than B5. On the bar in the example
            // above, both fired, the two counts are 0 and 0, and AB5 is 0.
            var AB5 = IF(BARSSINCE(A5) < BARSSINCE(B5), (FormulaData)1.0, (FormulaData)0.0); //A_{5}B_{5}
            AB5.Name = "AB5";
            AB5.SetAttrs("Colorstick");
            // Windows 10 to 50 repeat the tests with lookbacks that grow by 12 bars each step,
            // reaching 120. The ATR stays at 10 bars with a multiplier of 2.
            var A10 = C > LLV(L, (FormulaData)24.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A10.Name = "A10";
            var B10 = C < HHV(H, (FormulaData)24.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B10.Name = "B10";
            var AB10 = IF(BARSSINCE(A10) < BARSSINCE(B10), (FormulaData)1.0, (FormulaData)0.0); //A_{10}B_{10}
            AB10.Name = "AB10";
            AB10.SetAttrs("Colorstick");
            var A15 = C > LLV(L, (FormulaData)36.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A15.Name = "A15";
            var B15 = C < HHV(H, (FormulaData)36.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B15.Name = "B15";
            var AB15 = IF(BARSSINCE(A15) < BARSSINCE(B15), (FormulaData)1.0, (FormulaData)0.0); //A_{15}B_{15}
            AB15.Name = "AB15";
            AB15.SetAttrs("Colorstick");
            var A20 = C > LLV(L, (FormulaData)48.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A20.Name = "A20";
            var B20 = C < HHV(H, (FormulaData)48.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B20.Name = "B20";
            var AB20 = IF(BARSSINCE(A20) < BARSSINCE(B20), (FormulaData)1.0, (FormulaData)0.0); //A_{20}B_{20}
            AB20.Name = "AB20";
            AB20.SetAttrs("Colorstick");
            var A25 = C > LLV(L, (FormulaData)60.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A25.Name = "A25";
            var B25 = C < HHV(H, (FormulaData)60.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B25.Name = "B25";
            var AB25 = IF(BARSSINCE(A25) < BARSSINCE(B25), (FormulaData)1.0, (FormulaData)0.0); //A_{25}B_{25}
            AB25.Name = "AB25";
            AB25.SetAttrs("Colorstick");
            var A30 = C > LLV(L, (FormulaData)72.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A30.Name = "A30";
            var B30 = C < HHV(H, (FormulaData)72.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B30.Name = "B30";
            var AB30 = IF(BARSSINCE(A30) < BARSSINCE(B30), (FormulaData)1.0, (FormulaData)0.0); //A_{30}B_{30}
            AB30.Name = "AB30";
            AB30.SetAttrs("Colorstick");
            var A35 = C > LLV(L, (FormulaData)84.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A35.Name = "A35";
            var B35 = C < HHV(H, (FormulaData)84.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B35.Name = "B35";
            var AB35 = IF(BARSSINCE(A35) < BARSSINCE(B35), (FormulaData)1.0, (FormulaData)0.0); //A_{35}B_{35}
            AB35.Name = "AB35";
            AB35.SetAttrs("Colorstick");
            var A40 = C > LLV(L, (FormulaData)96.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A40.Name = "A40";
            var B40 = C < HHV(H, (FormulaData)96.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B40.Name = "B40";
            var AB40 = IF(BARSSINCE(A40) < BARSSINCE(B40), (FormulaData)1.0, (FormulaData)0.0); //A_{40}B_{40}
            AB40.Name = "AB40";
            AB40.SetAttrs("Colorstick");
            var A45 = C > LLV(L, (FormulaData)108.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A45.Name = "A45";
            var B45 = C < HHV(H, (FormulaData)108.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B45.Name = "B45";
            var AB45 = IF(BARSSINCE(A45) < BARSSINCE(B45), (FormulaData)1.0, (FormulaData)0.0); //A_{45}B_{45}
            AB45.Name = "AB45";
            AB45.SetAttrs("Colorstick");
            var A50 = C > LLV(L, (FormulaData)120.0) + (FormulaData)2.0 * ATR((FormulaData)10.0);
            A50.Name = "A50";
            var B50 = C < HHV(H, (FormulaData)120.0) - (FormulaData)2.0 * ATR((FormulaData)10.0);
            B50.Name = "B50";
            var AB50 = IF(BARSSINCE(A50) < BARSSINCE(B50), (FormulaData)1.0, (FormulaData)0.0); //A_{50}B_{50}
            AB50.Name = "AB50";
            AB50.SetAttrs("Colorstick");
            FormulaData width = (FormulaData)11;
            width.Name = "width";

            FormulaData lowest = (FormulaData)0;
            lowest.Name = "lowest";

            FormulaData highest = (FormulaData)110;
            highest.Name = "highest";
            // Ten units per band, from (110 - 0) / 11.
            var BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";

            // band1 is 100, and each later band drops another 10, down to band11 at 0.
            var band1 = highest - BandWidth;
            band1.Name = "band1";
            band1.SetAttrs("Width2,ColorBlack");

            var band2 = band1 - BandWidth;
            band2.Name = "band2";
            band2.SetAttrs("Width2,ColorBlack");

            var band3 = band2 - BandWidth;
            band3.Name = "band3";
            band3.SetAttrs("Width2,ColorBlack");
            var band4 = band3 - BandWidth;
            band4.Name = "band4";
            band4.SetAttrs("Width2,ColorBlack");
            var band5 = band4 - BandWidth;
            band5.Name = "band5";
            band5.SetAttrs("Width2,ColorBlack");
            var band6 = band5 - BandWidth;
            band6.Name = "band6";
            band6.SetAttrs("Width2,ColorBlack");
            var band7 = band6 - BandWidth;
            band7.Name = "band7";
            band7.SetAttrs("Width2,ColorBlack");
            var band8 = band7 - BandWidth;
            band8.Name = "band8";
            band8.SetAttrs("Width2,ColorBlack");
            var band9 = band8 - BandWidth;
            band9.Name = "band9";
            band9.SetAttrs("Width2,ColorBlack");
            var band10 = band9 - BandWidth;
            band10.Name = "band10";
            band10.SetAttrs("Width2,ColorBlack");
            var band11 = band10 - BandWidth;
            band11.Name = "band11";
            band11.SetAttrs("Width2,ColorBlack");
            // The ten window scores are summed and multiplied by 10, so total is always one of 0,
            // 10, up to 100. Four up windows give 40.
            var total = (AB5 + AB10 + AB15 + AB20 + AB25 + AB30 + AB35 + AB40 + AB45 + AB50) * (FormulaData)10;
            total.Name = "Total";
            total.SetAttrs("width2,ColorBlack");
            // Three-bar average of total. Totals of 40, 50 and 60 give 50.
            var TotalA = MA(total, (FormulaData)3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Event marks total crossing above the constant 50. Because total moves in steps of
            // 10, this means reaching 60 or more, at least six of the ten windows up, after a bar
            // at 50 or below. A move from 40 to 70 marks the bar; staying at 70 afterwards does
            // not.
            var MkSignal = CROSSABOVE(total, (FormulaData)50);
            MkSignal.Name = "Event";
            MkSignal.SetAttrs("width2,colorGreen");
            // Only the event series is packaged, with an empty second argument.
            return new FormulaPackage(new FormulaData[] { MkSignal },"");
        }

        public override string LongName
        {
            // Same text as the Name on the returned series. Description below is empty.
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
