/*
 * Builds a trailing-stop band indicator whose side follows a trend score taken from four
 * Butterworth-filtered lines. Run filters the open-close midpoint with periods N1 to N4, scores
 * the strict ordering of the four lines from -5 to 5, and sums those scores into Total. A 20-bar
 * average and standard deviation of the two-bar range then set nine stop levels. The levels sit
 * below the highs while Total is positive and above the lows otherwise. Bands between neighbouring
 * levels are filled according to the sign of Total. The constructor registers parameters named
 * after the N1 to N4 fields, which Run uses as the filter periods.
 */
#region Using directives

using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

#endregion////USER GLOBAL DECLARATIONS

namespace VALLATRO.HK
{
    /// <summary>
    /// Formula class listed under the HK category. The constructor declares its inputs, Run builds
    /// every output series, and LongName gives the display name.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Dev_Stop_Buttered_Template : FormulaBase
    {
        // Dev Stop - Buttered
        public double N1;
        /// <summary>
        /// N2 to N4, like N1, are each passed as the period of one filtered line: N2 for SMA2, N3
        /// for SMA3 and N4 for SMA4.
        /// </summary>
        public double N2;
        public double N3;
        public double N4;

        /// <summary>
        /// Registers the four parameters, each under the exact name of one N field. Keep a field
        /// and its string the same when renaming either.
        /// </summary>
        public HK_Dev_Stop_Buttered_Template()
        {
            AddParam("N1", "3", "2", "200", "", FormulaParamType.TEXT);
            AddParam("N2", "5", "4", "250", "", FormulaParamType.TEXT);
            AddParam("N3", "8", "8", "300", "", FormulaParamType.TEXT);
            AddParam("N4", "10", "10", "350", "", FormulaParamType.TEXT);
        }

        /// <summary>
        /// Builds everything in one pass: four filtered lines, ranking scores combined into Total,
        /// range statistics, nine stop levels chosen by the sign of Total, and sixteen fills. Only
        /// the lines, the levels and the fills go into the returned package.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // The provider is stored before any price series such as OPEN, CLOSE, H or L is used
            // below.
            DataProvider = DP;

            ////USER CODE STARTS HERE

             FormulaData SMA1 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, N1) ;
                         // SMA1 to SMA4 each filter the open-close midpoint through a two-pole
                         // Butterworth filter with period N1, N2, N3 or N4; for example, open 10
                         // and close 12 give 11. They are filter outputs, not simple averages,
                         // despite their names.
                         SMA1.Name = "SMA1";
                         SMA1.SetAttrs("width2" + "," + "ColorCyan");
                                                 
