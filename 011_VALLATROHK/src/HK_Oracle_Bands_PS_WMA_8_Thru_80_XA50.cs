/*
 * Scores trend agreement across ten weighted moving averages of the close, periods 8 through 80 in
 * steps of 8, and flags the bars where that score rises above the fixed level 50. Each average is
 * compared with its value one bar earlier to give rising and falling flags. From those flags a
 * long state per period holds until the slope reverses. The ten long states are summed and scaled
 * by 10 into Total, from 0 to 100. Only the Event series is returned in the FormulaPackage.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PS_WMA_8_Thru_80_XA50 : FormulaBase
    {

        /// <summary>
        /// Recomputes every series from the bars of DP on each call; only DataProvider is stored on
        /// the instance.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so that C and the functions below read bars from the provider passed
            // to Run.
            DataProvider = DP;

            // The 8-bar weighted average of the close carries the suffix 5 in its flag names, and
            // each later block keeps that pairing, through period 80 with suffix 50.
            FormulaData   WMA8A = WMA(C,8);
            // Previous-bar value of the same average, so each bar is compared with the one before.
            FormulaData   WMA8B = REF(WMA8A,1);
            // True where the average rose; an unchanged average leaves both A5 and B5 false.
            FormulaData   A5 = WMA8A>WMA8B;
            A5.Name = "A5";
            FormulaData   B5 = WMA8A<WMA8B;
            B5.Name = "B5";
            // True when the most recent rise is nearer than the most recent fall. Example: a rise
            // 1 bar ago and a fall 4 bars ago give 1 < 4, so the state is long. Flat bars add one
            // to both counts, so the state is kept until the opposite move.
            FormulaData   Long5 = BARSSINCE(A5)<BARSSINCE(B5);
            Long5.Name = "Long5";
            Long5.SetAttrs("ColorGreen");
            // Opposite state of Long5; it is not added into Total.
            FormulaData   Short5 = BARSSINCE(A5)>BARSSINCE(B5);
            Short5.Name = "Short5";
            Short5.SetAttrs("ColorRed");
            
            // The 16-bar average runs through the same steps as the 8-bar block; each following
            // block does the same for the next period.
            FormulaData   WMA16A = WMA(C,16);
            FormulaData   WMA16B = REF(WMA16A,1);
            FormulaData   A10 = WMA16A>WMA16B;
            A10.Name = "A10";
            FormulaData   B10 = WMA16A<WMA16B;
            B10.Name = "B10";
            FormulaData   Long10 = BARSSINCE(A10)<BARSSINCE(B10);
            Long10.Name = "Long10";
            Long10.SetAttrs("ColorGreen");
            FormulaData   Short10 = BARSSINCE(A10)>BARSSINCE(B10);
            Short10.Name = "Short10";
            Short10.SetAttrs("ColorRed");
            
            FormulaData   WMA24A = WMA(C,24);
            FormulaData   WMA24B = REF(WMA24A,1);
            FormulaData   A15 = WMA24A>WMA24B;
            A15.Name = "A15";
            FormulaData   B15 = WMA24A<WMA24B;
            B15.Name = "B15";
            FormulaData   Long15 = BARSSINCE(A15)<BARSSINCE(B15);
            Long15.Name = "Long15";
            Long15.SetAttrs("ColorGreen");
            FormulaData   Short15 = BARSSINCE(A15)>BARSSINCE(B15);
            Short15.Name = "Short15";
            Short15.SetAttrs("ColorRed");
            
            FormulaData   WMA32A = WMA(C,32);
            FormulaData   WMA32B = REF(WMA32A,1);
            FormulaData   A20 = WMA32A>WMA32B;
            A20.Name = "A20";
            FormulaData   B20 = WMA32A<WMA32B;
            B20.Name = "B20";
            FormulaData   Long20 = BARSSINCE(A20)<BARSSINCE(B20);
            Long20.Name = "Long20";
            Long20.SetAttrs("ColorGreen");
            FormulaData   Short20 = BARSSINCE(A20)>BARSSINCE(B20);
            Short20.Name = "Short20";
            Short20.SetAttrs("ColorRed");
            
            FormulaData   WMA40A = WMA(C,40);
            FormulaData   WMA40B = REF(WMA40A,1);
            FormulaData   A25 = WMA40A>WMA40B;
            A25.Name = "A25";
            FormulaData   B25 = WMA40A<WMA40B;
            B25.Name = "B25";
            FormulaData   Long25 = BARSSINCE(A25)<BARSSINCE(B25);
            Long25.Name = "Long25";
            Long25.SetAttrs("ColorGreen");
            FormulaData   Short25 = BARSSINCE(A25)>BARSSINCE(B25);
            Short25.Name = "Short25";
            Short25.SetAttrs("ColorRed");
            
            FormulaData   WMA48A = WMA(C,48);
            FormulaData   WMA48B = REF(WMA48A,1);
            FormulaData   A30 = WMA48A>WMA48B;
            A30.Name = "A30";
            FormulaData   B30 = WMA48A<WMA48B;
            B30.Name = "B30";
            FormulaData   Long30 = BARSSINCE(A30)<BARSSINCE(B30);
            Long30.Name = "Long30";
            Long30.SetAttrs("ColorGreen");
            FormulaData   Short30 = BARSSINCE(A30)>BARSSINCE(B30);
            Short30.Name = "Short30";
            Short30.SetAttrs("ColorRed");
            
            FormulaData   WMA56A = WMA(C,56);
            FormulaData   WMA56B = REF(WMA56A,1);
            FormulaData   A35 = WMA56A>WMA56B;
            A35.Name = "A35";
            FormulaData   B35 = WMA56A<WMA56B;
            B35.Name = "B35";
            FormulaData   Long35 = BARSSINCE(A35)<BARSSINCE(B35);
            Long35.Name = "Long35";
            Long35.SetAttrs("ColorGreen");
            FormulaData   Short35 = BARSSINCE(A35)>BARSSINCE(B35);
            Short35.Name = "Short35";
            Short35.SetAttrs("ColorRed");
            
            FormulaData   WMA64A = WMA(C,64);
            FormulaData   WMA64B = REF(WMA64A,1);
            FormulaData   A40 = WMA64A>WMA64B;
            A40.Name = "A40";
            FormulaData   B40 = WMA64A<WMA64B;
            B40.Name = "B40";
            FormulaData   Long40 = BARSSINCE(A40)<BARSSINCE(B40);
            Long40.Name = "Long40";
            Long40.SetAttrs("ColorGreen");
            FormulaData   Short40 = BARSSINCE(A40)>BARSSINCE(B40);
            Short40.Name = "Short40";
            Short40.SetAttrs("ColorRed");
            
            FormulaData   WMA72A = WMA(C,72);
            FormulaData   WMA72B = REF(WMA72A,1);
            FormulaData   A45 = WMA72A>WMA72B;
            A45.Name = "A45";
            FormulaData   B45 = WMA72A<WMA72B;
            B45.Name = "B45";
            FormulaData   Long45 = BARSSINCE(A45)<BARSSINCE(B45);
            Long45.Name = "Long45";
            Long45.SetAttrs("ColorGreen");
            FormulaData   Short45 = BARSSINCE(A45)>BARSSINCE(B45);
            Short45.Name = "Short45";
            Short45.SetAttrs("ColorRed");
            
            FormulaData   WMA80A = WMA(C,80);
            FormulaData   WMA80B = REF(WMA80A,1);
            FormulaData   A50 = WMA80A>WMA80B;
            A50.Name = "A50";
            FormulaData   B50 = WMA80A<WMA80B;
            B50.Name = "B50";
            FormulaData   Long50 = BARSSINCE(A50)<BARSSINCE(B50);
            Long50.Name = "Long50";
            Long50.SetAttrs("ColorGreen");
            FormulaData   Short50 = BARSSINCE(A50)>BARSSINCE(B50);
            Short50.Name = "Short50";
            Short50.SetAttrs("ColorRed");
            
            // The Long series are 0/1 values, so the sum counts long averages and the factor 10
            // scales the count to 0..100. Example: 4 of 10 long gives 40.
            FormulaData  Total=(Long5+Long10+Long15+Long20+Long25+Long30+Long35+Long40+Long45+Long50)*(FormulaData)10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData  TotalA=MA(Total,3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            // True on the bar where Total rises above 50. Total moves in steps of 10, so that bar
            // shows 60 or more. Example: 5 long averages (50) followed by 6 (60).
            FormulaData Event = CROSSABOVE(Total,50);
            Event.Name = "Event";
            Event.SetAttrs("ColorGreen");
            // Event is the only series packaged for output.
            return new FormulaPackage(new[] { Event }, "");
        }
        /// <summary>
        /// Display name for the formula, the same as the name of the returned series.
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
    }
}
