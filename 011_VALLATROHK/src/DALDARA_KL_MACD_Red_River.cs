/*
 * Builds a price overlay: a band of half an STDP around MA(CLOSE,10), a PSAR_F trail and a gray
 * LRC(CLOSE,10) line, then a MACD taken from that LRC line rather than from raw closes. The sign
 * and direction of MACD put each bar in one of four seasons, and each season redraws the LRC line
 * in its own colour. DALDARA then picks one of three ways to recolour bars with STOCK: by season,
 * by where the close sits against the band, or by where it sits against PSAR1. In every way, a
 * close at or above the previous close gets a white body and a lower close gets a filled one.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;


namespace VALLATRO.HK
{
     [UserCategory("HK")]
     public class DALDARA_KL_MACD_Red_River : FormulaBase
     {
          /// <summary>
          /// FASTPERIOD and SLOWPERIOD are the two MA periods whose difference forms MACD in Run;
          /// the constructor gives the FastPeriod and SlowPeriod entries "10" and "30" as defaults.
          /// </summary>
          public double FASTPERIOD;
          public double SLOWPERIOD;
          public double DALDARA;     //1  2  3, default1;


          public DALDARA_KL_MACD_Red_River()
          {
               this.AddParam("FastPeriod", "10", "0", "1000", "", FormulaParamType.Integer);
               this.AddParam("SlowPeriod", "30", "0", "1000", "", FormulaParamType.Integer);
               this.AddParam("DALDARA", "1", "0", "3", "", FormulaParamType.Integer);
          }



          public override FormulaPackage Run(IDataProvider DP)
          {
               // Assigned before CLOSE or any other series is used below.
               this.DataProvider = DP;


               var MIDDragon = MA(CLOSE, 10);
               MIDDragon.Name = "MIDDragon";

               // The band half-width is 0.5 times STDP over the same 10 bars as the MA: with
               // MIDDragon 100 and STDP 4, UPPERDragon is 102 and LOWERDragon 98.
               var UPPERDragon = MIDDragon + 0.5 * STDP(CLOSE, 10);
               UPPERDragon.Name = "UPPERDragon";
               UPPERDragon.SetAttrs("Color#8080c0");

               var LOWERDragon = MIDDragon - 0.5 * STDP(CLOSE, 10);
               LOWERDragon.Name = "LOWERDragon";
               LOWERDragon.SetAttrs("Color#8080c0");

               SETTEXTVISIBLE(UPPERDragon, false);
               SETTEXTVISIBLE(LOWERDragon, false);

               // Fills the space between the two band lines; MIDDragon itself is left out of the
               // returned array.
               var BRIGHTH_BLUE = FILLRGN(1, LOWERDragon, UPPERDragon);
               BRIGHTH_BLUE.SetAttrs("Brush#200000C0");

               // PSAR_F gets LRC(CLOSE,10), the same series as MidPoint below, with 0.02 and 0.14
               // as its other arguments; mode 3 compares each close against it.
               var PSAR1 = PSAR_F(LRC(CLOSE, 10), 0.02, 0.14);
               PSAR1.Name = "PSAR1";
               PSAR1.SetAttrs("pointdot,colorgray");

               SETTEXTVISIBLE(PSAR1, false);

               var MidPoint = LRC(CLOSE, 10);
               MidPoint.Name = "RL10";
               MidPoint.SetAttrs("ColorGray,width2");

               SETTEXTVISIBLE(MidPoint, false);

               // MACD is the gap between two MAs of the LRC line, not of CLOSE: with the defaults,
               // MA(MidPoint,10) of 50.4 and MA(MidPoint,30) of 50.0 give a MACD of 0.4.
               var MACD = MA(MidPoint, FASTPERIOD) - MA(MidPoint, SLOWPERIOD);
               MACD.Name = "MACD";
               MACD.SetAttrs("colorgray,width2");

               // AAA, UPPER and LOWER make a band of 1 STDP over 30 bars of MACD; of these, only
               // the fill RGN goes into the returned array.
               var AAA = MA(MACD, 30);
               AAA.Name = "MID";

               var UPPER = AAA + 1 * STDP(MACD, 30);
               UPPER.Name = "UPPER";
               UPPER.SetAttrs("Color#8080c0");

               var LOWER = AAA - 1 * STDP(MACD, 30);
               LOWER.Name = "LOWER";
               LOWER.SetAttrs("Color#8080c0");

               var RGN = FILLRGN(1, LOWER, UPPER);
               RGN.SetAttrs("Brush#50ff0000");

               // The charts part
               var MACD_RISING = IF(REF(MACD, 1) <= MACD, 1, 0);
               MACD_RISING.Name = "MACD_RISING";
               // Because MACD_RISING uses <=, an unchanged MACD counts as rising, so exactly one
               // of the two flags is 1 on each bar that has a previous value.
               var MACD_FALLING = IF(REF(MACD, 1) > MACD, 1, 0);
               MACD_FALLING.Name = "MACD_FALLING";

               // Each season is 1 or NaN, chosen by MACD sign and direction: a previous MACD of
               // -0.3 and a current one of -0.2 is rising below zero, so SPRING is 1 and the other
               // three are NaN. A MACD of exactly 0 fits no season.
               var WINTER = IF(MACD < 0 & MACD_FALLING, 1, double.NaN);
               WINTER.Name = "WINTER";
               WINTER.SetAttrs("colorred,partline,width2");

               var SPRING = IF(MACD < 0 & MACD_RISING, 1, double.NaN);
               SPRING.Name = "SPRING";
               SPRING.SetAttrs("coloryellow,partline,width2");

               var SUMMER = IF(MACD > 0 & MACD_RISING, 1, double.NaN);
               SUMMER.Name = "SUMMER";
               SUMMER.SetAttrs("colorgreen,partline,width2");

               var FALL = IF(MACD > 0 & MACD_FALLING, 1, double.NaN);
               FALL.Name = "FALL";
               FALL.SetAttrs("colorblue,partline,width2");

               // The RL series carry MidPoint instead of 1, so only that season's bars get the LRC
               // value; these series are returned, while the 1/NaN flags are not.
               var WINTERRL = IF(MACD < 0 & MACD_FALLING, MidPoint, double.NaN);
               WINTERRL.Name = "WINTERRL";
               WINTERRL.SetAttrs("colorred,partline,width2");

               var SPRINGRL = IF(MACD < 0 & MACD_RISING, MidPoint, double.NaN);
               SPRINGRL.Name = "SPRINGRL";
               SPRINGRL.SetAttrs("coloryellow,partline,width2");

               var SUMMERRL = IF(MACD > 0 & MACD_RISING, MidPoint, double.NaN);
               SUMMERRL.Name = "SUMMERRL";
               SUMMERRL.SetAttrs("colorgreen,partline,width2");

               var FALLRL = IF(MACD > 0 & MACD_FALLING, MidPoint, double.NaN);
               FALLRL.Name = "FALLRL";
               FALLRL.SetAttrs("colorblue,partline,width2");


               SETTEXTVISIBLE(WINTERRL, false);
               SETTEXTVISIBLE(SPRINGRL, false);
               SETTEXTVISIBLE(SUMMERRL, false);
               SETTEXTVISIBLE(FALLRL, false);

               // Closeup uses >=, so a close equal to the previous close takes the white-bodied
               // style in every mode.
               var Closeup = CLOSE >= REF(CLOSE, 1);
               Closeup.Name = "Closeup";
               var CloseDn = CLOSE < REF(CLOSE, 1);
               CloseDn.Name = "CloseDn";

               // Only DALDARA values 1, 2 and 3 select a colouring. The allowed value 0 leaves every
               // AA series NaN, so no bars are recoloured.
               var AA1 = IF(DALDARA == 1 & FALL > 0 & Closeup, STOCK, double.NaN);
               // Mode 1 splits each season by Closeup and CloseDn, which gives eight STOCK series;
               // a bar has at most one season, so at most one of AA1 to AA8 is non-NaN.
               AA1.Name = "AA1";
               AA1.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORBlue");
               var AA2 = IF(DALDARA == 1 & FALL > 0 & CloseDn, STOCK, double.NaN);
               AA2.Name = "AA2";
               AA2.SetAttrs("width2,MONOSTOCK,BRUSHBlue,COLORBlue");
               var AA3 = IF(DALDARA == 1 & WINTER > 0 & Closeup, STOCK, double.NaN);
               AA3.Name = "AA3";
               AA3.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORDarkRed");
               var AA4 = IF(DALDARA == 1 & WINTER > 0 & CloseDn, STOCK, double.NaN);
               AA4.Name = "AA4";
               AA4.SetAttrs("width2,MONOSTOCK,BRUSHDarkRed,COLORDarkRed");
               var AA5 = IF(DALDARA == 1 & SUMMER > 0 & Closeup, STOCK, double.NaN);
               AA5.Name = "AA5";
               AA5.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORLightGreen");
               var AA6 = IF(DALDARA == 1 & SUMMER > 0 & CloseDn, STOCK, double.NaN);
               AA6.Name = "AA6";
               AA6.SetAttrs("width2,MONOSTOCK,BRUSHLightGreen,COLORLightGreen");
               var AA7 = IF(DALDARA == 1 & SPRING > 0 & Closeup, STOCK, double.NaN);
               AA7.Name = "AA7";
               AA7.SetAttrs("width2,MONOSTOCK,BRUSHWhite,COLORGold");
               var AA8 = IF(DALDARA == 1 & SPRING > 0 & CloseDn, STOCK, double.NaN);
               AA8.Name = "AA8";
               AA8.SetAttrs("width2,MONOSTOCK,BRUSHGold,COLORGold");

               // Mode 2 uses strict comparisons against the band: a close of 102 with UPPERDragon
               // at 102 is neither above, below nor inside, so that bar is not recoloured.
               var AA9 = IF(DALDARA == 2 & CLOSE > UPPERDragon & Closeup, STOCK, double.NaN);
               AA9.Name = "AA9";
               AA9.SetAttrs("Width2,MONOSTOCK,BrushWhite,COLORBlue");
               var AA10 = IF(DALDARA == 2 & CLOSE > UPPERDragon & CloseDn, STOCK, double.NaN);
               AA10.Name = "AA10";
               AA10.SetAttrs("Width2,MONOSTOCK,BrushBlue,COLORBlue");
               var AA11 = IF(DALDARA == 2 & CLOSE < LOWERDragon & Closeup, STOCK, double.NaN);
               AA11.Name = "AA11";
               AA11.SetAttrs("Width2,MONOSTOCK,BrushWhite,COLORDarkRed");
               var AA12 = IF(DALDARA == 2 & CLOSE < LOWERDragon & CloseDn, STOCK, double.NaN);
               AA12.Name = "AA12";
               AA12.SetAttrs("Width2,MONOSTOCK,BrushDarkRed,COLORDarkRed");
               var AA13 = IF(DALDARA == 2 & CLOSE > LOWERDragon & CLOSE < UPPERDragon & Closeup, STOCK, double.NaN);
               AA13.Name = "AA13";
               AA13.SetAttrs("Width2,MONOSTOCK,BrushWhite,COLORGold");
               var AA14 = IF(DALDARA == 2 & CLOSE > LOWERDragon & CLOSE < UPPERDragon & CloseDn, STOCK, double.NaN);
               AA14.Name = "AA14";
               AA14.SetAttrs("Width2,MONOSTOCK,BrushGold,COLORGold");

               // Mode 3 splits by CLOSE against PSAR1; a close exactly equal to PSAR1 matches none
               // of AA15 to AA18.
               var AA15 = IF(DALDARA == 3 & CLOSE > PSAR1 & Closeup, STOCK, double.NaN);
               AA15.Name = "AA15";
               AA15.SetAttrs("Width2,MONOSTOCK,BrushWhite,COLORBlue");
               var AA16 = IF(DALDARA == 3 & CLOSE > PSAR1 & CloseDn, STOCK, double.NaN);
               AA16.Name = "AA16";
               AA16.SetAttrs("Width2,MONOSTOCK,BrushBlue,COLORBlue");
               var AA17 = IF(DALDARA == 3 & CLOSE < PSAR1 & Closeup, STOCK, double.NaN);
               AA17.Name = "AA17";
               AA17.SetAttrs("Width2,MONOSTOCK,BrushWhite,COLORDarkRed");
               var AA18 = IF(DALDARA == 3 & CLOSE < PSAR1 & CloseDn, STOCK, double.NaN);
               AA18.Name = "AA18";
               AA18.SetAttrs("Width2,MONOSTOCK,BrushDarkRed,COLORDarkRed");

               //Hide the text of the charts values
               SETTEXTVISIBLE(AA1, false);
               SETTEXTVISIBLE(AA2, false);
               SETTEXTVISIBLE(AA3, false);
               SETTEXTVISIBLE(AA4, false);
               SETTEXTVISIBLE(AA5, false);
               SETTEXTVISIBLE(AA6, false);
               SETTEXTVISIBLE(AA7, false);
               SETTEXTVISIBLE(AA8, false);
               SETTEXTVISIBLE(AA9, false);
               SETTEXTVISIBLE(AA10, false);
               SETTEXTVISIBLE(AA11, false);
               SETTEXTVISIBLE(AA12, false);
               SETTEXTVISIBLE(AA13, false);
               SETTEXTVISIBLE(AA14, false);
               SETTEXTVISIBLE(AA15, false);
               SETTEXTVISIBLE(AA16, false);
               SETTEXTVISIBLE(AA17, false);
               SETTEXTVISIBLE(AA18, false);

               // MIDDragon, MACD, the MACD band lines, the season flags, the rising and falling
               // flags and Closeup/CloseDn are only intermediates and stay out of this array.
               return new FormulaPackage(
                    new FormulaData[] {
                    UPPERDragon,LOWERDragon,BRIGHTH_BLUE,PSAR1,MidPoint,RGN,WINTERRL,SPRINGRL,SUMMERRL,FALLRL,
                    AA1,AA2,AA3,AA4,AA5,AA6,AA7,AA8,AA9,AA10,AA11,AA12,AA13,AA14,AA15,AA16,AA17,AA18
                    }
                    ,
                    "");
          }




          public override string LongName
          {
               get { return "Price"; }
          }


          public override string Description
          {
               get { return ""; }
          }
     }
}
