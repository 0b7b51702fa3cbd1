/*
 * Builds the same five-window 0–100 oscillator and returns one series marking the bars where it
 * crosses its upper band, which sits 1.3185 standard deviations above its 34-bar average. C is
 * normalized within each window from 21 to 144 bars, normalized again against its own range,
 * blended with heavier weights for longer windows and lightly averaged.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Cycles_21_34_55_89_144_XAUZ : FormulaBase
    {

        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

        public HK_Cycles_21_34_55_89_144_XAUZ()
        {

        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            //CIRCLE1宏观 MACRO
            FormulaData P0 =EMA( (C- LLV(L,21))/IF(HHV(H,21)>LLV(L,21),HHV(H,21)-LLV(L,21),(FormulaData)1),3);P0.Name="P0";
            FormulaData P1 =EMA( (C- LLV(L,34))/IF(HHV(H,34)>LLV(L,34),HHV(H,34)-LLV(L,34),(FormulaData)1),3);P1.Name="P1";
            FormulaData P2 =EMA( (C- LLV(L,55))/IF(HHV(H,55)>LLV(L,55),HHV(H,55)-LLV(L,55),(FormulaData)1),3);P2.Name="P2";
            FormulaData P3 =EMA( (C- LLV(L,89))/IF(HHV(H,89)>LLV(L,89),HHV(H,89)-LLV(L,89),(FormulaData)1),3);P3.Name="P3";
            FormulaData P4 =EMA( (C- LLV(L,144))/IF(HHV(H,144)>LLV(L,144),HHV(H,144)-LLV(L,144),(FormulaData)1),3);P4.Name="P4";
                                                                             //CIRCLE2 微观 MICROTRENDS
            FormulaData A0 =EMA( (P0- LLV(P0,21))/(HHV(P0,21)-LLV(P0,21)),3);A0.Name="A0";
            FormulaData A1 =EMA( (P1- LLV(P1,34))/(HHV(P1,34)-LLV(P1,34)),3);A1.Name="A1";
            FormulaData A2 =EMA( (P2- LLV(P2,55))/(HHV(P2,55)-LLV(P2,55)),3);A2.Name="A2";
            FormulaData A3 =EMA( (P3- LLV(P3,89))/(HHV(P3,89)-LLV(P3,89)),3);A3.Name="A3";
            FormulaData A4 =EMA( (P4- LLV(P4,144))/(HHV(P4,144)-LLV(P4,144)),3);A4.Name="A4";
            // The weights 1 to 5 sum to 15, so this is a weighted mean of values in 0 to 1, which
            // puts OST in 0 to 100.
            FormulaData OST =MA(MA((A0+A1*2+A2*3+A3*4+A4*5)/15,2),2)*100;OST.Name="OST";
            FormulaData Con1=OST>=50;Con1.Name="Con1";
            FormulaData Con2=OST<50;Con2.Name="Con2";
            FormulaData Con3=OST>REF(OST,1);Con3.Name="Con3";
            FormulaData Con4=OST<REF(OST,1);Con4.Name="Con4";

            FormulaData BullRise=IF (Con1 & Con3,OST,50);BullRise.Name="BullRise";BullRise.SetAttrs("ColorLime");
            FormulaData BullFall=IF (Con1 & Con4,OST,50);BullFall.Name="BullFall";BullFall.SetAttrs("ColorGreen");
            FormulaData BearFall=IF (Con2 & Con4,OST,50);BearFall.Name="BearFall";BearFall.SetAttrs("ColorRed");
            FormulaData BearRise=IF (Con2 & Con3,OST,50);BearRise.Name="BearRise";BearRise.SetAttrs("ColorDarkRed");
            FormulaData Signal=MA(OST,2);Signal.Name="Signal";Signal.SetAttrs("width2,ColorBlue");
            // With a 34-bar mean of 40 and a standard deviation of 10, the band sits at 53.185.
            FormulaData UZ=MA(OST,34)+1.3185*STD(OST,34);UZ.Name="UZ";UZ.SetAttrs("width2,ColorViolet");
            FormulaData LZ=MA(OST,34)-1.3185*STD(OST,34);LZ.Name="LZ";LZ.SetAttrs("width2,ColorViolet");
            // Marks the bar where OST goes from below UZ to above it, which is a push up through
            // the upper band.
            FormulaData Event =CROSS (OST,UZ);Event.Name="Event";

            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        
    }
}
