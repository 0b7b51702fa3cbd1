/*
 * Builds a set of chart studies that each derive an oscillator or an event series from bar data
 * and return it in a FormulaPackage. Each class registers its inputs with AddParam in its
 * constructor. Each Run first stores the supplied IDataProvider in DataProvider, then builds the
 * series, names them, styles them with SetAttrs, and returns the ones to draw. Intermediate series
 * such as maxima, minima or differences often feed fills or later steps without being returned
 * themselves.
 */
using System;
using System.ComponentModel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
   /// <summary>
   /// Oscillator built on the bar midpoint, with a trigger line, a band of 1.3185 standard
   /// deviations around its 34-bar average, and two fills that show which of the oscillator or the
   /// trigger is on top.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI_Morris_Midpoint : FormulaBase
   {
      public double PER1;
      public double PER2;

      public HK_RSI_Morris_Midpoint()
      {
          AddParam("Per1", "14", "1", "100", "");
          AddParam("Per2", "14", "1", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
          // DataProvider is assigned before any series is built, because H, L and the other series
          // below are read after this line.
          DataProvider = DP;

          // MidPoint
          FormulaData mpoint = (H + L) / 2;
          // The midpoint is the average of high and low, e.g. H 12 and L 10 give 11.
          mpoint.Name = "Type";

          // Morris RSI like RSI indicator
          FormulaData mrsi = MA(((mpoint - REF(mpoint, PER1)) / MA(ABS(mpoint - REF(mpoint,1)) * PER1, PER2)+1)*50,3);
          mrsi.Name         = "A";
          mrsi.SetAttrs     ("Width2,ColorGreen");

          // Trigger line
          FormulaData trigger = MA(mrsi, 5);
          trigger.Name        = "A1";
          trigger.SetAttrs    ("Width2,ColorRed");

          // Upper and lower bands sit at the 34-bar average plus or minus 1.3185 times the 34-bar
          // standard deviation, e.g. average 50 and deviation 10 give 63.185 and 36.815.
          FormulaData bup   = (MA(mrsi, 34) + 1.3185 * STD(mrsi, 34));
          bup.Name          = "UZ";
          bup.SetAttrs      ("Width2,ColorViolet");

          FormulaData blow  = (MA(mrsi, 34) - 1.3185 * STD(mrsi, 34));
          blow.Name         = "LZ";
          blow.SetAttrs     ("Width2,ColorViolet");          
          
          // Region between mrsi and trigger
          FormulaData mr    = FILLRGN(mrsi > trigger, mrsi, trigger);
          mr.SetAttrs       ("Brush#50008000");

          // This fill and mr use opposite strict conditions, so on bars where mrsi equals trigger
          // neither region is filled.
          FormulaData mr1    = FILLRGN(mrsi < trigger, mrsi, trigger);
          mr1.SetAttrs      ("Brush#50800000");

          // Center Line
          FormulaData mid   =  50;
          // The constant 50 marks the centre of the 0..100 range described above.
          mid.SetAttrs      ("ColorBlack");

          return new FormulaPackage(new FormulaData[] { mrsi, trigger, bup, blow, mr, mr1, mid});
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Plots the RSI of the close as it stood LB bars earlier, so with LB 5 each bar shows the RSI
   /// value from five bars back.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI_w_Lookback : FormulaBase
   {
      public double LB;
      public double N;

      public HK_RSI_w_Lookback()
      {
          AddParam("LB", "5", "0", "100", "");
          AddParam("N", "14", "0", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
          DataProvider = DP;

          FormulaData info = REF(RSI(CLOSE, N), LB);
          info.Name        = "I";
          info.SetAttrs    ("Width2,ColorBlack");

          return new FormulaPackage(new FormulaData[] { info });
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }
   
   /// <summary>
   /// RSI of the close with an A-bar average as a signal line, shaded by which line is on top and
   /// by whether both lines sit on the same side of 50.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI_w_Signal : FormulaBase
   {
      public double A;
      public double N;

      public HK_RSI_w_Signal()
      {
          AddParam("A", "5", "0", "100", "");
          AddParam("N", "14", "0", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         FormulaData I  = RSI(CLOSE, N);
         I.Name         = "I";
         I.SetAttrs     ("Width2,ColorBlue");

         FormulaData IA = MA(I, A);
         IA.Name        = "IA";
         IA.SetAttrs    ("Width2,ColorRed");

         FormulaData MXR = MAX(new[]{I,IA});
         MXR.Name        = "MXR";
         FormulaData MNR = MIN(new[]{I,IA});
         MNR.Name        = "MNR";

         FormulaData r1 = FILLRGN(I > IA, I, IA);
         r1.SetAttrs    ("Brush#850000FF");
         FormulaData r2 = FILLRGN(I < IA, I, IA);
         r2.SetAttrs    ("Brush#85FF0000");
         FormulaData r3 = FILLRGN(MNR >= 50, MNR, 50);
         r3.SetAttrs    ("Brush#250000FF");
         FormulaData r4 = FILLRGN(MXR < 50, MXR, 50);
         r4.SetAttrs    ("Brush#25FF0000");

         return new FormulaPackage( new[] { I, IA, r1, r2, r3, r4 } );
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Returns only the CROSSABOVE event of the RSI over its A-bar average; the two lines themselves
   /// are built only as its inputs.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI_w_Signal_Long : FormulaBase
   {
      public double A;
      public double N;

      public HK_RSI_w_Signal_Long()
      {
          AddParam("A", "5", "0", "100", "");
          AddParam("N", "14", "0", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         FormulaData info = RSI(CLOSE, N);
         info.Name        = "I";
         info.SetAttrs    ("Width2,ColorBlack");

         FormulaData IA   = MA(info, A);
         IA.Name          = "IA";
         IA.SetAttrs      ("Width2,ColorRed");

         FormulaData x    = CROSSABOVE(info, IA);
         x.Name           = "Event";
         x.SetAttrs       ("Width2,ColorGreen");

         return new FormulaPackage( new[] { x } );
      }

      public override string LongName
      {
          get { return "Event"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Mirror of the long variant that returns only the CROSSBELOW event, styled red.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI_w_Signal_Short : FormulaBase
   {
      public double A;
      public double N;

      public HK_RSI_w_Signal_Short()
      {
          AddParam("A", "5", "0", "100", "");
          AddParam("N", "14", "0", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         FormulaData info = RSI(CLOSE, N);
         info.Name        = "I";
         info.SetAttrs    ("Width2,ColorBlack");

         FormulaData IA   = MA(info, A);
         IA.Name          = "IA";
         IA.SetAttrs      ("Width2,ColorRed");

         FormulaData x    = CROSSBELOW(info, IA);
         x.Name           = "Event";
         x.SetAttrs       ("Width2,ColorRed");

         return new FormulaPackage( new[] { x } );
      }

      public override string LongName
      {
          get { return "Event"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Short RSI with an SMA of it, fixed 70 and 30 lines, and shading for which line leads and for
   /// both lines being on one side of 50.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSI3M3 : FormulaBase
   {
      public double N1;
      public double N2;

      public HK_RSI3M3()
      {
          AddParam("N1", "3", "0", "100", "");
          AddParam("N2", "3", "0", "100", "");
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         FormulaData SRSI = RSI(CLOSE, N1);
         SRSI.Name        = "SRSI";
         SRSI.SetAttrs    ("width2, ColorBlue");

         FormulaData Avg  = SMA(SRSI, N2);
         Avg.Name         = "Avg";
         Avg.SetAttrs     ("width2,ColorRed");

         FormulaData OB   = 70;
         OB.Name          = "OB";
         OB.SetAttrs      ("width2,ColorBlack,NoValueLabel");
         FormulaData OS   = 30;
         OS.Name          = "OS";
         OS.SetAttrs      ("width2,ColorBlack,NoValueLabel");

         FormulaData MX   = MAX(new[]{SRSI,Avg});
         MX.Name          = "MAXR";
         FormulaData MN   = MIN(new[]{SRSI,Avg});
         MN.Name          = "MINR";

         // Unlike HK_RSI_w_Signal, this uses a strict comparison, so a bar where the lower line is
         // exactly 50 gets no fill.
         FormulaData r1   = FILLRGN(MN > 50, MN, 50);
         r1.SetAttrs      ("Brush#150000FF");
         FormulaData r2   = FILLRGN(MX < 50, MX, 50);
         r2.SetAttrs      ("Brush#15FF0000");

         FormulaData r3   = FILLRGN(SRSI > Avg, SRSI, Avg);
         r3.SetAttrs      ("Brush#450000FF");
         FormulaData r4   = FILLRGN(SRSI < Avg, SRSI, Avg);
         r4.SetAttrs      ("Brush#45FF0000");

         return new FormulaPackage( new[] { SRSI,Avg,OB,OS,r1,r2,r3,r4 } );
      }

      public override string LongName
      {
          get { return ""; }
      }

      public override string Description
      {
         get { return ""; }
      }
   }

   /// <summary>
   /// Relative strength of the charted close against a second symbol, smoothed and signalled, with
   /// four states coloured by sign and direction of r1.
   /// </summary>
   [UserCategory("HK")]
   public class HK_RSMK : FormulaBase
   {
      public double RB;
      public double RSBARS;
      public double SK;
      public string SYM1 = "";

      public HK_RSMK()
      {
          AddParam("RB", "3", "1", "100", "");
          AddParam("rsBars", "90", "10", "500", "");
          AddParam("SK", "3", "1", "5", "");
          // The fourth parameter is a symbol input with default SPY, read as the series supplied
          // to FML below.
          AddParam("Sym1", "SPY", "", "", "", FormulaParamType.Symbol);
      }

      public override FormulaPackage Run(IDataProvider DP)
      {
          DataProvider = DP;

          FormulaData fd2 = FML(SYM1, "C");
          fd2.Name        = "Sec1";

          FormulaData SK2 = ISLASTVALUE(ROUND(SK));
          SK2.Name        = "SK2";
          // RS is the ratio of this close to the other symbol's close on each bar.
          FormulaData fd  = CLOSE/fd2;
          fd.Name         = "RS";

          // r1 is the log change of the ratio over RSBARS bars, smoothed by an EMA whose period is
          // SK2 cast to double, then times 100, e.g. a ratio going from 1.00 to 1.05 gives about
          // 4.88 before smoothing.
          FormulaData r1  = EMA(LOG(fd) - LOG(REF(fd, RSBARS)), (double)SK2)*100;
          r1.Name         = "Data1";
          r1.SetAttrs     ("width2,ColorBlue");
          FormulaData r2  = EMA(r1, RB);
          r2.Name         = "Data2";
          r2.SetAttrs     ("Width2,ColorRed");

          FormulaData mx  = MAX(new[] { r1, r2 });
          mx.Name         = "MXD";
          FormulaData mn  = MIN(new[] { r1, r2 });
          mn.Name         = "MND";

          // Con1 and Con2 are exact complements. Con3 and Con4 are both false when r1 equals its
          // previous value, so on such bars all four state series below are 0.
          FormulaData inc = r1 >= 0;
          inc.Name        = "Con1";

          FormulaData dec = r1 < 0;
          dec.Name        = "Con2";

          FormulaData inu = r1 > REF(r1, 1);
          inu.Name        = "Con3";

          FormulaData ind = r1 < REF(r1, 1);
          ind.Name        = "Con4";

          // Bullish states draw at the lower of r1 and r2, and bearish states at the higher one.
          // For example, r1 at 2 up from 1 with r2 at 1.5 sets BullRise to 1.5 and the other three
          // to 0.
          FormulaData BullRise  = IF(inc & inu, mn, 0);
          BullRise.Name         = "BullRise";
          BullRise.SetAttrs     ("Width2,ColorLime");
          FormulaData BullFall  = IF(inc & ind, mn, 0);
          BullFall.Name         = "BullFall";
          BullFall.SetAttrs     ("Width2,ColorGreen");
          FormulaData BearFall  = IF(dec & ind, mx, 0);
          BearFall.Name         = "BearFall";
          BearFall.SetAttrs     ("Width2,ColorRed");
          FormulaData BearRise  = IF(dec & inu, mx, 0);
          BearRise.Name         = "BearRise";
          BearRise.SetAttrs     ("Width2,ColorDarkRed");

          // The condition is the constant 1, so each fill spans every bar between its state series
          // and zero, and zero bars add no area.
          FormulaData bg1 = FILLRGN(1, BullRise, 0);
          bg1.SetAttrs    ("ExtendLR,Brush#5000FF00");
          FormulaData bg2 = FILLRGN(1, BullFall, 0);
          bg2.SetAttrs    ("ExtendLR,Brush#50006400");
          // bg3 shades BearRise and bg4 shades BearFall.
          FormulaData bg3 = FILLRGN(1, BearRise, 0);
          bg3.SetAttrs    ("ExtendLR,Brush#508B0000");
          FormulaData bg4 = FILLRGN(1, BearFall, 0);
          bg4.SetAttrs    ("ExtendLR,Brush#50FF0000");

          // These strict opposite conditions leave bars where r1 equals r2 unfilled.
          FormulaData mr  = FILLRGN(r1 > r2, r1, r2);
          mr.SetAttrs     ("Brush#850000FF");
          FormulaData mr1 = FILLRGN(r1 < r2, r1, r2);
          mr1.SetAttrs    ("Brush#90FF0000");

          return new FormulaPackage(new[] { r1, r2, BullRise, BullFall, BearFall, BearRise, bg1, bg2, bg3, bg4, mr, mr1 } );
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Schaff-style cycle built on a WMA difference of the open-close midpoint, rescaled to 0..100
   /// over STN bars and smoothed by a WMA.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Schaff_Trend_Cycle : FormulaBase
   {
      public double N1;
      public double N2;
      public double N3;
      public double STN;
      public double STN2;

      public HK_Schaff_Trend_Cycle()
      {
         AddParam("N1", "23", "0", "200", "");
       AddParam("N2", "50", "0", "300", "");
       AddParam("N3", "9", "0", "100", "");
       AddParam("STN", "10", "0", "100", "");
       AddParam("STN2", "5", "0", "100", "");
      }        

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         // Both averages take (O+C)/2, so the difference compares a N1-bar and a N2-bar weighting
         // of the same midpoint.
         FormulaData MACD = (WMA((O+C)/2,N1) - WMA((O+C)/2, N2));
         MACD.Name        = "A";
         
         FormulaData SIG  = WMA(MACD, N3);
         SIG.Name         = "A1";

         FormulaData HIST   = MACD - SIG;
         HIST.Name          = "Hist";

         // HIST is placed within its STN-bar LLV..HHV span, e.g. HIST 3 with LLV -1 and HHV 7
         // gives 4/8*100 = 50.
         FormulaData ST     = (HIST - LLV(HIST,STN))/(HHV(HIST,STN)-LLV(HIST,STN)) * 100;
         ST.Name            = "ST";
         ST.SetAttrs        ("Width2,ColorBlue");

         FormulaData STC     = WMA(ST, STN2);
         STC.Name            = "STC";
         STC.SetAttrs        ("Width2,ColorRed");
           
         // Shading lies between ST and 80 while ST is above 80, and between ST and 20 while ST is
         // below 20.
         FormulaData OSlt   = FILLRGN(ST > 80, 80, ST);
         OSlt.SetAttrs      ("Brush#50800000");

         FormulaData OBlt   = FILLRGN(ST < 20, 20, ST);
         OBlt.SetAttrs      ("Brush#50008000");

         return new FormulaPackage(new[] { ST, STC, OSlt, OBlt });
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }

   /// <summary>
   /// Oscillator from fast and slow EMAs of the close and LB-bar extremes, scaled by SF1.
   /// </summary>
   [UserCategory("HK")]
   public class HK_Short_Cycle_Indicator : FormulaBase
   {
      public double LB;
      public double N1;
      public double N2;

      public HK_Short_Cycle_Indicator()
      {
         AddParam("LB", "20", "0", "100", "");
       AddParam("N1", "8", "0", "200", "");
       AddParam("N2", "20", "0", "300", "");
      }        

      public override FormulaPackage Run(IDataProvider DP)
      {
         DataProvider = DP;

         FormulaData XF  = EMA(C, N1);
         XF.Name         = "XF";
         FormulaData XS  = EMA(C, N2);
         XS.Name         = "XS";
         // LH takes LLV of highs and HL takes HHV of lows, and both are measured against XS below.
         FormulaData LH = LLV(H, LB);
         LH.Name         = "LH";
         FormulaData HL = HHV(L, LB);
         HL.Name         = "HL";
         FormulaData SF1 = 1000000;
         SF1.Name    = "SF1";
         FormulaData SF2 = 100;
         SF2.Name    = "SF2";
         FormulaData SF3 = 1000;
         SF3.Name    = "SF3";

         // Operators evaluate left to right, so with XS 100, XF 101, LH 95 and HL 98 the result is
         // (25+4)/100*1/101*1000000 ≈ 2871. Because the first factor is a sum of squares, the sign
         // follows XF - XS when prices are positive.
         FormulaData SCI = ((XS - LH) * (XS - LH) + (XS - HL) * (XS - HL)) / XS * (XF - XS) / XF * SF1;
         SCI.Name        = "A";
         SCI.SetAttrs    ("width2,ColorBlue");

         return new FormulaPackage(new[] { SCI });
      }

      public override string LongName
      {
          get { return "Osc"; }
      }

      public override string Description
      {
          get { return ""; }
      }
   }
}
