using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using System.ComponentModel;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v2_3_Thru_30_XBS : FormulaBase
    {
        public override FormulaPackage Run(IDataProvider DP)
        {
            base.DataProvider = DP;
            //Compute SLPELR
            FormulaData Var5 = SLOPELR(C, 3) / C;
            Var5.Name = "Var5";
            //Compute Moving Averages
            FormulaData A5 = Var5 > MA(Var5,10);
            A5.Name = "A5";

            FormulaData B5 = Var5 < MA(Var5,10);
            B5.Name = "B5";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long5 = BARSSINCE(A5)< BARSSINCE(B5);
            Long5.Name = "Long5";
            //Colour Code
            Long5.SetAttrs("ColorGreen");

            FormulaData Short5 = BARSSINCE(A5) > BARSSINCE(B5);
            Short5.Name = "Short5";
            //Colour Code
            Short5.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var10 = SLOPELR(C, 6) / C;
            Var10.Name = "Var10";
            //Compute Moving Averages
            FormulaData A10 = Var10 > MA(Var10, 10);
            A10.Name = "A10";

            FormulaData B10 = Var10 < MA(Var10,10);
            B10.Name = "B10";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long10 = BARSSINCE(A10)< BARSSINCE(B10);
            Long10.Name = "Long10";
            //Colour Code
            Long10.SetAttrs("ColorGreen");

            FormulaData Short10 = BARSSINCE(A10) > BARSSINCE(B10);
            Short10.Name = "Short10";
            //Colour Code
            Short10.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var15 = SLOPELR(C, 9) / C;
            Var15.Name = "Var15";
            //Compute Moving Averages
            FormulaData A15 = Var15 > MA(Var15, 10);
            A15.Name = "A15";

            FormulaData B15 = Var15 < MA(Var15,10);
            B15.Name = "B15";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long15 = BARSSINCE(A15)< BARSSINCE(B15);
            Long15.Name = "Long15";
            //Colour Code
            Long15.SetAttrs("ColorGreen");

            FormulaData Short15 = BARSSINCE(A15) > BARSSINCE(B15);
            Short15.Name = "Short15";
            //Colour Code
            Short15.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var20 = SLOPELR(C, 12) / C;
            Var20.Name = "Var20";
            //Compute Moving Averages
            FormulaData A20 = Var20 > MA(Var20, 10);
            A20.Name = "A20";

            FormulaData B20 = Var20 < MA(Var20,10);
            B20.Name = "B20";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long20 = BARSSINCE(A20)< BARSSINCE(B20);
            Long20.Name = "Long20";
            //Colour Code
            Long20.SetAttrs("ColorGreen");

            FormulaData Short20 = BARSSINCE(A20) > BARSSINCE(B20);
            Short20.Name = "Short20";
            //Colour Code
            Short20.SetAttrs("ColorRed");

            //Compute SLPELR
            FormulaData Var25 = SLOPELR(C, 15) / C;
            Var25.Name = "Var25";

            //Compute Moving Averages
            FormulaData A25 = Var25 > MA(Var25, 10);
            A25.Name = "A25";

            FormulaData B25 = Var25 < MA(Var25,10);
            B25.Name = "B25";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long25 = BARSSINCE(A25)< BARSSINCE(B25);
            Long25.Name = "Long25";
            //Colour Code
            Long25.SetAttrs("ColorGreen");

            FormulaData Short25 = BARSSINCE(A25) > BARSSINCE(B25);
            Short25.Name = "Short25";
            //Colour Code
            Short25.SetAttrs("ColorRed");

            //Compute SLPELR
            FormulaData Var30 = SLOPELR(C, 18) / C;
            Var30.Name = "Var30";
            //Compute Moving Averages
            FormulaData A30 = Var30 > MA(Var30, 10);
            A30.Name = "A30";

            FormulaData B30 = Var30 < MA(Var30,10);
            B30.Name = "B30";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long30 = BARSSINCE(A30)< BARSSINCE(B30);
            Long30.Name = "Long30";
            //Colour Code
            Long30.SetAttrs("ColorGreen");

            FormulaData Short30 = BARSSINCE(A30) > BARSSINCE(B30);
            Short30.Name = "Short30";
            //Colour Code
            Short30.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var35 = SLOPELR(C, 21) / C;
            Var35.Name = "Var35";
            //Compute Moving Averages
            FormulaData A35 = Var35 > MA(Var35,10);
            A35.Name = "A35";

            FormulaData B35 = Var35 < MA(Var35, 10);
            B35.Name = "B35";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long35 = BARSSINCE(A35)< BARSSINCE(B35);
            Long35.Name = "Long35";
            //Colour Code
            Long35.SetAttrs("ColorGreen");

            FormulaData Short35 = BARSSINCE(A35) > BARSSINCE(B35);
            Short35.Name = "Short35";
            //Colour Code
            Short35.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var40 = SLOPELR(C, 24) / C;
            Var40.Name = "Var40";
            //Compute Moving Averages
            FormulaData A40 = Var40 > MA(Var40,10);
            A40.Name = "A40";

            FormulaData B40 = Var40 < MA(Var40, 10);
            B40.Name = "B40";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long40 = BARSSINCE(A40)< BARSSINCE(B40);
            Long40.Name = "Long40";
            //Colour Code
            Long40.SetAttrs("ColorGreen");

            FormulaData Short40 = BARSSINCE(A40) > BARSSINCE(B40);
            Short40.Name = "Short40";
            //Colour Code
            Short40.SetAttrs("ColorRed");


            //Compute SLPELR
            FormulaData Var45 = SLOPELR(C, 27) / C;
            Var45.Name = "Var45";
            //Compute Moving Averages
            FormulaData A45 = Var45 > MA(Var45, 10);
            A45.Name = "A45";

            FormulaData B45 = Var45 < MA(Var45, 10);
            B45.Name = "B45";
            
            //Bar since the Movering Average has been crossed
            FormulaData Long45 = BARSSINCE(A45)< BARSSINCE(B45);
            Long45.Name = "Long45";
            //Colour Code
            Long45.SetAttrs("ColorGreen");

            FormulaData Short45 = BARSSINCE(A45) > BARSSINCE(B45);
            Short45.Name = "Short45";
            //Colour Code
            Short45.SetAttrs("ColorRed");

            //Compute SLPELR
            FormulaData Var50 = SLOPELR(C, 30) / C;

            Var50.Name = "Var50";

            //Compute Moving Averages
            FormulaData A50 = Var50 > MA(Var50, 10);

            A50.Name = "A50";



            FormulaData B50 = Var50 < MA(Var50, 10);

            B50.Name = "B50";



            //Bar since the Movering Average has been crossed
            FormulaData Long50 = BARSSINCE(A50) < BARSSINCE(B50);

            Long50.Name = "Long50";

            //Colour Code
            Long50.SetAttrs("ColorGreen");



            FormulaData Short50 = BARSSINCE(A50) > BARSSINCE(B50);

            Short50.Name = "Short50";

            //Colour Code
            Short50.SetAttrs("ColorRed");

            // Each Long flag is 0 or 1, so the sum times 10 stays between 0 and 100 in steps of
            // 10. For example, 4 long readings give 40. Changing the number of blocks changes this
            // scale.
            FormulaData Total = (Long5 + Long10+ Long15+ Long20+ Long25+ Long30 + Long35+ Long40+ Long45+ Long50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");

            // The 3-bar average of Total is what the crossing below is tested against. For
            // example, Total readings of 60, 60 and 30 give an average of 50, and Total at 30 is
            // below it.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");


            //Event Signal when the Total line crosses below its moving average
            FormulaData Event = CROSSBELOW(Total, TotalA);
            Event.Name = "Event";
            Event.SetAttrs("ColorRed");

            // The package holds only Event, so the signal depends only on Total and TotalA.
            return new FormulaPackage(new FormulaData[]{Event}, "");
        }

        /// <summary>
        /// Both classes share the LongName Event, so they are told apart only by class name.
        /// </summary>
        public override string LongName => "Event";

        public override string Description => "";
    }
}
