/*
 * Builds a trend-breadth score from bar closes and emits one signal series, in two variants that
 * differ only in their final crossing test. Each close is signed by direction, and ten ratios of
 * its exponential average to the average of the plain close are taken over periods 11 through 110
 * in steps of 11. Each ratio becomes a 1 or 0 flag by its sign, and the ten flags are summed and
 * scaled to a 0 to 100 score that is also smoothed over three bars. The first class signals when
 * the score crosses the fixed level 50, and the second when it crosses its own smoothed line.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    /// <summary>
    /// Signals when the breadth score crosses above the fixed level 50, returning that crossing
    /// series as its only output.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_11_Thru_110_XA50 : FormulaBase
    {
        /// <summary>
        /// Same text as the name given to the single returned series.
        /// </summary>
        public override string LongName
        {
            get { return "Event"; }
        }

        /// <summary>
        /// Empty, so no description text is supplied for this formula.
        /// </summary>
        public override string Description
        {
            get { return ""; }
        }

        ///<Script>
        ///R:=IF(C>REF(C,1),C,-C);
        ///
        ///PZO5 := 100*(EMA(R,11)/EMA(C,11));
        ///PZO10 := 100*(EMA(R,22)/EMA(C,22));
        ///PZO15 := 100*(EMA(R,33)/EMA(C,33));
        ///PZO20 := 100*(EMA(R,44)/EMA(C,44));
        ///PZO25 := 100*(EMA(R,55)/EMA(C,55));
        ///PZO30 := 100*(EMA(R,66)/EMA(C,66));
        ///PZO35 := 100*(EMA(R,77)/EMA(C,77));
        ///PZO40 := 100*(EMA(R,88)/EMA(C,88));
        ///PZO45 := 100*(EMA(R,99)/EMA(C,99));
        ///PZO50 := 100*(EMA(R,110)/EMA(C,110));
        ///
        ///width:11;
        ///lowest:0;
        ///highest:110;
        ///BandWidth:(highest-lowest)/width;
        ///band1:highest-BandWidth	                  	,Width2,ColorBlack;
        ///band2:band1-BandWidth			                ,Width2,ColorBlack;
        ///band3:band2-BandWidth		                    ,Width2,ColorBlack;
        ///band4:band3-BandWidth		                    ,Width2,ColorBlack;
        ///band5:band4-BandWidth		                    ,Width2,ColorBlack;
        ///band6:band5-BandWidth			                ,Width2,ColorBlack;
        ///band7:band6-BandWidth		                    ,Width2,ColorBlack;
        ///band8:band7-BandWidth		                    ,Width2,ColorBlack;
        ///band9:band8-BandWidth		                    ,Width2,ColorBlack;
        ///band10:band9-BandWidth		                    ,Width2,ColorBlack;
        ///band11:band10-BandWidth		                    ,Width2,ColorBlack; 
        ///
        ///A5 :=IF(PZO5 >=0,1,0);
        ///A10 :=IF(PZO10>=0,1,0);
        ///A15 :=IF(PZO15>=0,1,0);
        ///A20 :=IF(PZO20>=0,1,0);
        ///A25 :=IF(PZO25>=0,1,0);
        ///A30 :=IF(PZO30>=0,1,0);
        ///A35 :=IF(PZO35>=0,1,0);
        ///A40 :=IF(PZO40>=0,1,0);
        ///A45 :=IF(PZO45>=0,1,0);
        ///A50 :=IF(PZO50>=0,1,0);
        ///
        ///Total := (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
        ///Total,Width2,ColorBlack ;
        ///TotalA:=MA(Total,3),Width2,ColorRed;
        ///
        ///
        ///Event:=CROSSABOVE(Total,50),width2,ColorGreen;
        ///</Script>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first, before any series such as C is read, so the indicator calls below
            // work on the bars of this run.
            DataProvider = DP;

            // Signed close: equals C on bars where the close is strictly higher than the previous
            // one, and -C otherwise, so an unchanged close counts as a down bar.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // For positive closes each bar of R has the same size as C, so the ratio of the two
            // exponential averages lies between -1 and 1 and the result between -100 and 100. For
            // example, if every bar in the 11-bar window rose, R equals C and PZO5 is 100; if
            // every one fell, it is -100. The ten periods run 11, 22, 33 and so on up to 110.
            FormulaData PZO5 = 100 * (EMA(R, 11) / EMA(C, 11));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 22) / EMA(C, 22));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 33) / EMA(C, 33));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 44) / EMA(C, 44));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 55) / EMA(C, 55));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 66) / EMA(C, 66));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 77) / EMA(C, 77));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 88) / EMA(C, 88));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 99) / EMA(C, 99));
            PZO45.Name = "PZO45";
            FormulaData PZO50= 100 * (EMA(R, 110) / EMA(C, 110));
            PZO50.Name = "PZO50";

             // Fixed constants for the horizontal band lines; highest matches the largest
             // averaging period used above.
             FormulaData width =11;
            width.Name="width";
            
              FormulaData lowest =0;
            lowest.Name="lowest";
            
              FormulaData highest =110;
            highest.Name="highest";
            
              // (110 - 0) / 11 gives a band spacing of 10.
              FormulaData BandWidth =(highest-lowest)/width;
            BandWidth.Name="BandWidth";
            
              // Each band steps down by 10 from the one before, so band1 is 100, band2 is 90, and
              // so on down to band11 at 0, covering every value Total can take.
              FormulaData band1 =highest-BandWidth;
            band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
            
              FormulaData band2 =band1-BandWidth;
            band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
            
              FormulaData band3 =band2-BandWidth;
            band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
            
              FormulaData band4 =band3-BandWidth;
            band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
            
              FormulaData band5 =band4-BandWidth;
            band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
            
              FormulaData band6 =band5-BandWidth;
            band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
            
              FormulaData band7 =band6-BandWidth;
            band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
            
              FormulaData band8 =band7-BandWidth;
            band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
            
              FormulaData band9 =band8-BandWidth;
            band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
            
              FormulaData band10 =band9-BandWidth;
            band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");
            
              FormulaData band11 =band10-BandWidth;
            band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");
    
            // The comparison uses >=, so a ratio of exactly zero still counts as 1; each flag is
            // therefore always 0 or 1.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Ten flags times 10 give a score from 0 to 100 in steps of 10. For example, if seven
            // of the ten ratios are non-negative, Total is 70.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Simple 3-bar average of the score; with Total values 60, 70 and 80 it reads 70.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");



            // Total only takes multiples of 10, so the level 50 is itself one of its possible
            // values.
            FormulaData Event = CROSSABOVE(Total, 50);

            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

           

            // Only the Event series is placed in the package; the other series feed into it
            // through the calculation.
            return new FormulaPackage(new[] { Event }, "");
        }

        
    }

    /// <summary>
    /// Same breadth score as the class above, but the signal is the score crossing above its own
    /// 3-bar average rather than the fixed level 50.
    /// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_PZO_11_Thru_110_LANDANIX : FormulaBase
    {
        public override string LongName
        {
            get { return "Event"; }
        }

        public override string Description
        {
            get { return ""; }
        }

    ///<Script>
    ///R:=IF(C>REF(C,1),C,-C);
    ///
    ///PZO5 := 100*(EMA(R,11)/EMA(C,11));
    ///PZO10 := 100*(EMA(R,22)/EMA(C,22));
    ///PZO15 := 100*(EMA(R,33)/EMA(C,33));
    ///PZO20 := 100*(EMA(R,44)/EMA(C,44));
    ///PZO25 := 100*(EMA(R,55)/EMA(C,55));
    ///PZO30 := 100*(EMA(R,66)/EMA(C,66));
    ///PZO35 := 100*(EMA(R,77)/EMA(C,77));
    ///PZO40 := 100*(EMA(R,88)/EMA(C,88));
    ///PZO45 := 100*(EMA(R,99)/EMA(C,99));
    ///PZO50 := 100*(EMA(R,110)/EMA(C,110));
    ///
    ///width:11;
    ///lowest:0;
    ///highest:110;
    ///BandWidth:(highest-lowest)/width;
    ///band1:highest-BandWidth	,Width2,ColorBlack;
    ///band2:band1-BandWidth			,Width2,ColorBlack;
    ///band3:band2-BandWidth		,Width2,ColorBlack;
    ///band4:band3-BandWidth		,Width2,ColorBlack;
    ///band5:band4-BandWidth		,Width2,ColorBlack;
    ///band6:band5-BandWidth			,Width2,ColorBlack;
    ///band7:band6-BandWidth		,Width2,ColorBlack;
    ///band8:band7-BandWidth		,Width2,ColorBlack;
    ///band9:band8-BandWidth		,Width2,ColorBlack;
    ///band10:band9-BandWidth		,Width2,ColorBlack;
    ///band11:band10-BandWidth		,Width2,ColorBlack; 
    ///
    ///A5 :=IF(PZO5 >=0,1,0);
    ///A10 :=IF(PZO10>=0,1,0);
    ///A15 :=IF(PZO15>=0,1,0);
    ///A20 :=IF(PZO20>=0,1,0);
    ///A25 :=IF(PZO25>=0,1,0);
    ///A30 :=IF(PZO30>=0,1,0);
    ///A35 :=IF(PZO35>=0,1,0);
    ///A40 :=IF(PZO40>=0,1,0);
    ///A45 :=IF(PZO45>=0,1,0);
    ///A50 :=IF(PZO50>=0,1,0);
    ///
    ///Total := (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
    ///Total,Width2,ColorBlack ;
    ///TotalA:=MA(Total,3),Width2,ColorRed;
    ///
    ///
    ///Event:=CROSSABOVE(Total,TotalA),width2,ColorGreen;
    ///</Script>
    public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned before any series is built, in the same order as in the first class.
            DataProvider = DP;

            // Identical to the first class: a flat close yields -C.
            FormulaData R = IF(C > REF(C, 1), C, -C);
            R.Name = "R";

            // Same ten ratios as the first class, each between -100 and 100 for positive closes,
            // over periods 11 to 110.
            FormulaData PZO5 = 100 * (EMA(R, 11) / EMA(C, 11));
            PZO5.Name = "PZO5";
            FormulaData PZO10 = 100 * (EMA(R, 22) / EMA(C, 22));
            PZO10.Name = "PZO10";
            FormulaData PZO15 = 100 * (EMA(R, 33) / EMA(C, 33));
            PZO15.Name = "PZO15";
            FormulaData PZO20 = 100 * (EMA(R, 44) / EMA(C, 44));
            PZO20.Name = "PZO20";
            FormulaData PZO25 = 100 * (EMA(R, 55) / EMA(C, 55));
            PZO25.Name = "PZO25";
            FormulaData PZO30 = 100 * (EMA(R, 66) / EMA(C, 66));
            PZO30.Name = "PZO30";
            FormulaData PZO35 = 100 * (EMA(R, 77) / EMA(C, 77));
            PZO35.Name = "PZO35";
            FormulaData PZO40 = 100 * (EMA(R, 88) / EMA(C, 88));
            PZO40.Name = "PZO40";
            FormulaData PZO45 = 100 * (EMA(R, 99) / EMA(C, 99));
            PZO45.Name = "PZO45";
            FormulaData PZO50= 100 * (EMA(R, 110) / EMA(C, 110));
            PZO50.Name = "PZO50";

             FormulaData width =11;
            width.Name="width";
            
              FormulaData lowest =0;
            lowest.Name="lowest";
            
              FormulaData highest =110;
            highest.Name="highest";
            
              // Same spacing of 10, giving bands from 100 down to 0.
              FormulaData BandWidth =(highest-lowest)/width;
            BandWidth.Name="BandWidth";
            
              FormulaData band1 =highest-BandWidth;
            band1.Name="band1";
            band1.SetAttrs("Width2,ColorBlack");
            
              FormulaData band2 =band1-BandWidth;
            band2.Name="band2";
            band2.SetAttrs("Width2,ColorBlack");
            
              FormulaData band3 =band2-BandWidth;
            band3.Name="band3";
            band3.SetAttrs("Width2,ColorBlack");
            
              FormulaData band4 =band3-BandWidth;
            band4.Name="band4";
            band4.SetAttrs("Width2,ColorBlack");
            
              FormulaData band5 =band4-BandWidth;
            band5.Name="band5";
            band5.SetAttrs("Width2,ColorBlack");
            
              FormulaData band6 =band5-BandWidth;
            band6.Name="band6";
            band6.SetAttrs("Width2,ColorBlack");
            
              FormulaData band7 =band6-BandWidth;
            band7.Name="band7";
            band7.SetAttrs("Width2,ColorBlack");
            
              FormulaData band8 =band7-BandWidth;
            band8.Name="band8";
            band8.SetAttrs("Width2,ColorBlack");
            
              FormulaData band9 =band8-BandWidth;
            band9.Name="band9";
            band9.SetAttrs("Width2,ColorBlack");
            
              FormulaData band10 =band9-BandWidth;
            band10.Name="band10";
            band10.SetAttrs("Width2,ColorBlack");
            
              FormulaData band11 =band10-BandWidth;
            band11.Name="band11";
            band11.SetAttrs("Width2,ColorBlack");
    
            // Zero counts as non-negative here as well, so each flag is 0 or 1.
            FormulaData A5 = IF(PZO5 >= 0, 1, 0);
            A5.Name = "A5";
            FormulaData A10 = IF(PZO10 >= 0, 1, 0);
            A10.Name = "A10";
            FormulaData A15 = IF(PZO15 >= 0, 1, 0);
            A15.Name = "A15";
            FormulaData A20 = IF(PZO20 >= 0, 1, 0);
            A20.Name = "A20";
            FormulaData A25 = IF(PZO25 >= 0, 1, 0);
            A25.Name = "A25";
            FormulaData A30 = IF(PZO30 >= 0, 1, 0);
            A30.Name = "A30";
            FormulaData A35 = IF(PZO35 >= 0, 1, 0);
            A35.Name = "A35";
            FormulaData A40 = IF(PZO40 >= 0, 1, 0);
            A40.Name = "A40";
            FormulaData A45 = IF(PZO45 >= 0, 1, 0);
            A45.Name = "A45";
            FormulaData A50 = IF(PZO50 >= 0, 1, 0);
            A50.Name = "A50";

            // Score from 0 to 100 in steps of 10, as in the first class.
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            // Here the smoothed score is the reference line for the signal, not only a plotted
            // companion of Total.
            FormulaData TotalA = MA(Total, 3);
            TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");



            // Because TotalA averages Total with its two previous values, this signal reacts to a
            // rise in the score relative to its recent past at any level. For example, Total
            // moving 40, 40, 60 takes TotalA to about 46.7 while Total is 60, so the score sits
            // above its average on that bar.
            FormulaData Event = CROSSABOVE(Total, TotalA);

            Event.Name = "Event";
            Event.SetAttrs("width2,ColorGreen");

           

            // As in the first class, only the Event series is returned.
            return new FormulaPackage(new[] { Event }, "");
        }

        
    }
}