                         FormulaData SMA2 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, N2) ;
                         SMA2.Name = "SMA2";
                         SMA2.SetAttrs("width2" + "," + "ColorCyan");
                 
                         FormulaData SMA3 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, N3) ;
                         SMA3.Name = "SMA3";
                         SMA3.SetAttrs("width2" + "," + "ColorCyan");
                 
                         FormulaData SMA4 = BUTTERWORTHFILTER_2POLE ((OPEN+CLOSE)/2, N4) ;
                         SMA4.Name = "SMA4";
                         SMA4.SetAttrs("width2" + "," + "ColorCyan");
                 
                         // Each ranking condition tests one strict descending order of the four
                         // lines, so at most one condition in the whole set is true on a bar. P5
                         // scores 5 for SMA1 > SMA2 > SMA3 > SMA4, for example values 10, 9, 8 and
                         // 7.
                         FormulaData P5 = IF ((SMA1 >  SMA2) & (SMA2 >  SMA3) & (SMA3 >  SMA4), 5, 0);
                         P5.Name = "P5";
                         P5.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorGreen");
                 
                         // Con4A to Con4C each score 4 for an order one adjacent swap away from
                         // P5's. In line numbers these orders are 1-2-4-3, 1-3-2-4 and 2-1-3-4.
                         FormulaData Con4A = IF ((SMA1 >  SMA2) & (SMA2 >  SMA4) & (SMA4 >  SMA3), 4, 0);
                         Con4A.Name = "Con4A";
                 
                         FormulaData Con4B = IF ((SMA1 >  SMA3) & (SMA3 >  SMA2) & (SMA2 >  SMA4), 4, 0);
                         Con4B.Name = "Con4B";
                 
                         FormulaData Con4C = IF ((SMA2 >  SMA1) & (SMA1 >  SMA3) & (SMA3 >  SMA4), 4, 0);
                         Con4C.Name = "Con4C";
                 
                         // Because the three orders exclude each other, the sum is either 4 or 0,
                         // never 8 or 12.
                         FormulaData P4 = Con4A + Con4B + Con4C;
                         P4.Name = "P4";
                         P4.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorGreen");
                 
                         // P3 is the order 2-1-4-3, which is two adjacent swaps away from P5.
                         FormulaData P3 = IF ((SMA2 >  SMA1) & (SMA1 >  SMA4) & (SMA4 >  SMA3), 3, 0);
                         P3.Name = "P3";
                         P3.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorGreen");
                 
                         // Con2A to Con2D match the orders 1-3-4-2, 1-4-2-3, 2-3-1-4 and 3-1-2-4,
                         // and each is worth 2.
                         FormulaData Con2A = IF ((SMA1 >  SMA3) & (SMA3 >  SMA4) & (SMA4 >  SMA2), 2, 0);
                         Con2A.Name = "Con2A";
                 
                         FormulaData Con2B = IF ((SMA1 >  SMA4) & (SMA4 >  SMA2) & (SMA2 >  SMA3), 2, 0);
                         Con2B.Name = "Con2B";
                 
                         FormulaData Con2C = IF ((SMA2 >  SMA3) & (SMA3 >  SMA1) & (SMA1 >  SMA4), 2, 0);
                         Con2C.Name = "Con2C";
                 
                         FormulaData Con2D = IF ((SMA3 >  SMA1) & (SMA1 >  SMA2) & (SMA2 >  SMA4), 2, 0);
                         Con2D.Name = "Con2D";
                 
                         // As with P4, at most one term is non-zero, so P2 is either 2 or 0.
                         FormulaData P2 = Con2A + Con2B + Con2C + Con2D;
                         P2.Name = "P2";
                         P2.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorGreen");
                 
                         // Con1A and Con1B match the orders 1-4-3-2 and 3-2-1-4, and each is worth
                         // 1.
                         FormulaData Con1A = IF ((SMA1 >  SMA4) & (SMA4 >  SMA3) & (SMA3 >  SMA2), 1, 0);
                         Con1A.Name = "Con1A";
                 
                         FormulaData Con1B = IF ((SMA3 >  SMA2) & (SMA2 >  SMA1) & (SMA1 >  SMA4), 1, 0);
                         Con1B.Name = "Con1B";
                 
                         FormulaData P1 = Con1A + Con1B;
                         P1.Name = "P1";
                         P1.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorGreen");
                 
                 
                         // Every negative condition is the exact reverse of a positive one, with
                         // the score negated. M5 reverses P5, ConM4A to ConM4C reverse Con4A to
                         // Con4C, and so on down to ConM1B, which reverses Con1B.
                         FormulaData M5 = IF ((SMA4 >  SMA3) & (SMA3 >  SMA2) & (SMA2 >  SMA1), -5, 0);
                         M5.Name = "M5";
                         M5.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorRed");
                 
                         FormulaData ConM4A = IF ((SMA3 >  SMA4) & (SMA4 >  SMA2) & (SMA2 >  SMA1), -4, 0);
                         ConM4A.Name = "ConM4A";
                 
                         FormulaData ConM4B = IF ((SMA4 >  SMA2) & (SMA2 >  SMA3) & (SMA3 >  SMA1), -4, 0);
                         ConM4B.Name = "ConM4B";
                 
                         FormulaData ConM4C = IF ((SMA4 >  SMA3) & (SMA3 >  SMA1) & (SMA1 >  SMA2), -4, 0);
                         ConM4C.Name = "ConM4C";
                 
                         FormulaData M4 = ConM4A + ConM4B + ConM4C;
                         M4.Name = "M4";
                         M4.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorRed");
                         
                         FormulaData M3 = IF ((SMA3 >  SMA4) & (SMA4 >  SMA1) & (SMA1 >  SMA2), -3, 0);
                         M3.Name = "M3";
                         M3.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorRed");
                 
                         FormulaData ConM2A = IF ((SMA2 >  SMA4) & (SMA4 >  SMA3) & (SMA3 >  SMA1), -2, 0);
                         ConM2A.Name = "ConM2A";
                 
                         FormulaData ConM2B = IF ((SMA3 >  SMA2) & (SMA2 >  SMA4) & (SMA4 >  SMA1), -2, 0);
                         ConM2B.Name = "ConM2B";
                 
                         FormulaData ConM2C = IF ((SMA4 >  SMA1) & (SMA1 >  SMA3) & (SMA3 >  SMA2), -2, 0);
                         ConM2C.Name = "ConM2C";
                         
                         FormulaData ConM2D = IF ((SMA4 >  SMA2) & (SMA2 >  SMA1) & (SMA1 >  SMA3), -2, 0);
                         ConM2D.Name = "ConM2D";
                 
                         FormulaData M2 = ConM2A + ConM2B + ConM2C + ConM2D;
                         M2.Name = "M2";
                         M2.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorRed");
                 
                         FormulaData ConM1A = IF ((SMA2 >  SMA3) & (SMA3 >  SMA4) & (SMA4 >  SMA1), -1, 0);
                         ConM1A.Name = "ConM1A";
                 
                         FormulaData ConM1B = IF ((SMA4 >  SMA1) & (SMA1 >  SMA2) & (SMA2 >  SMA3), -1, 0);
                         ConM1B.Name = "ConM1B";
                 
                         FormulaData M1 = ConM1A + ConM1B;
                         M1.Name = "M1";
                         M1.SetAttrs("Width2" + "," + "PointDot" + "," + "ColorRed");
                 
                         // Total is the single score for the bar, from -5 to 5. Because every test
                         // is strict, it is 0 when any two lines are equal. It is also 0 for the
                         // orders 2-4-1-3 and 3-1-4-2, which no condition covers.
                         FormulaData Total = P5 + P4 + P3 + P2 + P1 + M5 + M4 + M3 + M2 + M1;
                         Total.Name = "Total";
                         Total.SetAttrs("ColorStick" + "," + "ColorBlack");
                 
                         // AVTR is the 20-bar average of the two-bar range. That range is the
                         // higher high of the current and previous bar minus their lower low.
                         FormulaData AVTR = MA(HHV(H,2)-LLV(L,2),20);
                         AVTR.Name = "AVTR";
                 
                         // SD is the 20-bar standard deviation of the same two-bar range and
                         // serves as the step between stop levels.
                         FormulaData SD = STD(HHV(H,2)-LLV(L,2),20);
                         SD.Name = "SD";
                 
                 
                         // While Total is positive, each level is the highest value over 20 bars
                         // of the high minus AVTR and a multiple of SD, so it sits below price.
                         // Otherwise, including when Total is zero, it is the lowest value over 20
                         // bars of the low plus AVTR and that multiple, so it sits above price.
                         // Val9 uses 4 SD on the far side of AVTR, and Val1 uses 4 SD on the near
                         // side.
                         FormulaData Val9 = IF(Total>0, HHV(H-AVTR-4*SD,20), LLV(L+AVTR+4*SD,20));
                         Val9.Name = "Val9";
                         Val9.SetAttrs("crossdot" + "," + "ColorGray");
                 
                         FormulaData Val8 = IF(Total>0, HHV(H-AVTR-3*SD,20), LLV(L+AVTR+3*SD,20));
                         Val8.Name = "Val8";
                         Val8.SetAttrs("crossdot" + "," + "ColorRed");
                 
                         FormulaData Val7 = IF(Total>0, HHV(H-AVTR-2*SD,20), LLV(L+AVTR+2*SD,20));
                         Val7.Name = "Val7";
                         Val7.SetAttrs("crossdot" + "," + "ColorGreen");
                 
                         FormulaData Val6 = IF(Total>0, HHV(H-AVTR-1*SD,20), LLV(L+AVTR+1*SD,20));
                         Val6.Name = "Val6";
                         Val6.SetAttrs("crossdot" + "," + "ColorBlue");
                 
                         // Worked example with a positive Total, high 100, AVTR 2 and SD 0.5: the
                         // bar's own values are 96 for Val9, 98 for Val5 and 100 for Val1. Taking
                         // the 20-bar highest value can only leave each of these equal or raise
                         // it.
                         FormulaData Val5 = IF(Total>0, HHV(H-AVTR,20), LLV(L+AVTR,20));
                         Val5.Name = "Val5";
                         Val5.SetAttrs("crossdot" + "," + "ColorBlack");
                 
                         FormulaData Val4 = IF(Total>0, HHV(H-AVTR+1*SD,20), LLV(L+AVTR-1*SD,20));
                         Val4.Name = "Val4";
                         Val4.SetAttrs("crossdot" + "," + "ColorBlue");
                 
                         FormulaData Val3 = IF(Total>0, HHV(H-AVTR+2*SD,20), LLV(L+AVTR-2*SD,20));
                         Val3.Name = "Val3";
                         Val3.SetAttrs("crossdot" + "," + "ColorGreen");
                 
                         FormulaData Val2 = IF(Total>0, HHV(H-AVTR+3*SD,20), LLV(L+AVTR-3*SD,20));
                         Val2.Name = "Val2";
                         Val2.SetAttrs("crossdot" + "," + "ColorRed");
                 
                         // Val1 is the level nearest price on both sides. If 4 SD exceeds AVTR,
                         // Val1 lands beyond the high or low it starts from.
                         FormulaData Val1 = IF(Total>0, HHV(H-AVTR+4*SD,20), LLV(L+AVTR-4*SD,20));
                         Val1.Name = "Val1";
                         Val1.SetAttrs("crossdot" + "," + "ColorGray");
                 
                         // Val41 to Val48 each pair two neighbouring levels and apply only where
                         // Total is positive. ExtendLR and the brush text are passed unchanged to
                         // SetAttrs.
                         FormulaData Val41 = FILLRGN(Total>0, Val1, Val2);
                         Val41.SetAttrs("ExtendLR" + "," + "Brush#20FFFF00");
                         
                         FormulaData Val42 = FILLRGN(Total>0, Val2, Val3);
                         Val42.SetAttrs("ExtendLR" + "," + "Brush#20FF0000");
                 
                         FormulaData Val43 = FILLRGN(Total>0, Val3, Val4);
                         Val43.SetAttrs("ExtendLR" + "," + "Brush#207CFC00");
                 
                         FormulaData Val44 = FILLRGN(Total>0, Val4, Val5);
                         Val44.SetAttrs("ExtendLR" + "," + "Brush#2000FFFF");
                 
                         FormulaData Val45 = FILLRGN(Total>0, Val5, Val6);
                         Val45.SetAttrs("ExtendLR" + "," + "Brush#4500FFFF");
                 
                         FormulaData Val46 = FILLRGN(Total>0, Val6, Val7);
                         Val46.SetAttrs("ExtendLR" + "," + "Brush#457CFC00");
                         
                         FormulaData Val47 = FILLRGN(Total>0, Val7, Val8);
                         Val47.SetAttrs("ExtendLR" + "," + "Brush#45FF0000");
                 
                         FormulaData Val48 = FILLRGN(Total>0, Val8, Val9);
                         Val48.SetAttrs("ExtendLR" + "," + "Brush#45FFFF00");
                         
                         // Val31 to Val38 cover a Total below zero using the same level pairs.
                         // Each reuses a brush string from the positive set in reverse order:
                         // Val31 matches Val48, and Val38 matches Val41. Bars where Total is
                         // exactly 0 get no fill from either set.
                         FormulaData Val31 = FILLRGN(Total<0, Val1, Val2);
                         Val31.SetAttrs("ExtendLR" + "," + "Brush#45FFFF00");
                         
                         FormulaData Val32 = FILLRGN(Total<0, Val2, Val3);
                         Val32.SetAttrs("ExtendLR" + "," + "Brush#45FF0000");
                 
                         FormulaData Val33 = FILLRGN(Total<0, Val3, Val4);
                         Val33.SetAttrs("ExtendLR" + "," + "Brush#457CFC00");
                 
                         FormulaData Val34 = FILLRGN(Total<0, Val4, Val5);
                         Val34.SetAttrs("ExtendLR" + "," + "Brush#4500FFFF");
                 
                         FormulaData Val35 = FILLRGN(Total<0, Val5, Val6);
                         Val35.SetAttrs("ExtendLR" + "," + "Brush#2000FFFF");
                        
                         FormulaData Val36 = FILLRGN(Total<0, Val6, Val7);
                         Val36.SetAttrs("ExtendLR" + "," + "Brush#207CFC00");
                         
                         FormulaData Val37 = FILLRGN(Total<0, Val7, Val8);
                         Val37.SetAttrs("ExtendLR" + "," + "Brush#20FF0000");
                 
                         FormulaData Val38 = FILLRGN(Total<0, Val8, Val9);
                         Val38.SetAttrs("ExtendLR" + "," + "Brush#20FFFF00");
                         
          ////USER CODE ENDS HERE
          
          return new FormulaPackage(new[] { SMA1, SMA2, SMA3, SMA4, Val9, Val8, Val7, Val6, Val5, Val4, Val3, Val2, Val1, Val41, 
                                              Val42, Val43, Val44, Val45, Val46, Val47, Val48, Val31, Val32, Val33, Val34, Val35, 
                                              Val36, Val37, Val38 }, "");
                                   }

        /// <summary>
        /// Returns the display name DevStop, which the Chaos Balance Lines formula also uses.
        /// </summary>
        public override string  LongName
        {
            get{ return "DevStop";}
        }
        
       /// <summary>
       /// Description is an empty string.
       /// </summary>
       public override string  Description
       {
           get{ return "";}
       }

                                   
    
    
    }
    
    
}
