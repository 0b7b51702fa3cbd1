/*
 * Builds a chart oscillator from a price chosen by TYPE1. Run first picks that price, then derives
 * two oscillator lines from moving averages over N1, N2 and N3 bars. It sorts each bar into one of
 * four states by the sign and direction of the first line, and draws each state as a filled line.
 * It also adds a band from a 34-bar mean and deviation, and fills between the two lines by which
 * is higher. Data1, Data2, MXD and MND are not returned; they only feed the plotted series.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    #region Formula Definitions

    // Description: OSC
    // - Formula Name: AGET_Osc
    [JalveVel.Edge.UserCategoryAttribute("HK")]
    public class AGET_Osc : FormulaBase
    {
        public double N1;
        public double N2;
        public double N3;
        public double TYPE1;
        public AGET_Osc()
        {
            this.AddParam("N1", "5", "2", "200", string.Empty, FormulaParamType.calcVal);
            this.AddParam("N2", "17", "3", "400", string.Empty, FormulaParamType.calcVal);
            this.AddParam("N3", "5", "2", "200", string.Empty, FormulaParamType.calcVal);
            this.AddParam("Type1", "5", "1", "8", string.Empty, FormulaParamType.calcVal);
        }
        public override FormulaPackage Run(IDataProvider DP)
        {
            this.DataProvider = DP;
            // Any TYPE1 outside 1 to 7 falls to the four-price average. For example, the default 5
            // gives (OPEN+CLOSE)/2, so OPEN 10 and CLOSE 12 give 11.
            FormulaData Price = IF(TYPE1 == 1, OPEN, 
                       IF(TYPE1 == 2, HIGH, 
                       IF(TYPE1 == 3, LOW, 
                       IF(TYPE1 == 4, CLOSE, 
                       IF(TYPE1 == 5, (OPEN + CLOSE) / 2, 
                       IF(TYPE1 == 6, (HIGH + LOW) / 2, 
                       IF(TYPE1 == 7, (HIGH + LOW + CLOSE) / 3, 
                       (OPEN + HIGH + LOW + CLOSE) / 4)))))));
            Price.Name = "Price";
            
            FormulaData Data1 = EMA(Price, N1) - EMA(Price, N2);
            Data1.Name = "data1";
            // This line averages, over N3 bars, the gap between a simple N1 average and an
            // exponential N2 average.
            FormulaData Data2 = EMA(MA(Price, N1) - EMA(Price, N2), N3);
            Data2.Name = "data2";
            Data2.SetAttrs("colorBlue");
            // MXD and MND take the upper and lower of the two lines on each bar, so bear states
            // trace the top line and bull states trace the bottom one.
            FormulaData MXD = MAX(Data1, Data2);
            MXD.Name = "MXD";
            FormulaData MND = MIN(Data1, Data2);
            MND.Name = "MND";

            // Zero counts as bull, so each bar falls in exactly one of Con1 and Con2.
            FormulaData Con1 = Data1 >= 0;
            Con1.Name = "Con1";
            FormulaData Con2 = Data1 < 0;
            Con2.Name = "Con2";
            // Both tests are strict, so a bar where Data1 equals its previous value meets neither.
            // Such a bar gets NaN in all four state series below.
            FormulaData Con3 = Data1 > REF(Data1, 1);
            Con3.Name = "Con3";
            FormulaData Con4 = Data1 < REF(Data1, 1);
            Con4.Name = "Con4";

            // NaN leaves a gap on bars outside the state, so at most one of the four series has a
            // value on any bar.
            FormulaData BullRise = IF(Con1 & Con3, MND, double.NaN);
            BullRise.Name = "BullRise";
            BullRise.SetAttrs("Width2,partline,ColorLime");
            FormulaData BullFall = IF(Con1 & Con4, MND, double.NaN);
            BullFall.Name = "BullFall";
            BullFall.SetAttrs("Width2,partline,ColorGreen");
            FormulaData BearFall = IF(Con2 & Con4, MXD, double.NaN);
            BearFall.Name = "BearFall";
            BearFall.SetAttrs("Width2,partline,ColorDarkRed");
            FormulaData BearRise = IF(Con2 & Con3, MXD, double.NaN);
            BearRise.Name = "BearRise";
            BearRise.SetAttrs("Width2,partline,ColorRed");

            FormulaData Upper = MA(MA(Price, N1) - MA(Price, N2), 34) + 1.3185 * STD(MA(Price, N1) - MA(Price, N2), 34);
            Upper.Name = "Upper";
            Upper.SetAttrs("Width2,colorBlack");
            FormulaData Lower = MA(MA(Price, N1) - MA(Price, N2), 34) - 1.3185 * STD(MA(Price, N1) - MA(Price, N2), 34);
            Lower.Name = "Lower";
            Lower.SetAttrs("Width2,ColorBlack");

            // Each region fills between its state series and zero, in that state's colour.
            FormulaData Rgn1 = FILLRGN(1, BullRise, 0);
            Rgn1.SetAttrs("ExtendLR,Brush#6000FF00");
            FormulaData Rgn2 = FILLRGN(1, BullFall, 0);
            Rgn2.SetAttrs("ExtendLR,Brush#60006400");
            FormulaData Rgn3 = FILLRGN(1, BearFall, 0);
            Rgn3.SetAttrs("ExtendLR,Brush#608B0000");
            FormulaData Rgn4 = FILLRGN(1, BearRise, 0);
            Rgn4.SetAttrs("ExtendLR,Brush#60FF0000");

            // Both comparisons are strict, so bars where Data1 equals Data2 fall in neither fill.
            FormulaData Rgn5 = FILLRGN((Data1 > Data2), Data1, Data2);
            Rgn5.SetAttrs("Brush#850000FF");
            FormulaData Rgn6 = FILLRGN((Data1 < Data2), Data1, Data2);
            Rgn6.SetAttrs("Brush#90FF0000");   

            SETTEXTVISIBLE(BullRise, false);
            SETTEXTVISIBLE(BullFall, false);
            SETTEXTVISIBLE(BearRise, false);
            SETTEXTVISIBLE(BearFall, false);
            SETTEXTVISIBLE(Upper, false);
            SETTEXTVISIBLE(Lower, false);

            // The array order sets the order of the outputs.
            return new FormulaPackage(new FormulaData[] { BullRise, BullFall, BearFall, BearRise, Upper, Lower, Rgn1, Rgn2, Rgn3, Rgn4, Rgn5, Rgn6}, "");
        }
        public override string LongName => "OSC";
        public override string Description => "Price:=If(Type1==1,Open,If(Type1==2,High,If(Type1==3,Low,If(Type1==4,Close,If(Type1==5,(Open+Close)/2,If(Type1==6,(High+Low)/2,If(Type1==7,(High+Low+Close)/3,(Open+High+Low+Close)/4)))))));\nPossible combos:\n5/17/5_\n5/35/5\n_10/70/10_\n4/34/4_\n25/85/25\n_25/175/25";
    }
    #endregion
}
