/*
 * Scores ten percentage-price-oscillator bands from closing prices and reports when the combined
 * score drops down through the fixed level of 50. Run binds the provider, builds each band's
 * percent EMA gap and its EMA signal line, and flags each band 1 or 0. It sums the flags into a
 * 0–100 Total and returns only the CROSSBELOW event series.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_6_Thru_60_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_6_Thru_60_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // This must stay ahead of the series calls below, since they are all built after the
            // provider is bound here.
            base.DataProvider = DP;

            // Each PPO line is 100 times the difference of a fast and a slow EMA of CLOSE, divided
            // by the slow EMA. With a fast value of 102 and a slow value of 100 this gives 2. The
            // first pair is 3/6, and the rest step by 6 through 54/60.
            FormulaData  PPO5 = ((EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100);
            PPO5 .Name ="PPO5";
            // The signal line smooths PPO with an EMA over the same span as the band's slow EMA.
            FormulaData  M5 = EMA(PPO5, 6);
            M5 .Name ="M5";
            FormulaData  PPO10 = ((EMA(CLOSE, 6) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100);
            PPO10 .Name ="PPO10";
            FormulaData  M10 = EMA(PPO10, 12);
            M10 .Name ="M10";
            FormulaData  PPO15 = ((EMA(CLOSE, 12) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100);
            PPO15 .Name ="PPO15";
            FormulaData  M15 = EMA(PPO15, 18);
            M15 .Name ="M15";
            FormulaData  PPO20 = ((EMA(CLOSE, 18) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100);
            PPO20 .Name ="PPO20";
            FormulaData  M20 = EMA(PPO20, 24);
            M20 .Name ="M20";
            FormulaData  PPO25 = ((EMA(CLOSE, 24) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100);
            PPO25 .Name ="PPO25";
            FormulaData  M25 = EMA(PPO25, 30);
            M25 .Name ="M25";
            FormulaData  PPO30 = ((EMA(CLOSE, 30) - EMA(CLOSE, 36)) / EMA(CLOSE, 36) * 100);
            PPO30 .Name ="PPO30";
            FormulaData  M30 = EMA(PPO30, 36);
            M30 .Name ="M30";
            FormulaData  PPO35 = ((EMA(CLOSE, 36) - EMA(CLOSE, 42)) / EMA(CLOSE, 42) * 100);
            PPO35 .Name ="PPO35";
            FormulaData  M35 = EMA(PPO35, 42);
            M35 .Name ="M35";
            FormulaData  PPO40 = ((EMA(CLOSE, 42) - EMA(CLOSE, 48)) / EMA(CLOSE, 48) * 100);
            PPO40 .Name ="PPO40";
            FormulaData  M40 = EMA(PPO40, 48);
            M40 .Name ="M40";
            FormulaData  PPO45 = ((EMA(CLOSE, 48) - EMA(CLOSE, 54)) / EMA(CLOSE, 54) * 100);
            PPO45 .Name ="PPO45";
            FormulaData  M45 = EMA(PPO45, 54);
            M45 .Name ="M45";
            FormulaData  PPO50 = ((EMA(CLOSE, 54) - EMA(CLOSE, 60)) / EMA(CLOSE, 60) * 100);
            PPO50 .Name ="PPO50";
            FormulaData  M50 = EMA(PPO50, 60);
            M50 .Name ="M50";
            // The comparison is inclusive: a PPO equal to its signal still scores 1, and only a
            // strictly lower PPO scores 0.
            FormulaData  A5 = IF(PPO5 >= M5, 1, 0);
            A5 .Name ="A5";
            FormulaData  A10 = IF(PPO10 >= M10, 1, 0);
            A10 .Name ="A10";
            FormulaData  A15 = IF(PPO15 >= M15, 1, 0);
            A15 .Name ="A15";
            FormulaData  A20 = IF(PPO20 >= M20, 1, 0);
            A20 .Name ="A20";
            FormulaData  A25 = IF(PPO25 >= M25, 1, 0);
            A25 .Name ="A25";
            FormulaData  A30 = IF(PPO30 >= M30, 1, 0);
            A30 .Name ="A30";
            FormulaData  A35 = IF(PPO35 >= M35, 1, 0);
            A35 .Name ="A35";
            FormulaData  A40 = IF(PPO40 >= M40, 1, 0);
            A40 .Name ="A40";
            FormulaData  A45 = IF(PPO45 >= M45, 1, 0);
            A45 .Name ="A45";
            FormulaData  A50 = IF(PPO50 >= M50, 1, 0);
            A50 .Name ="A50";
            // Total is the count of bands scoring 1 times 10, so it ranges over 0, 10, …, 100. For
            // example, three bands at or above their signal lines give 30.
            FormulaData  Total = ((A5 + A10 + A15 + A20 + A25 +A30 + A35 + A40 + A45 + A50) * 10);
            Total .Name ="Total";
            Total .SetAttrs("Width2,ColorBlack");
            FormulaData  TotalA = MA(Total, 3);
            TotalA .Name ="TotalA";
            TotalA .SetAttrs("Width2,ColorRed");
            // This is tested against the fixed level 50. Since Total changes in steps of 10,
            // falling below 50 means dropping to 40 or less.
            FormulaData  Event = CROSSBELOW(Total, 50);
            Event .Name ="Event";
            // Red marks this downward event, unlike the green used for the upward crossing.
            Event .SetAttrs("ColorRed");
            // Event is the only series returned, under the name LongName also reports.
            return new FormulaPackage(new JalveVel.Edge.Scripting.FormulaData[] { Event},"");;                           
        }
        
                            
                            public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
