/*
 * Builds a weighted oscillator from a chosen price series and returns an event series marking each
 * bar where that oscillator has just become negative-but-rising. Run reads the nine fields and
 * draws all bars from the data provider it is given. It computes several other series along the
 * way, but only the event series is returned.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_AG_4_Osc_Comb_BearRise : FormulaBase
    {
        public double TYPE1 = 0;
        public double X1 = 0;
        public double X2 = 0;
        public double X3 = 0;
        public double X4 = 0;
        public double Y1 = 0;
        public double Y2 = 0;
        public double Y3 = 0;
        public double Y4 = 0;

        public HK_AG_4_Osc_Comb_BearRise()
        {
            this.AddParam("Type1", "5", "1", "8", "", FormulaParamType.LowInteger);
            this.AddParam("X1", "5", "2", "200", "", FormulaParamType.LowInteger);
            this.AddParam("X2", "5", "2", "200", "", FormulaParamType.LowInteger);
            this.AddParam("X3", "10", "2", "400", "", FormulaParamType.LowInteger);
            this.AddParam("X4", "25", "2", "300", "", FormulaParamType.LowInteger);
            this.AddParam("Y1", "17", "3", "300", "", FormulaParamType.LowInteger);
            this.AddParam("Y2", "35", "3", "300", "", FormulaParamType.LowInteger);
            this.AddParam("Y3", "70", "3", "500", "", FormulaParamType.LowInteger);
            this.AddParam("Y4", "85", "3", "100", "", FormulaParamType.LowInteger);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;

            // The nested IF picks a price for each bar from TYPE1. For example, TYPE1 = 6 gives
            // (HIGH + LOW)/2, and any value outside 1 to 7 falls through to the average of the
            // four prices.
            FormulaData Price=IF((TYPE1==1),OPEN, IF((TYPE1==2),HIGH, IF((TYPE1==3),LOW,
            IF((TYPE1==4),CLOSE, IF((TYPE1==5),(OPEN + CLOSE)/2, IF((TYPE1==6),(HIGH + LOW)/2, IF((TYPE1==7),(HIGH + LOW + CLOSE)/3, (OPEN + HIGH + LOW + CLOSE)/4)))))));
            Price.Name = "Price";
            FormulaData A1=(EMA(Price, X1) - EMA(Price, Y1)) * 1;
            A1.Name = "A1";
            FormulaData A2=(EMA(Price, X2) - EMA(Price, Y2)) * 2;
            A2.Name = "A2";
            FormulaData A3=(EMA(Price, X3) - EMA(Price, Y3)) * 3;
            A3.Name = "A3";
            FormulaData A4=(EMA(Price, X4) - EMA(Price, Y4)) * 4;
            A4.Name = "A4";
            // The weights 1+2+3+4 add up to 10, so dividing by 10 gives a weighted average of the
            // four EMA gaps. For example, gaps of 1, 2, 0 and -1 give (1+4+0-4)/10 = 0.1. Three
            // chained 2-bar MAs then smooth this result.
            FormulaData B=MA(MA(MA((A1 + A2 + A3 + A4)/10, 2), 2), 2);
            B.Name = "B";
            FormulaData Signal=MA(B, 5);
            Signal.Name = "Signal";
            Signal.SetAttrs("ColorBlue");
            FormulaData Con1=B>=0;
            Con1.Name = "Con1";
            FormulaData Con2=B<0;
            Con2.Name = "Con2";
            // If B equals its previous value, neither Con3 nor Con4 holds, so none of the four
            // state flags is 1 on that bar.
            FormulaData Con3=B>REF(B, 1);
            Con3.Name = "Con3";
            FormulaData Con4=B<REF(B, 1);
            Con4.Name = "Con4";
            FormulaData BullRise = IF((Con1 &Con3), 1, 0);
            BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall = IF((Con1 &Con4), 1, 0);
            BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall = IF((Con2 &Con4), 1, 0);
            BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise = IF((Con2 &Con3), 1, 0);
            BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData UZ=MA(B, 34) + 1.3185 * STD(B, 34);
            UZ.Name="UZ";UZ.SetAttrs("Width2,ColorViolet");
            FormulaData LZ=MA(B, 34) - 1.3185 * STD(B, 34);
            // CROSS against 0.5 turns the 0/1 BearRise flag into a one-bar pulse when the flag
            // moves from 0 to 1. A run of consecutive negative-and-rising bars therefore yields a
            // single event.
            LZ.Name="LZ";LZ.SetAttrs("Width2,ColorViolet");FormulaData ret=CROSS(BearRise,0.5);ret.Name="Event";
            return new FormulaPackage(new FormulaData[]{ret}, "");
        }

        public override string LongName
        {
            get { return $"Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
