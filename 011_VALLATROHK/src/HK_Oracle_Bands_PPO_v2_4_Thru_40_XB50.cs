/*
 * Builds one chart signal from closing prices. Ten percentage-gap series are formed from pairs of
 * EMAs of CLOSE, and each one is compared with an EMA of itself. The resulting 0/1 flags are
 * summed and scaled into Total. Run recomputes every series from the provider passed in, and only
 * Event, the CROSSBELOW of Total against the fixed level 50, is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v2_4_Thru_40_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_PPO_v2_4_Thru_40_XB50() { }

        public override FormulaPackage Run(JalveVel.Edge.Scripting.DataProvider.IDataProvider DP)
        {
            // Assigned before the first use of CLOSE or EMA below, so every series in this call
            // reads from this provider.
            base.DataProvider = DP;

            // Gives the gap between the faster and slower EMA as a percentage of the slower one.
            // With EMA(CLOSE,2)=101 and EMA(CLOSE,4)=100 it is (101-100)/100*100 = 1. Later bands
            // step along the periods 2,4,8,12,…,40, and each band's slow period becomes the next
            // band's fast period.
            FormulaData PPO5 = (EMA(CLOSE, 2) - EMA(CLOSE, 4))/EMA(CLOSE, 4)*100;
            PPO5.Name = "PPO5";
            // Each band's signal line is an EMA of its PPO over that band's slow period, from 4
            // here up to 40 for the last band.
            FormulaData M5 = EMA(PPO5, 4);
            M5.Name = "M5";
            FormulaData PPO10 = (EMA(CLOSE, 4) - EMA(CLOSE, 8))/EMA(CLOSE, 8)*100;
            PPO10.Name = "PPO10";
            FormulaData M10 = EMA(PPO10, 8);
            M10.Name = "M10";
            FormulaData PPO15 = (EMA(CLOSE, 8) - EMA(CLOSE, 12))/EMA(CLOSE, 12)*100;
            PPO15.Name = "PPO15";
            FormulaData M15 = EMA(PPO15, 12);
            M15.Name = "M15";
            FormulaData PPO20 = (EMA(CLOSE, 12) - EMA(CLOSE, 16))/EMA(CLOSE, 16)*100;
            PPO20.Name = "PPO20";
            FormulaData M20 = EMA(PPO20, 16);
            M20.Name = "M20";
            FormulaData PPO25 = (EMA(CLOSE, 16) - EMA(CLOSE, 20))/EMA(CLOSE, 20)*100;
            PPO25.Name = "PPO25";
            FormulaData M25 = EMA(PPO25, 20);
            M25.Name = "M25";
            FormulaData PPO30 = (EMA(CLOSE, 20) - EMA(CLOSE, 24))/EMA(CLOSE, 24)*100;
            PPO30.Name = "PPO30";
            FormulaData M30 = EMA(PPO30, 24);
            M30.Name = "M30";
            FormulaData PPO35 = (EMA(CLOSE, 24) - EMA(CLOSE, 28))/EMA(CLOSE, 28)*100;
            PPO35.Name = "PPO35";
            FormulaData M35 = EMA(PPO35, 28);
            M35.Name = "M35";
            FormulaData PPO40 = (EMA(CLOSE, 28) - EMA(CLOSE, 32))/EMA(CLOSE, 32)*100;
            PPO40.Name = "PPO40";
            FormulaData M40 = EMA(PPO40, 32);
            M40.Name = "M40";
            FormulaData PPO45 = (EMA(CLOSE, 32) - EMA(CLOSE, 36))/EMA(CLOSE, 36)*100;
            PPO45.Name = "PPO45";
            FormulaData M45 = EMA(PPO45, 36);
            M45.Name = "M45";
            FormulaData PPO50 = (EMA(CLOSE, 36) - EMA(CLOSE, 40))/EMA(CLOSE, 40)*100;
            PPO50.Name = "PPO50";
            FormulaData M50 = EMA(PPO50, 40);
            M50.Name = "M50";
            // Each flag is 1 where the PPO is at or above its signal line, so a tie counts as 1.
            FormulaData A5 = IF(PPO5 >= M5, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PPO10 >= M10, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PPO15 >= M15, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PPO20 >= M20, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PPO25 >= M25, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PPO30 >= M30, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PPO35 >= M35, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PPO40 >= M40, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PPO45 >= M45, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PPO50 >= M50, 1, 0);
            A50.Name = "A50";
            // Total is always a multiple of 10 from 0 to 100. For example, 7 raised flags give 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // The threshold is the constant 50, which Total can land on exactly because it moves
            // in steps of 10.
            FormulaData Event = CROSSBELOW(Total, 50);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // Only Event goes into the package. The other named series are built but not returned.
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        /// <summary>
        /// Returns the same LongName and empty Description as the other two classes, so these do
        /// not tell them apart.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
    }
}
