/*
 * Counts how many of ten stepped PPO lines sit at or above their own EMA signal lines and scales
 * that count to a 0 to 100 score. It returns the CROSSABOVE of the score against its 3-bar MA as
 * the only output series. All periods are fixed in code, so the empty constructor registers no
 * parameters. Only Event is placed in the returned package.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using JalveVel.Edge;
namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PPO_v3_3_Thru_30_LANDANIX : FormulaBase 
    {

        public HK_Oracle_Bands_PPO_v3_3_Thru_30_LANDANIX()
        {}

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Each PPO block pairs a fast EMA with a slow EMA three bars longer, and the fast
            // periods step 3, 6, 9 up to 30. The suffix in the name (5 to 50) equals neither
            // period.
            FormulaData PPO5 = (EMA(CLOSE, 3) - EMA(CLOSE, 6)) / EMA(CLOSE, 6) * 100;
            PPO5.Name = "PPO5"; 
            // Signal EMA periods grow with the pair: 2, 3, then 6 through 27 in steps of 3.
            FormulaData M5 = EMA(PPO5, 2);
            M5.Name = "M5"; 
            FormulaData PPO10 = (EMA(CLOSE, 6) - EMA(CLOSE, 9)) / EMA(CLOSE, 9) * 100;
            PPO10.Name = "PPO10"; 
            FormulaData M10 = EMA(PPO10, 3);
            M10.Name = "M10"; 
            FormulaData PPO15 = (EMA(CLOSE, 9) - EMA(CLOSE, 12)) / EMA(CLOSE, 12) * 100;
            PPO15.Name = "PPO15"; 
            FormulaData M15 = EMA(PPO15, 6);
            M15.Name = "M15"; 
            FormulaData PPO20 = (EMA(CLOSE, 12) - EMA(CLOSE, 15)) / EMA(CLOSE, 15) * 100;
            PPO20.Name = "PPO20"; 
            FormulaData M20 = EMA(PPO20, 9);
            M20.Name = "M20"; 
            FormulaData PPO25 = (EMA(CLOSE, 15) - EMA(CLOSE, 18)) / EMA(CLOSE, 18) * 100;
            PPO25.Name = "PPO25"; 
            FormulaData M25 = EMA(PPO25, 12);
            M25.Name = "M25"; 
            FormulaData PPO30 = (EMA(CLOSE, 18) - EMA(CLOSE, 21)) / EMA(CLOSE, 21) * 100;
            PPO30.Name = "PPO30"; 
            FormulaData M30 = EMA(PPO30, 15);
            M30.Name = "M30"; 
            FormulaData PPO35 = (EMA(CLOSE, 21) - EMA(CLOSE, 24)) / EMA(CLOSE, 24) * 100;
            PPO35.Name = "PPO35"; 
            FormulaData M35 = EMA(PPO35, 18);
            M35.Name = "M35"; 
            FormulaData PPO40 = (EMA(CLOSE, 24) - EMA(CLOSE, 27)) / EMA(CLOSE, 27) * 100;
            PPO40.Name = "PPO40"; 
            FormulaData M40 = EMA(PPO40, 21);
            M40.Name = "M40"; 
            FormulaData PPO45 = (EMA(CLOSE, 27) - EMA(CLOSE, 30)) / EMA(CLOSE, 30) * 100;
            PPO45.Name = "PPO45"; 
            FormulaData M45 = EMA(PPO45, 24);
            M45.Name = "M45"; 
            FormulaData PPO50 = (EMA(CLOSE, 30) - EMA(CLOSE, 33)) / EMA(CLOSE, 33) * 100;
            PPO50.Name = "PPO50"; 
            FormulaData M50 = EMA(PPO50, 27);
            M50.Name = "M50"; 
            // Each A flag is 1 when the PPO is at or above its signal, ties included, and 0
            // otherwise.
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
            // Ten 0/1 flags times 10 keeps Total between 0 and 100 in steps of 10; e.g. seven PPOs
            // at or above their signals gives 70.
            FormulaData Tot = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Tot.Name = "Total"; 
            Tot.SetAttrs("Width2,ColorBlack");
            FormulaData TotMA = MA(Tot, 3);
            TotMA.Name = "TotalA"; 
            TotMA.SetAttrs("Width2,ColorRed");
            // Event compares Total with TotalA, its own 3-bar MA, and not with a fixed level as
            // the XA50 formula does.
            FormulaData Event = CROSSABOVE(Tot, TotMA);
            Event.Name = "Event"; 
            Event.SetAttrs("ColorGreen");
            
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }

        public override string LongName
        {
            get { return "Event"; }
        }
        public override string Description
        {
            get
            {
                return ""; 
            }
        }
    }
}
