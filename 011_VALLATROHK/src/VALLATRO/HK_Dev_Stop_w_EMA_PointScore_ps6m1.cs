/*
 * Scores the ranking of four EMAs of each bar's OHLC average from +5 to -5. The sign of that score
 * then picks a volatility stop band, either below the highs or above the lows. Band width comes
 * from a 20-bar mean and standard deviation of the two-bar range, offset in steps of one standard
 * deviation. Run builds every series from the provider it is given, and N1 to N4 set the EMA
 * lengths. Only Event is returned: it is true on the first bar where the close sits below the
 * widest band while the score is negative.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using DataProvider = JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    namespace LANDERA
    {
        [  UserCategory("LANDERA")  ]
        public class HK_Dev_Stop_w_EMA_PointScore_Ps6M1 : FormulaBase
        {
            

            /// <summary>
            /// Lengths of the four EMAs in Run, from the first to the fourth.
            /// </summary>
            public double N1;
            public double N2;
            public double N3;
            public double N4;
            
            public HK_Dev_Stop_w_EMA_PointScore_Ps6M1()
            {
            	// Registers each field by its own name as an integer parameter, so the values the
            	// platform supplies become the EMA lengths.
            	AddParam("N1", "18", "5", "100", "", FormulaParamType.Integer);
            	AddParam("N2", "50", "20", "150", "", FormulaParamType.Integer);
            	AddParam("N3", "100", "60", "200", "", FormulaParamType.Integer);
            	AddParam("N4", "200", "120", "300", "", FormulaParamType.Integer);

            }

            public override FormulaPackage Run(DataProvider::IDataProvider DP)
            {
                // Must come first, because O, H, L, C and the indicator functions below read from
                // this provider.
                DataProvider = DP;
            
            // *************************** ALGORITHM ***************************
            

FormulaData Price = (O + H + L + C) / 4;
Price.Name = "Price";

FormulaData sma1 = EMA(Price, N1);
sma1.Name = "SMA1";

FormulaData sma2 = EMA(Price, N2);
sma2.Name = "SMA2";

FormulaData sma3 = EMA(Price, N3);
sma3.Name = "SMA3";

FormulaData sma4 = EMA(Price, N4);
sma4.Name = "SMA4";

// Each condition is a strict full ordering of the four EMAs, so at most one fires per bar, and any
// tie scores 0.
FormulaData p5 =
 IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4,5,0);
p5.Name = "P5";
p5.SetAttrs("Width2,PointDot,ColorGreen" );

FormulaData Con4A =
 IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3,4,0);
Con4A.Name = "Con4A";
FormulaData Con4B =
 IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4,4,0);
Con4B.Name = "Con4B";
FormulaData Con4C =
 IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4,4,0);
Con4C.Name = "Con4C";
// The three orderings exclude each other, so their sum is 4 or 0 and never more.
FormulaData p4 = Con4A + Con4B + Con4C;
p4.Name = "P4";
p4.SetAttrs("Width2,PointDot,ColorGreen" );


FormulaData p3 =
 IF(sma2 > sma1 & sma1 > sma4 & sma4 >  sma3,3,0);
p3.Name = "P3";
p3.SetAttrs("Width2,PointDot,ColorGreen" );



FormulaData Con2A =
 IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2,2,0);
Con2A.Name = "Con2A";
FormulaData Con2B =
 IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3,2,0);
Con2B.Name = "Con2B";
FormulaData Con2C =
 IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4,2,0);
Con2C.Name = "Con2C";
FormulaData Con2D =
 IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4,2,0);
Con2D.Name = "Con2D";
FormulaData p2 = Con2A + Con2B + Con2C + Con2D;
p2.Name = "P2";
p2.SetAttrs("Width2,PointDot,ColorGreen" );


FormulaData Con1A =
 IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2,1,0);
Con1A.Name = "Con1A";
FormulaData Con1B =
 IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4,1,0);
Con1B.Name = "Con1B";
FormulaData p1 = Con1A + Con1B;
p1.Name = "P1";
p1.SetAttrs("Width2,PointDot,ColorGreen" );



FormulaData m5 =
 IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1,-5,0);
m5.Name = "M5";
m5.SetAttrs("Width2,PointDot,ColorRed" );


FormulaData ConM4A =
 IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1,-4,0);
ConM4A.Name = "ConM4A";
FormulaData ConM4B =
 IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1,-4,0);
ConM4B.Name = "ConM4B";
FormulaData ConM4C =
 IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2,-4,0);
ConM4C.Name = "ConM4C";
FormulaData m4 = ConM4A + ConM4B + ConM4C;
m4.Name = "M4";
m4.SetAttrs("Width2,PointDot,ColorRed" );


FormulaData m3 =
 IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2,-3,0);
m3.Name = "M3";
m3.SetAttrs("Width2,PointDot,ColorRed" );


FormulaData ConM2A =
 IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1,-2,0);
ConM2A.Name = "ConM2A";
FormulaData ConM2B =
 IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1,-2,0);
ConM2B.Name = "ConM2B";
FormulaData ConM2C =
 IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2,-2,0);
ConM2C.Name = "ConM2C";
FormulaData ConM2D =
 IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3,-2,0);
ConM2D.Name = "ConM2D";
FormulaData m2 = ConM2A + ConM2B + ConM2C + ConM2D;
m2.Name = "M2";
m2.SetAttrs("Width2,PointDot,ColorRed" );


FormulaData ConM1A =
 IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1,-1,0);
ConM1A.Name = "ConM1A";
FormulaData ConM1B =
 IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3,-1,0);
ConM1B.Name = "ConM1B";
FormulaData m1 = ConM1A + ConM1B;
m1.Name = "M1";
m1.SetAttrs("Width2,PointDot,ColorRed" );


// Twenty-two of the 24 orderings carry a score. The orderings sma2>sma4>sma1>sma3 and
// sma3>sma1>sma4>sma2 are unscored and leave Total at 0.
FormulaData Total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1;
Total.Name = "Total";
Total.SetAttrs("ColorStick,ColorBlack" );


// The two-bar range is the highest high of this bar and the previous one minus the lowest low of
// the same two bars, averaged over 20 bars.
FormulaData AVTR = MA(HHV(H, 2) - LLV(L, 2), 20);
AVTR.Name = "AVTR";
FormulaData SD = STD(HHV(H, 2) - LLV(L, 2), 20);
SD.Name = "SD";




// A Total above zero takes a trailing floor below the highs, and zero or negative takes a ceiling
// above the lows. Example for the ceiling: with AVTR 10 and SD 2 on all 20 bars and a lowest low
// of 100, this gives 100+10+8 = 118.
FormulaData val6 = IF(Total>0,HHV(H-AVTR-4*SD,20),LLV(L+AVTR+4*SD,20));
val6.Name = "Val6";
val6.SetAttrs("crossdot" );

FormulaData val5 = IF(Total>0,HHV(H-AVTR-3*SD,20),LLV(L+AVTR+3*SD,20));
val5.Name = "Val5";
val5.SetAttrs("crossdot" );

FormulaData val4 = IF(Total>0,HHV(H-AVTR-2*SD,20),LLV(L+AVTR+2*SD,20));
val4.Name = "Val4";
val4.SetAttrs("crossdot" );

FormulaData val3 = IF(Total>0,HHV(H-AVTR-SD,20),LLV(L+AVTR+SD,20));
val3.Name = "Val3";
val3.SetAttrs("crossdot" );

FormulaData val2 = IF(Total>0,HHV(H-AVTR,20),LLV(L+AVTR,20));
val2.Name = "Val2";
val2.SetAttrs("crossdot");

// Tightest band, one SD inside AVTR, while val6 sits four SD beyond it.
FormulaData val1 = IF(Total>0,HHV(H-AVTR+SD,20),LLV(L+AVTR-SD,20));
val1.Name = "Val1";
val1.SetAttrs("crossdot" );





// A Total of exactly 0 scores 0 here, even though the bands above used the ceiling branch for it.
FormulaData PS1 = IF(Total>0&C>val1,6,IF(Total<0&C<val1,-6,0));
PS1.Name = "PS1";
FormulaData PS2 = IF(Total>0&C>val2,5,IF(Total<0&C<val2,-5,0));
PS2.Name = "PS2";
FormulaData PS3 = IF(Total>0&C>val3,4,IF(Total<0&C<val3,-4,0));
PS3.Name = "PS3";
FormulaData PS4 = IF(Total>0&C>val4,3,IF(Total<0&C<val4,-3,0));
PS4.Name = "PS4";
FormulaData PS5 = IF(Total>0&C>val5,2,IF(Total<0&C<val5,-2,0));
PS5.Name = "PS5";
FormulaData PS6 = IF(Total>0&C>val6,1,IF(Total<0&C<val6,-1,0));
PS6.Name = "PS6";

// True only on the bar where PS6 turns -1. For example, PS6 of 0 then -1 gives true, but -1 on two
// bars in a row gives false on the second.
FormulaData Event = PS6==-1 & 
NOT(REF(PS6,1)==-1);
Event.Name = "Event";



// *************************** END OF ALGORITHM ***************************

                return new FormulaPackage(new FormulaData[]
                {
                			Event
                }, "");

            }
            
            /// <summary>
            /// Name under which the platform shows this formula.
            /// </summary>
            public override string LongName
            {

                get { return "Event"; }

            }



            public override string Description
            {


                get
                {
                    return
                        "";
                }

            }


        }
    }

}
