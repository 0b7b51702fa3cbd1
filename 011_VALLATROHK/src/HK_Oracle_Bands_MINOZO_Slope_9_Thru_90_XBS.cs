/*
 * Builds one event series that counts how many of ten exponential moving averages of the close
 * have a non-negative ROR over 2 bars, and flags the bars where that count drops below its own
 * 3-bar moving average. The EMA periods run from 9 to 90 in steps of 9. Each EMA feeds one ROR
 * value, and each ROR value becomes a 0 or 1 flag. The ten flags are summed and scaled into Total,
 * and Total is compared with its average, TotalA. Only the crossing series E1 is put in the
 * returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XBS : FormulaBase
    {
        #region Constructors
        public HK_Oracle_Bands_MINOZO_Slope_9_Thru_90_XBS()
        {
        }
        #endregion

        #region FormulaBase overrides
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stores the provider before any price series such as this.C is read below.
            DataProvider = DP;
            // The name suffixes 5 to 50 do not match the periods: each period is the suffix times
            // 9/5, so EMA5 uses 9 bars and EMA50 uses 90.
            FormulaData EMA5 = EMA(this.C, 9);
            EMA5.Name = "EMA5";
            // Only the sign of each ROR result is used later, through the >= 0 tests that build A5
            // to A50.
            FormulaData SLOPE5 = ROR(EMA5, 2);
            SLOPE5.Name = "SLOPE5";
            FormulaData EMA10 = EMA(this.C, 18);
            EMA10.Name = "EMA10";
            FormulaData SLOPE10 = ROR(EMA10, 2);
            SLOPE10.Name = "SLOPE10";
            FormulaData EMA15 = EMA(this.C, 27);
            EMA15.Name = "EMA15";
            FormulaData SLOPE15 = ROR(EMA15, 2);
            SLOPE15.Name = "SLOPE15";
            FormulaData EMA20 = EMA(this.C, 36);
            EMA20.Name = "EMA20";
            FormulaData SLOPE20 = ROR(EMA20, 2);
            SLOPE20.Name = "SLOPE20";
            FormulaData EMA25 = EMA(this.C, 45);
            EMA25.Name = "EMA25";
            FormulaData SLOPE25 = ROR(EMA25, 2);
            SLOPE25.Name = "SLOPE25";
            FormulaData EMA30 = EMA(this.C, 54);
            EMA30.Name = "EMA30";
            FormulaData SLOPE30 = ROR(EMA30, 2);
            SLOPE30.Name = "SLOPE30";
            FormulaData EMA35 = EMA(this.C, 63);
            EMA35.Name = "EMA35";
            FormulaData SLOPE35 = ROR(EMA35, 2);
            SLOPE35.Name = "SLOPE35";
            FormulaData EMA40 = EMA(this.C, 72);
            EMA40.Name = "EMA40";
            FormulaData SLOPE40 = ROR(EMA40, 2);
            SLOPE40.Name = "SLOPE40";
            FormulaData EMA45 = EMA(this.C, 81);
            EMA45.Name = "EMA45";
            FormulaData SLOPE45 = ROR(EMA45, 2);
            SLOPE45.Name = "SLOPE45";
            FormulaData EMA50 = EMA(this.C, 90);
            EMA50.Name = "EMA50";
            FormulaData SLOPE50 = ROR(EMA50, 2);
            SLOPE50.Name = "SLOPE50";
            //Height of crossover bands
            FormulaData width = 11;
            width.Name = "width";
            FormulaData lowest = 0;
            lowest.Name = "lowest";
            FormulaData highest = 110;
            highest.Name = "highest";
            FormulaData BandWidth = (highest - lowest) / width;
            BandWidth.Name = "BandWidth";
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
            // Zero counts as non-negative, so a flat EMA still adds 1 to the count.
            FormulaData A5 = IF(SLOPE5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(SLOPE10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(SLOPE15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(SLOPE20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(SLOPE25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(SLOPE30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(SLOPE35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(SLOPE40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(SLOPE45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(SLOPE50 >= 0, 1, 0);
            A50.Name = "A50";
            // Ten 0/1 flags times 10 put Total between 0 and 100 in steps of 10; for example,
            // seven non-negative ROR values give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total, used as the reference line for the crossing
            // below.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total falls through TotalA, for example Total dropping to 40 while
            // the average of the last three Totals stays above 40; the series name "Event" matches
            // LongName.
            FormulaData E1 = CROSSBELOW(Total,TotalA);
            E1.Name = "Event";
            E1.SetAttrs("width2,colorRed");


            // Only E1 is returned, so none of the other named series are output by this formula.
            return new FormulaPackage(new FormulaData[] { E1 });
        }

        /// <summary>
        /// Reports the same "Event" label that Run gives the returned series.
        /// </summary>
        public override string LongName
        {
            get
            {
                return "Event";
            }
        }

        public override string Description
        {
            get
            {
                return "";
            }
        }
        #endregion
    }

}
