/*
 * Four chart formulas build percentage price oscillators from exponential moving averages of the
 * close and return one series named "Event". The first two classes compute ten oscillators over a
 * chain of EMA periods from 3 to 80. Each oscillator becomes a 1/0 flag, and the flags are summed
 * into a 0–100 score. One class compares that score with a fixed 50 and the other with its own
 * 3-bar average. The last two classes compute one oscillator from two integer parameters and pass
 * it to CROSS with zero, in opposite argument orders. In every class, Run stores the provider
 * before building any series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;

namespace VALLATRO.HK
{
    /// <summary>
    /// Grouped under the "HK" category together with the other three formulas here.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_8_Thru_80_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_8_Thru_80_XB50() : base()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // Stored before any series is built, because every later line reads CLOSE.
            this.DataProvider = DP;

            // Each oscillator is the gap between a faster and a slower EMA as a percent of the
            // slower one. For example, EMA3 = 102 and EMA8 = 100 give (102 − 100) / 100 × 100 = 2.
            FormulaData PP5 = (EMA(CLOSE, 3) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100; PP5.Name = "PPO5";
            // Each pair reuses the previous pair's slow period as its fast period, so the chain
            // runs 3, 8, 16, 24 and then up by 8 to 80.
            FormulaData PP10 = (EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100; PP10.Name = "PPO10";
            FormulaData PP15 = (EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100; PP15.Name = "PPO15";
            FormulaData PP20 = (EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100; PP20.Name = "PPO20";
            FormulaData PP25 = (EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100; PP25.Name = "PPO25";
            FormulaData PP30 = (EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100; PP30.Name = "PPO30";
            FormulaData PP35 = (EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100; PP35.Name = "PPO35";
            FormulaData PP40 = (EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64) * 100; PP40.Name = "PPO40";
            FormulaData PP45 = (EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72) * 100; PP45.Name = "PPO45";
            FormulaData PP50 = (EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80) * 100; PP50.Name = "PPO50";

            // A zero oscillator counts as 1, the same as a positive one, so only strictly negative
            // values give 0.
            FormulaData A5 = IF(PP5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(PP10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(PP15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(PP20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(PP25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(PP30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(PP35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(PP40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(PP45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(PP50 >= 0, 1, 0); A50.Name = "A50";

            // The score is ten times the number of non-negative oscillators, so it only takes the
            // values 0, 10, …, 100. For example, seven flags set give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // The score is compared with the fixed level of 50.
            FormulaData Event = CROSSBELOW(Total, 50); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // Only Event goes into the package; the oscillators, flags and score are intermediate
            // series.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// All four formulas here report the same long name and an empty description.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }

    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_8_Thru_80_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v1_8_Thru_80_XBS() : base()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData PP5 = (EMA(CLOSE, 3) - EMA(CLOSE, 8)) / EMA(CLOSE, 8) * 100; PP5.Name = "PPO5";
            FormulaData PP10 = (EMA(CLOSE, 8) - EMA(CLOSE, 16)) / EMA(CLOSE, 16) * 100; PP10.Name = "PPO10";
            FormulaData PP15 = (EMA(CLOSE, 16) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100; PP15.Name = "PPO15";
            FormulaData PP20 = (EMA(CLOSE, 24) - EMA(CLOSE, 32)) / EMA(CLOSE, 32) * 100; PP20.Name = "PPO20";
            FormulaData PP25 = (EMA(CLOSE, 32) - EMA(CLOSE, 40)) / EMA(CLOSE, 40) * 100; PP25.Name = "PPO25";
            FormulaData PP30 = (EMA(CLOSE, 40) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100; PP30.Name = "PPO30";
            FormulaData PP35 = (EMA(CLOSE, 48) - EMA(CLOSE, 56)) / EMA(CLOSE, 56) * 100; PP35.Name = "PPO35";
            FormulaData PP40 = (EMA(CLOSE, 56) - EMA(CLOSE, 64)) / EMA(CLOSE, 64) * 100; PP40.Name = "PPO40";
            FormulaData PP45 = (EMA(CLOSE, 64) - EMA(CLOSE, 72)) / EMA(CLOSE, 72) * 100; PP45.Name = "PPO45";
            FormulaData PP50 = (EMA(CLOSE, 72) - EMA(CLOSE, 80)) / EMA(CLOSE, 80) * 100; PP50.Name = "PPO50";

            FormulaData A5 = IF(PP5 >= 0, 1, 0); A5.Name = "A5";
            FormulaData A10 = IF(PP10 >= 0, 1, 0); A10.Name = "A10";
            FormulaData A15 = IF(PP15 >= 0, 1, 0); A15.Name = "A15";
            FormulaData A20 = IF(PP20 >= 0, 1, 0); A20.Name = "A20";
            FormulaData A25 = IF(PP25 >= 0, 1, 0); A25.Name = "A25";
            FormulaData A30 = IF(PP30 >= 0, 1, 0); A30.Name = "A30";
            FormulaData A35 = IF(PP35 >= 0, 1, 0); A35.Name = "A35";
            FormulaData A40 = IF(PP40 >= 0, 1, 0); A40.Name = "A40";
            FormulaData A45 = IF(PP45 >= 0, 1, 0); A45.Name = "A45";
            FormulaData A50 = IF(PP50 >= 0, 1, 0); A50.Name = "A50";

            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // A simple 3-bar average of the score, e.g. 70, 60 and 50 give 60.
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");

            // This line is the only difference from the previous class: the score is compared with
            // its own 3-bar average instead of 50.
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }


    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_XA0 : FormulaBase
    {
        /// <summary>
        /// These fields carry the fast and slow EMA periods and are registered under the same names
        /// in the constructor.
        /// </summary>
        public double    N1 ;
        public double    N2 ;

        public HK_Oracle_Bands_PPO_v1_XA0() : base()
        {
            AddParam("N1", "3", "3", "100","", FormulaParamType.Integer);
            AddParam("N2", "5", "4", "100", "", FormulaParamType.Integer);
        }
   
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // This uses the same percent-gap formula as the ladder above, but with the two periods
            // taken from the parameters. If N1 equals N2, the result is 0 on every bar.
            FormulaData PPO = (EMA(CLOSE, N1) - EMA(CLOSE, N2)) / EMA(CLOSE, N2) * 100; PPO.Name = "PPO";
            // The oscillator is passed first and zero second; the next class swaps these
            // arguments.
            FormulaData Event = CROSS(PPO, 0); Event.Name = "Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }	

    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v1_XB0 : FormulaBase
    {
        public double    N1 ;
        public double    N2 ;

        public HK_Oracle_Bands_PPO_v1_XB0() : base()
        {
            AddParam("N1", "3", "3", "100", "", FormulaParamType.Integer);
            AddParam("N2", "5", "4", "100", "", FormulaParamType.Integer);
         }
      
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            FormulaData PPO = (EMA(CLOSE, N1) - EMA(CLOSE, N2)) / EMA(CLOSE, N2) * 100; PPO.Name = "PPO";
            // The arguments are in the reverse order from the class above, with zero first and the
            // oscillator second.
            FormulaData Event = CROSS(0, PPO); Event.Name = "Event";
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
