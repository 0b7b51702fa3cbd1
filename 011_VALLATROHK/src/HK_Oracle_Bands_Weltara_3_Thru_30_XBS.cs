/*
 * Defines three chart formulas that share one calculation and differ only in their EMA lengths and
 * in the event they emit. Each Run binds the data provider and builds a per-bar flow value: the
 * close-to-close change divided by the two-bar high-low range, weighted by the mean volume of the
 * last two bars. It then turns ten EMAs of that flow into 0/1 votes on whether each EMA is
 * non-negative, sums them and scales the sum to a 0-100 Total. Total is smoothed over three bars,
 * and one crossing test becomes the single Event series returned. The first class uses EMA lengths
 * 3 to 30 and fires on a cross below the average; the other two use 4 to 40 and fire on a cross
 * above 50 or above the average.
 */
using System.ComponentModel;
using System.Windows;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using MA = JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK{
/// <summary>
///
/// AmiBroker Explaination Code
/// 
/// width:=11;
/// lowest:=0;
/// highest:=110;
/// BandWidth:=(highest-lowest)/width;
/// band1:=highest-(BandWidth);
/// band2:=band1-(BandWidth);
/// band3:=band2-(BandWidth);
/// band4:=band3-(BandWidth);
/// band5:=band4-(BandWidth);
/// band6:=band5-(BandWidth);
/// band7:=band6-(BandWidth);
/// band8:=band7-(BandWidth);
/// band9:=band8-(BandWidth);
/// band10:=band9-(BandWidth);
/// band11:=band10-(BandWidth);
/// 
/// A:=(C-Ref(c,-1))/(HHV(H,2)-LLV(L,2))*(V+Ref(V,-1))/2;
/// A5:=If(EMA(A,3)>=0,1,0);
/// A10:=If(EMA(A,6)>=0,1,0);
/// A15:=If(EMA(A,9)>=0,1,0);
/// A20:=If(EMA(A,12)>=0,1,0);
/// A25:=If(EMA(A,15)>=0,1,0);
/// A30:=If(EMA(A,18)>=0,1,0);
/// A35:=If(EMA(A,21)>=0,1,0);
/// A40:=If(EMA(A,24)>=0,1,0);
/// A45:=If(EMA(A,27)>=0,1,0);
/// A50:=If(EMA(A,30)>=0,1,0);
/// 
/// Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
/// TotalA:=MA(Total,3);
/// Event:=CrossBelow(Total,TotalA);
/// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_3_Thru_30_XBS : FormulaBase {
        /// <summary>
        /// Display name for the formula, matching the name given to the one series Run returns.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return "";  } }

        public override FormulaPackage Run(IDataProvider DP) 
        {
            // Assigned first so that H, L, C, V and the series functions used below read from the
            // provider passed in for this run.
            this.DataProvider = DP;  

            FormulaData width=11; width.Name="width";
            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=110; highest.Name="highest";
            // With these constants the width works out to (110 - 0) / 11 = 10.
            FormulaData bandWidth=(highest-lowest)/width; bandWidth.Name="BandWidth";
            // Each band steps down by one width, so band1 is 100, band2 is 90, and so on down to
            // band11 at 0.
            FormulaData band1=highest-(bandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-(bandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-(bandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-(bandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-(bandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-(bandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-(bandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-(bandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-(bandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-(bandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-(bandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Example: close 105 after 100, two-bar high 106 and low 99, volumes 1000 and 1200
            // give 5 / 7 * 2200 / 2 ≈ 785.7. When the two-bar range is zero, the IF yields 0
            // instead of dividing by zero.
            FormulaData flow=IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); flow.Name="A";
            // Each vote is 1 when its EMA of flow is at or above zero, so a flat EMA counts as up.
            // In this class the lengths run 3, 6, ... 30, one vote per length.
            FormulaData a5=IF(EMA(flow,3)>=0,1,0); a5.Name="A5";
            FormulaData a10=IF(EMA(flow,6)>=0,1,0); a10.Name="A10";
            FormulaData a15=IF(EMA(flow,9)>=0,1,0); a15.Name="A15";
            FormulaData a20=IF(EMA(flow,12)>=0,1,0); a20.Name="A20";
            FormulaData a25=IF(EMA(flow,15)>=0,1,0); a25.Name="A25";
            FormulaData a30=IF(EMA(flow,18)>=0,1,0); a30.Name="A30";
            FormulaData a35=IF(EMA(flow,21)>=0,1,0); a35.Name="A35";
            FormulaData a40=IF(EMA(flow,24)>=0,1,0); a40.Name="A40";
            FormulaData a45=IF(EMA(flow,27)>=0,1,0); a45.Name="A45";
            FormulaData a50=IF(EMA(flow,30)>=0,1,0); a50.Name="A50";
            // Ten 0/1 votes times 10 keep Total in 0..100 in steps of 10. For example, seven
            // non-negative EMAs give 70.
            FormulaData total=(a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10; total.Name="Total"; total.SetAttrs("Width2,ColorBlack");
            // Three-bar moving average of Total; totals of 60, 70 and 80 average to 70.
            FormulaData totalA=MA(total,3); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
            // Marks bars where Total drops from at or above TotalA to below it. For example, Total
            // falls from 70 to 50 while TotalA moves from 65 to about 63.3.
            FormulaData signal=CROSSBELOW(total,totalA); signal.Name="Event"; signal.SetAttrs("ColorRed");
            
            // The package carries only the Event series, so this crossing is what the caller
            // receives.
            return new FormulaPackage(new[] { signal}, "");
        }


    }

/// <summary>
///
///// AmiBroker code for Explain
/// width:=11;
/// lowest:=0;
/// highest:=110;
/// BandWidth:=(highest-lowest)/width;
/// band1:=highest-(BandWidth);
/// band2:=band1-(BandWidth);
/// band3:=band2-(BandWidth);
/// band4:=band3-(BandWidth);
/// band5:=band4-(BandWidth);
/// band6:=band5-(BandWidth);
/// band7:=band6-(BandWidth);
/// band8:=band7-(BandWidth);
/// band9:=band8-(BandWidth);
/// band10:=band9-(BandWidth);
/// band11:=band10-(BandWidth);
/// 
/// A:=(C-Ref(c,-1))/(HHV(H,2)-LLV(L,2))*(V+Ref(V,-1))/2;
/// A5:=If(EMA(A,4)>=0,1,0);
/// A10:=If(EMA(A,8)>=0,1,0);
/// A15:=If(EMA(A,12)>=0,1,0);
/// A20:=If(EMA(A,16)>=0,1,0);
/// A25:=If(EMA(A,20)>=0,1,0);
/// A30:=If(EMA(A,24)>=0,1,0);
/// A35:=If(EMA(A,28)>=0,1,0);
/// A40:=If(EMA(A,32)>=0,1,0);
/// A45:=If(EMA(A,36)>=0,1,0);
/// A50:=If(EMA(A,40)>=0,1,0);
/// 
/// Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
/// TotalA:=MA(Total,3); 
/// Event:=CrossAbove(Total,50);
/// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_4_Thru_40_XA50 : FormulaBase {
        /// <summary>
        /// Same display name as the other classes, since each returns a series named Event.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return "";  } }

        public override FormulaPackage Run(IDataProvider DP) 
        {
            // Bound before any series are read, as in the other Run methods.
            this.DataProvider = DP;  

            FormulaData width=11; width.Name="width";
            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=110; highest.Name="highest";
            // Width is again 10, giving the same bands at 100 down to 0.
            FormulaData bandWidth=(highest-lowest)/width; bandWidth.Name="BandWidth";
            FormulaData band1=highest-(bandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-(bandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-(bandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-(bandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-(bandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-(bandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-(bandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-(bandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-(bandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-(bandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-(bandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Same guarded flow as the first class: a zero two-bar range gives 0 rather than a
            // division by zero.
            FormulaData flow=IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); flow.Name="A";
            // Here the lengths run 4, 8, ... 40, so each vote reacts more slowly than its
            // counterpart in the 3-to-30 class.
            FormulaData a5=IF(EMA(flow,4)>=0,1,0); a5.Name="A5";
            FormulaData a10=IF(EMA(flow,8)>=0,1,0); a10.Name="A10";
            FormulaData a15=IF(EMA(flow,12)>=0,1,0); a15.Name="A15";
            FormulaData a20=IF(EMA(flow,16)>=0,1,0); a20.Name="A20";
            FormulaData a25=IF(EMA(flow,20)>=0,1,0); a25.Name="A25";
            FormulaData a30=IF(EMA(flow,24)>=0,1,0); a30.Name="A30";
            FormulaData a35=IF(EMA(flow,28)>=0,1,0); a35.Name="A35";
            FormulaData a40=IF(EMA(flow,32)>=0,1,0); a40.Name="A40";
            FormulaData a45=IF(EMA(flow,36)>=0,1,0); a45.Name="A45";
            FormulaData a50=IF(EMA(flow,40)>=0,1,0); a50.Name="A50";
            // Total still moves in steps of 10 between 0 and 100, one step per EMA changing sign.
            FormulaData total=(a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10; total.Name="Total"; total.SetAttrs("Width2,ColorBlack");
            // TotalA is computed and styled here, but this class's event tests Total against the
            // fixed level 50 instead of against TotalA.
            FormulaData totalA=MA(total,3); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
            // Fires when Total crosses above the level 50. Because Total only takes multiples of
            // 10, a move such as 40 to 60 produces the event.
            FormulaData signal=CROSSABOVE(total,50); signal.Name="Event"; signal.SetAttrs("ColorGreen");
            
            // Only the Event series from the cross above 50 is returned.
            return new FormulaPackage(new[] { signal}, "");
        }


    }

/// <summary>
///
///// AmiBroker code for Explain
/// width:=11;
/// lowest:=0;
/// highest:=110;
/// BandWidth:=(highest-lowest)/width;
/// band1:=highest-(BandWidth);
/// band2:=band1-(BandWidth);
/// band3:=band2-(BandWidth);
/// band4:=band3-(BandWidth);
/// band5:=band4-(BandWidth);
/// band6:=band5-(BandWidth);
/// band7:=band6-(BandWidth);
/// band8:=band7-(BandWidth);
/// band9:=band8-(BandWidth);
/// band10:=band9-(BandWidth);
/// band11:=band10-(BandWidth);
/// 
/// A:=(C-Ref(c,-1))/(HHV(H,2)-LLV(L,2))*(V+Ref(V,-1))/2;
/// A5:=If(EMA(A,4)>=0,1,0);
/// A10:=If(EMA(A,8)>=0,1,0);
/// A15:=If(EMA(A,12)>=0,1,0);
/// A20:=If(EMA(A,16)>=0,1,0);
/// A25:=If(EMA(A,20)>=0,1,0);
/// A30:=If(EMA(A,24)>=0,1,0);
/// A35:=If(EMA(A,28)>=0,1,0);
/// A40:=If(EMA(A,32)>=0,1,0);
/// A45:=If(EMA(A,36)>=0,1,0);
/// A50:=If(EMA(A,40)>=0,1,0);
/// 
/// Total:=(A5+A10+A15+A20+A25+A30+A35+A40+A45+A50)*10;
/// TotalA:=MA(Total,3); 
/// Event:=CrossAbove(Total,TotalA);
/// </summary>
    [UserCategory("HK")]
    public class HK_Oracle_Bands_Weltara_4_Thru_40_LANDANIX : FormulaBase {
        /// <summary>
        /// Display name shared by all three formulas.
        /// </summary>
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return "";  } }

        public override FormulaPackage Run(IDataProvider DP) 
        {
            // Bound before the price and volume series are read below.
            this.DataProvider = DP;  

            FormulaData width=11; width.Name="width";
            FormulaData lowest=0; lowest.Name="lowest";
            FormulaData highest=110; highest.Name="highest";
            // Same constants as the other classes, so BandWidth is 10.
            FormulaData bandWidth=(highest-lowest)/width; bandWidth.Name="BandWidth";
            FormulaData band1=highest-(bandWidth); band1.Name="band1"; band1.SetAttrs("Width2,ColorBlack");
            FormulaData band2=band1-(bandWidth); band2.Name="band2"; band2.SetAttrs("Width2,ColorBlack");
            FormulaData band3=band2-(bandWidth); band3.Name="band3"; band3.SetAttrs("Width2,ColorBlack");
            FormulaData band4=band3-(bandWidth); band4.Name="band4"; band4.SetAttrs("Width2,ColorBlack");
            FormulaData band5=band4-(bandWidth); band5.Name="band5"; band5.SetAttrs("Width2,ColorBlack");
            FormulaData band6=band5-(bandWidth); band6.Name="band6"; band6.SetAttrs("Width2,ColorBlack");
            FormulaData band7=band6-(bandWidth); band7.Name="band7"; band7.SetAttrs("Width2,ColorBlack");
            FormulaData band8=band7-(bandWidth); band8.Name="band8"; band8.SetAttrs("Width2,ColorBlack");
            FormulaData band9=band8-(bandWidth); band9.Name="band9"; band9.SetAttrs("Width2,ColorBlack");
            FormulaData band10=band9-(bandWidth); band10.Name="band10"; band10.SetAttrs("Width2,ColorBlack");
            FormulaData band11=band10-(bandWidth); band11.Name="band11"; band11.SetAttrs("Width2,ColorBlack");
            // Flow is computed exactly as in the other two classes, including the zero-range
            // guard.
            FormulaData flow=IF((HHV(H,2)-LLV(L,2))==0, 0, (C-REF(C,1))/(HHV(H,2)-LLV(L,2))*(V+REF(V,1))/2); flow.Name="A";
            // Uses the same 4-to-40 lengths as the class above; the two differ only in the final
            // crossing test.
            FormulaData a5=IF(EMA(flow,4)>=0,1,0); a5.Name="A5";
            FormulaData a10=IF(EMA(flow,8)>=0,1,0); a10.Name="A10";
            FormulaData a15=IF(EMA(flow,12)>=0,1,0); a15.Name="A15";
            FormulaData a20=IF(EMA(flow,16)>=0,1,0); a20.Name="A20";
            FormulaData a25=IF(EMA(flow,20)>=0,1,0); a25.Name="A25";
            FormulaData a30=IF(EMA(flow,24)>=0,1,0); a30.Name="A30";
            FormulaData a35=IF(EMA(flow,28)>=0,1,0); a35.Name="A35";
            FormulaData a40=IF(EMA(flow,32)>=0,1,0); a40.Name="A40";
            FormulaData a45=IF(EMA(flow,36)>=0,1,0); a45.Name="A45";
            FormulaData a50=IF(EMA(flow,40)>=0,1,0); a50.Name="A50";
            // Scaled vote count from 0 to 100; for example, all ten EMAs non-negative give 100.
            FormulaData total=(a5+a10+a15+a20+a25+a30+a35+a40+a45+a50)*10; total.Name="Total"; total.SetAttrs("Width2,ColorBlack");
            // Three-bar smoothing of Total, and the line this class's event crosses.
            FormulaData totalA=MA(total,3); totalA.Name="TotalA"; totalA.SetAttrs("Width2,ColorRed");
            // Fires when Total rises from at or below TotalA to above it. For example, Total jumps
            // from 50 to 80 while TotalA moves from about 53.3 to 60.
            FormulaData signal=CROSSABOVE(total,totalA); signal.Name="Event"; signal.SetAttrs("ColorGreen");
            
            // Returns the single Event series for the cross above the three-bar average.
            return new FormulaPackage(new[] { signal}, "");
        }


    }

}
