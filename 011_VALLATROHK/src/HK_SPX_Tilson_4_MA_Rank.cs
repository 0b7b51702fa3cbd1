/*
 * Builds the same four weighted-EMA lines as the T3/T5/T8/T13 formula and scores how they are
 * ordered on each bar. Every condition below tests one strict ordering of the four lines from
 * highest to lowest. A matched ordering scores from +5 to -5, and the score is added into a Total
 * line. The P groups hold the positive scores and the M groups the negative ones. Each positive or
 * negative group also drives a filled band at its own score level, and the package returns Total
 * first and the ten bands after it.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   [UserCategoryAttribute("HK")]
      public class HK_SPX_Tilson_4_MA_Rank : FormulaBase
    {

       public string SYM="";
        public HK_SPX_Tilson_4_MA_Rank()
        {

            // Registers SYM with "$SPX" as its default value; Run reads the field through FML.
            AddParam("SYM", "$SPX", "", "", "", FormulaParamType.PARAM_SYM);
        }
     
        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;

            FormulaData symClose = FML(SYM, "C");
            symClose.Name = "SC";
            FormulaData symHigh = FML(SYM, "H");
            symHigh.Name = "SH";
            FormulaData symLow = FML(SYM, "L");
            symLow.Name = "SL";
            FormulaData symOpen = FML(SYM, "O");
            symOpen.Name = "SO";

            // Same four-price mean and EMA chains as the plain formula, so the lines match it bar
            // for bar.
            FormulaData avgPrice = (symOpen + symHigh + symLow + symClose) / (FormulaData)4; avgPrice.Name = "A1";

            FormulaData ema3_1 = EMA(avgPrice, 3); ema3_1.Name = "e1";
            FormulaData ema3_2 = EMA(ema3_1, 3); ema3_2.Name = "e2";
            FormulaData ema3_3 = EMA(ema3_2, 3); ema3_3.Name = "e3";
            FormulaData ema3_4 = EMA(ema3_3, 3); ema3_4.Name = "e4";
            FormulaData ema3_5 = EMA(ema3_4, 3); ema3_5.Name = "e5";
            FormulaData ema3_6 = EMA(ema3_5, 3); ema3_6.Name = "e6";

            FormulaData ema5_1 = EMA(avgPrice, 5); ema5_1.Name = "e1a";
            FormulaData ema5_2 = EMA(ema5_1, 5); ema5_2.Name = "e2a";
            FormulaData ema5_3 = EMA(ema5_2, 5); ema5_3.Name = "e3a";
            FormulaData ema5_4 = EMA(ema5_3, 5); ema5_4.Name = "e4a";
            FormulaData ema5_5 = EMA(ema5_4, 5); ema5_5.Name = "e5a";
            FormulaData ema5_6 = EMA(ema5_5, 5); ema5_6.Name = "e6a";

            FormulaData ema8_1 = EMA(avgPrice, 8); ema8_1.Name = "e1b";
            FormulaData ema8_2 = EMA(ema8_1, 8); ema8_2.Name = "e2b";
            FormulaData ema8_3 = EMA(ema8_2, 8); ema8_3.Name = "e3b";
            FormulaData ema8_4 = EMA(ema8_3, 8); ema8_4.Name = "e4b";
            FormulaData ema8_5 = EMA(ema8_4, 8); ema8_5.Name = "e5b";
            FormulaData ema8_6 = EMA(ema8_5, 8); ema8_6.Name = "e6b";

            FormulaData ema13_1 = EMA(avgPrice, 13); ema13_1.Name = "e1c";
            FormulaData ema13_2 = EMA(ema13_1, 13); ema13_2.Name = "e2c";
            FormulaData ema13_3 = EMA(ema13_2, 13); ema13_3.Name = "e3c";
            FormulaData ema13_4 = EMA(ema13_3, 13); ema13_4.Name = "e4c";
            FormulaData ema13_5 = EMA(ema13_4, 13); ema13_5.Name = "e5c";
            FormulaData ema13_6 = EMA(ema13_5, 13); ema13_6.Name = "e6c";


            FormulaData coef1 = (FormulaData)(-0.236029032); coef1.Name = "c1";
            FormulaData coef2 = (FormulaData)(1.8538590959999999); coef2.Name = "c2";
            FormulaData coef3 = (FormulaData)(-4.853631096); coef3.Name = "c3";
            FormulaData coef4 = (FormulaData)(4.2358010320); coef4.Name = "c4";


            // Same weights, which sum to 1, applied to the third to sixth EMAs of each chain.
            FormulaData t13 = coef1 * ema13_6 + coef2 * ema13_5 + coef3 * ema13_4 + coef4 * ema13_3;  t13.Name = "T13"; t13.SetAttrs("Width2,ColorBlue");
            FormulaData t8 = coef1 * ema8_6 + coef2 * ema8_5 + coef3 * ema8_4 + coef4 * ema8_3; t8.Name = "T8"; t8.SetAttrs("Width2,ColorCyan");
            FormulaData t5 = coef1 * ema5_6 + coef2 * ema5_5 + coef3 * ema5_4 + coef4 * ema5_3; t5.Name = "T5"; t5.SetAttrs("Width2,ColorRed");
            FormulaData t3 = coef1 * ema3_6 + coef2 * ema3_5 + coef3 * ema3_4 + coef4 * ema3_3; t3.Name = "T3"; t3.SetAttrs("Width2,ColorGreen");

 
            // Copies renamed for the ranking: sma1 is T3 (shortest period), sma2 is T5, sma3 is T8
            // and sma4 is T13.
            FormulaData sma1 = t3.Clone(); sma1.Name = "SMA1";
            FormulaData sma2 = t5.Clone(); sma2.Name = "SMA2";
            FormulaData sma3 = t8.Clone(); sma3.Name = "SMA3";
            FormulaData sma4 = t13.Clone(); sma4.Name = "SMA4";



            // Scores 5 only when the lines are fully ordered from shortest to longest period; the
            // three comparisons are joined per bar by &, and IF gives 5 or 0.
            FormulaData p5 = IF(sma1 > sma2 & sma2 > sma3 & sma3 > sma4,(FormulaData)5,(FormulaData)0); p5.Name = "P5";

            p5.SetAttrs("Width2,PointDot,ColorGreen");

      

            //P4

            FormulaData con4A = IF(sma1 > sma2 & sma2 > sma4 & sma4 > sma3,(FormulaData)4,(FormulaData)0); con4A.Name = "Con4A";

            FormulaData con4B = IF(sma1 > sma3 & sma3 > sma2 & sma2 > sma4,(FormulaData)4,(FormulaData)0); con4B.Name = "Con4B";

            FormulaData con4C = IF(sma2 > sma1 & sma1 > sma3 & sma3 > sma4,(FormulaData)4,(FormulaData)0); con4C.Name = "Con4C";

            // The three orderings in this group exclude one another, so on any bar the sum is 4 or
            // 0, never 8 or 12.
            FormulaData p4 = con4A + con4B + con4C; p4.Name = "P4";

            p4.SetAttrs("Width2,PointDot,ColorGreen");

            //P3

            FormulaData p3 = IF(sma2 > sma1 & sma1 > sma4 & sma4 > sma3,(FormulaData)3,(FormulaData)0);  p3.Name = "P3";

            p3.SetAttrs("Width2,PointDot,ColorGreen");

            //P2

            FormulaData con2A = IF(sma1 > sma3 & sma3 > sma4 & sma4 > sma2,(FormulaData)2,(FormulaData)0); con2A.Name = "Con2A";

            FormulaData con2B = IF(sma1 > sma4 & sma4 > sma2 & sma2 > sma3,(FormulaData)2,(FormulaData)0);  con2B.Name = "Con2B";

            FormulaData con2C = IF(sma2 > sma3 & sma3 > sma1 & sma1 > sma4,(FormulaData)2,(FormulaData)0); con2C.Name = "Con2C";

            FormulaData con2D = IF(sma3 > sma1 & sma1 > sma2 & sma2 > sma4,(FormulaData)2,(FormulaData)0); con2D.Name = "Con2D";

            // Four different orderings each worth 2; at most one can hold on a bar, so p2 is 2 or
            // 0.
            FormulaData p2 = con2A + con2B + con2C + con2D; p2.Name = "P2";

            p2.SetAttrs("Width2,PointDot,ColorGreen");

     
            //P1

            FormulaData con1A = IF(sma1 > sma4 & sma4 > sma3 & sma3 > sma2,(FormulaData)1,(FormulaData)0); con1A.Name = "Con1A";

            FormulaData con1B = IF(sma3 > sma2 & sma2 > sma1 & sma1 > sma4,(FormulaData)1,(FormulaData)0); con1B.Name = "Con1B";

            // Orderings sma1>sma4>sma3>sma2 and sma3>sma2>sma1>sma4 score 1; p1 is 1 or 0.
            FormulaData p1 = con1A + con1B; p1.Name = "P1";

            p1.SetAttrs("Width2,PointDot,ColorGreen");


   
            // Exact reverse of the P5 ordering, scored -5.
            FormulaData m5 = IF(sma4 > sma3 & sma3 > sma2 & sma2 > sma1,(FormulaData)(-5),(FormulaData)0); m5.Name = "M5";

            m5.SetAttrs("Width2,PointDot,ColorRed");

            
            //M4

            FormulaData conM4A = IF(sma3 > sma4 & sma4 > sma2 & sma2 > sma1,(FormulaData)(-4),(FormulaData)0); conM4A.Name = "ConM4A";

            FormulaData conM4B = IF(sma4 > sma2 & sma2 > sma3 & sma3 > sma1,(FormulaData)(-4),(FormulaData)0); conM4B.Name = "ConM4B";

            FormulaData conM4C = IF(sma4 > sma3 & sma3 > sma1 & sma1 > sma2,(FormulaData)(-4),(FormulaData)0); conM4C.Name = "ConM4C";

            // Each M condition is the reverse of one P condition and carries its negated score;
            // for example M4A (sma3>sma4>sma2>sma1) reverses Con4A (sma1>sma2>sma4>sma3).
            FormulaData m4 = conM4A + conM4B + conM4C; m4.Name = "M4";

            m4.SetAttrs("Width2,PointDot,ColorRed");



            //M3
            FormulaData m3 = IF(sma3 > sma4 & sma4 > sma1 & sma1 > sma2,(FormulaData)(-3),(FormulaData)0); m3.Name = "M3";

            m3.SetAttrs("Width2,PointDot,ColorRed");


            //M2

            FormulaData conM2A = IF(sma2 > sma4 & sma4 > sma3 & sma3 > sma1,(FormulaData)(-2),(FormulaData)0); conM2A.Name = "ConM2A";

            FormulaData conM2B = IF(sma3 > sma2 & sma2 > sma4 & sma4 > sma1,(FormulaData)(-2),(FormulaData)0); conM2B.Name = "ConM2B";

            FormulaData conM2C = IF(sma4 > sma1 & sma1 > sma3 & sma3 > sma2,(FormulaData)(-2),(FormulaData)0); conM2C.Name = "ConM2C";

            FormulaData conM2D = IF(sma4 > sma2 & sma2 > sma1 & sma1 > sma3,(FormulaData)(-2),(FormulaData)0); conM2D.Name = "ConM2D";

            // Four reversed orderings each worth -2; m2 is -2 or 0.
            FormulaData m2 = conM2A + conM2B + conM2C + conM2D; m2.Name = "M2";

            m2.SetAttrs("Width2,PointDot,ColorRed");

            //-M1

            FormulaData conM1A = IF(sma2 > sma3 & sma3 > sma4 & sma4 > sma1,(FormulaData)(-1),(FormulaData)0); conM1A.Name = "ConM1A";

            FormulaData conM1B = IF(sma4 > sma1 & sma1 > sma2 & sma2 > sma3,(FormulaData)(-1),(FormulaData)0); conM1B.Name = "ConM1B";

            // Reverses of the two P1 orderings; m1 is -1 or 0.
            FormulaData m1 = conM1A + conM1B; m1.Name = "M1";

            m1.SetAttrs("Width2,PointDot,ColorRed");

        
            // All 22 conditions are distinct strict orderings, so at most one is true on a bar and
            // Total lies between -5 and 5. A tie between any two lines, or an ordering not listed,
            // leaves every term at 0. For example, sma1>sma3>sma2>sma4 matches only Con4B, so
            // Total is 4.
            FormulaData total = p5 + p4 + p3 + p2 + p1 + m5 + m4 + m3 + m2 + m1; total.Name = "Total";

        
            // Only a colour is set here, unlike the width-2 settings used on the score series.
            total.SetAttrs("ColorBlack");

           
            // Each up band gets the condition that its group score is positive, plus levels 0 and
            // its score, so bands 1 to 5 reach up from 0 to heights 1 to 5; the ExtendLR and Brush
            // attrs set how each band is drawn.
            FormulaData plotUp1 = FILLRGN(p1 > (FormulaData)0,(FormulaData)0,(FormulaData)1); plotUp1.Name = "PlotUp1";

            plotUp1.SetAttrs("ExtendLR,Brush#80ADFF2F");
           
            FormulaData plotUp2 = FILLRGN(p2 > (FormulaData)0,(FormulaData)0,(FormulaData)2); plotUp2.Name = "PlotUp2";

            plotUp2.SetAttrs("ExtendLR,Brush#8000FF7F");
          
            FormulaData plotUp3 = FILLRGN(p3 > (FormulaData)0,(FormulaData)0,(FormulaData)3); plotUp3.Name = "PlotUp3";

            plotUp3.SetAttrs("ExtendLR,Brush#8000FF00");
       
            FormulaData plotUp4 = FILLRGN(p4 > (FormulaData)0,(FormulaData)0,(FormulaData)4); plotUp4.Name = "PlotUp4";

            plotUp4.SetAttrs("ExtendLR,Brush#803CB371");
        
            FormulaData plotUp5 = FILLRGN(p5 > (FormulaData)0,(FormulaData)0,(FormulaData)5); plotUp5.Name = "PlotUp5";

            plotUp5.SetAttrs("ExtendLR,Brush#80006400");
  
            // Down bands mirror the up bands, with levels running from the negative score up to 0.
            FormulaData plotDn1 = FILLRGN(m1 < (FormulaData)0,(FormulaData)(-1),(FormulaData)0); plotDn1.Name = "PlotDn1";

            plotDn1.SetAttrs("ExtendLR,Brush#80FFA500");
          
            FormulaData plotDn2 = FILLRGN(m2 < (FormulaData)0,(FormulaData)(-2),(FormulaData)0); plotDn2.Name = "PlotDn2";

            plotDn2.SetAttrs("ExtendLR,Brush#80FF69B4");

            FormulaData plotDn3 = FILLRGN(m3 < (FormulaData)0,(FormulaData)(-3),(FormulaData)0); plotDn3.Name = "PlotDn3";

            plotDn3.SetAttrs("ExtendLR,Brush#80FA8072");
            
            FormulaData plotDn4 = FILLRGN(m4 < (FormulaData)0,(FormulaData)(-4),(FormulaData)0); plotDn4.Name = "PlotDn4";

            plotDn4.SetAttrs("ExtendLR,Brush#80FF0000");
           
            FormulaData plotDn5 = FILLRGN(m5 < (FormulaData)0,(FormulaData)(-5),(FormulaData)0); plotDn5.Name = "PlotDn5";

            // Unlike the other bands, this brush string begins with 90 instead of 80.
            plotDn5.SetAttrs("ExtendLR,Brush#908B008B");


            // Total comes first, then the five up bands from 1 to 5, then the five down bands from
            // -1 to -5; the intermediate score series are not returned.
            return new FormulaPackage(new FormulaData[]
                {
                    total,
                    plotUp1,
                    plotUp2,
                    plotUp3,
                    plotUp4,
                    plotUp5,
                    plotDn1,
                    plotDn2,
                    plotDn3,
                    plotDn4,
                    plotDn5
                }, "");
        }


        public override string LongName
        {
            get
            {
                // Name shown for this ranking formula.
                return "T4MARank";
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
