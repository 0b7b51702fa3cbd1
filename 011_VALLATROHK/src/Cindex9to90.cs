using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
using static JalveVel.Edge.Scripting.FormulaBase;

namespace VALLATRO.HK
{
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_XA50()
        { }

        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData k = null;
            FormulaData l = null;
            FormulaData m = null;
            FormulaData n = null;
            FormulaData o = null;
            FormulaData p = null;
            FormulaData q = null;
            FormulaData r = null;
            FormulaData s = null;
            FormulaData t = null;
            FormulaData u = null;
            FormulaData v = null;
            FormulaData w = null;
            FormulaData x = null;
            FormulaData y = null;
            FormulaData z = null;
            FormulaData aa = null;
            FormulaData ab = null;
            FormulaData ac = null;
            FormulaData ad = null;
            FormulaData ae = null;
            FormulaData af = null;
            FormulaData ag = null;
            FormulaData ah = null;
            FormulaData ai = null;
            FormulaData aj = null;
            FormulaData ak = null;
            FormulaData al = null;
            FormulaData am = null;
            // The provider must be set before HIGH, LOW and CLOSE are read further down.
            base.DataProvider = DP;
            k = (FormulaData)11.0;
            k.Name = "width";
            l = (FormulaData)0.0;
            l.Name = "lowest";
            // Highest is 110, not 100, so that eleven steps of 10 end exactly at the lowest value
            // of 0.
            y = (FormulaData)110.0;
            y.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            m = ((y - l) / k);
            m.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            z = (y - m);
            z.Name = "band1";
            z.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            aa = (z - m);
            aa.Name = "band2";
            aa.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            ab = (aa - m);
            ab.Name = "band3";
            ab.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            ac = (ab - m);
            ac.Name = "band4";
            ac.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            ad = (ac - m);
            ad.Name = "band5";
            ad.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            ae = (ad - m);
            ae.Name = "band6";
            ae.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            af = (ae - m);
            af.Name = "band7";
            af.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            ag = (af - m);
            ag.Name = "band8";
            ag.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            ah = (ag - m);
            ah.Name = "band9";
            ah.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            ai = (ah - m);
            ai.Name = "band10";
            ai.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            aj = (ai - m);
            aj.Name = "band11";
            aj.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            n = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            n.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            ak = IF(((n - MA(n, 9.0)) / (((FormulaData)0.015 * AVEDEV(n, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            ak.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            o = IF(((n - MA(n, 18.0)) / (((FormulaData)0.015 * AVEDEV(n, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            o.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            p = IF(((n - MA(n, 27.0)) / (((FormulaData)0.015 * AVEDEV(n, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            p.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            q = IF(((n - MA(n, 36.0)) / (((FormulaData)0.015 * AVEDEV(n, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            q.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            r = IF(((n - MA(n, 45.0)) / (((FormulaData)0.015 * AVEDEV(n, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            r.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            s = IF(((n - MA(n, 54.0)) / (((FormulaData)0.015 * AVEDEV(n, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            s.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            t = IF(((n - MA(n, 63.0)) / (((FormulaData)0.015 * AVEDEV(n, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            t.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            u = IF(((n - MA(n, 72.0)) / (((FormulaData)0.015 * AVEDEV(n, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            u.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            v = IF(((n - MA(n, 81.0)) / (((FormulaData)0.015 * AVEDEV(n, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            v.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            w = IF(((n - MA(n, 90.0)) / (((FormulaData)0.015 * AVEDEV(n, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            w.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            al = (((((((((((ak + o) + p) + q) + r) + s) + t) + u) + v) + w) * (FormulaData)10.0));
            al.Name = "Total";
            al.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            am = MA(al, 3.0);
            am.Name = "TotalA";
            am.SetAttrs("Width2,ColorRed");
            // Fires only on the bar where Total moves from below 50 to above it; with Total a
            // multiple of 10, this means a step from 40 or lower to 60 or higher, or onto 50 from
            // below, depending on how CROSSABOVE treats equality.
            x = CROSSABOVE(al, (FormulaData)50.0);
            x.Name = "Event";
            x.SetAttrs("width2,colorGreen");
            // Only the Event series is returned; the bands, TYP, the ten flags, Total and TotalA
            // are computed and named but not part of the package, so changing them alters only
            // what feeds Event.
            return new FormulaPackage(new FormulaData[]{x}, "");

        }
        public override string LongName
        {
            get
            {
                return "Event";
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
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_LANDANIX()
        { }
        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData k = null;
            FormulaData l = null;
            FormulaData m = null;
            FormulaData n = null;
            FormulaData o = null;
            FormulaData p = null;
            FormulaData q = null;
            FormulaData r = null;
            FormulaData s = null;
            FormulaData t = null;
            FormulaData u = null;
            FormulaData v = null;
            FormulaData w = null;
            FormulaData x = null;
            FormulaData y = null;
            FormulaData z = null;
            FormulaData aa = null;
            FormulaData ab = null;
            FormulaData ac = null;
            FormulaData ad = null;
            FormulaData ae = null;
            FormulaData af = null;
            FormulaData ag = null;
            FormulaData ah = null;
            FormulaData ai = null;
            FormulaData aj = null;
            FormulaData ak = null;
            FormulaData al = null;
            FormulaData am = null;
            base.DataProvider = DP;
            k = (FormulaData)11.0;
            k.Name = "width";
            l = (FormulaData)0.0;
            l.Name = "lowest";
            z = (FormulaData)110.0;
            z.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            m = ((z - l) / k);
            m.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            aa = (z - m);
            aa.Name = "band1";
            aa.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            ab = (aa - m);
            ab.Name = "band2";
            ab.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            ac = (ab - m);
            ac.Name = "band3";
            ac.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            ad = (ac - m);
            ad.Name = "band4";
            ad.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            ae = (ad - m);
            ae.Name = "band5";
            ae.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            af = (ae - m);
            af.Name = "band6";
            af.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            ag = (af - m);
            ag.Name = "band7";
            ag.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            ah = (ag - m);
            ah.Name = "band8";
            ah.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            ai = (ah - m);
            ai.Name = "band9";
            ai.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            aj = (ai - m);
            aj.Name = "band10";
            aj.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            ak = (aj - m);
            ak.Name = "band11";
            ak.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            n = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            n.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            al = IF(((n - MA(n, 9.0)) / (((FormulaData)0.015 * AVEDEV(n, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            al.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            o = IF(((n - MA(n, 18.0)) / (((FormulaData)0.015 * AVEDEV(n, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            o.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            p = IF(((n - MA(n, 27.0)) / (((FormulaData)0.015 * AVEDEV(n, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            p.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            q = IF(((n - MA(n, 36.0)) / (((FormulaData)0.015 * AVEDEV(n, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            q.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            r = IF(((n - MA(n, 45.0)) / (((FormulaData)0.015 * AVEDEV(n, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            r.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            s = IF(((n - MA(n, 54.0)) / (((FormulaData)0.015 * AVEDEV(n, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            s.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            t = IF(((n - MA(n, 63.0)) / (((FormulaData)0.015 * AVEDEV(n, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            t.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            u = IF(((n - MA(n, 72.0)) / (((FormulaData)0.015 * AVEDEV(n, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            u.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            v = IF(((n - MA(n, 81.0)) / (((FormulaData)0.015 * AVEDEV(n, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            v.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            w = IF(((n - MA(n, 90.0)) / (((FormulaData)0.015 * AVEDEV(n, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            w.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            am = (((((((((((al + o) + p) + q) + r) + s) + t) + u) + v) + w) * (FormulaData)10.0));
            am.Name = "Total";
            am.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            x = MA(am, 3.0);
            x.Name = "TotalA";
            x.SetAttrs("Width2,ColorRed");
            // Unlike the sibling classes, this signal compares Total with its own three-bar
            // average rather than with the fixed level 50, so it fires whenever the score turns up
            // through its recent mean at any level.
            y = CROSSABOVE(am, x);
            y.Name = "Event";
            y.SetAttrs("width2,colorGreen");
            // Only Event is packaged; TotalA matters here because it is the second operand of the
            // cross, while the band series are not returned.
            return new FormulaPackage(new FormulaData[]{y}, "");

        }
        public override string LongName
        {
            get
            {
                return "Event";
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
    [UserCategory("HK")]
    public class HK_Oracle_Bands_CCI_9_Thru_90_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_CCI_9_Thru_90_XB50()
        { }
        public override FormulaPackage Run(IDataProvider DP)
        {

            FormulaData k = null;
            FormulaData l = null;
            FormulaData m = null;
            FormulaData n = null;
            FormulaData o = null;
            FormulaData p = null;
            FormulaData q = null;
            FormulaData r = null;
            FormulaData s = null;
            FormulaData t = null;
            FormulaData u = null;
            FormulaData v = null;
            FormulaData w = null;
            FormulaData x = null;
            FormulaData y = null;
            FormulaData z = null;
            FormulaData aa = null;
            FormulaData ab = null;
            FormulaData ac = null;
            FormulaData ad = null;
            FormulaData ae = null;
            FormulaData af = null;
            FormulaData ag = null;
            FormulaData ah = null;
            FormulaData ai = null;
            FormulaData aj = null;
            FormulaData ak = null;
            FormulaData al = null;
            FormulaData am = null;
            base.DataProvider = DP;
            k = (FormulaData)11.0;
            k.Name = "width";
            l = (FormulaData)0.0;
            l.Name = "lowest";
            y = (FormulaData)110.0;
            y.Name = "highest";
            //@BandWidth = (highest - lowest) / width;
            m = ((y - l) / k);
            m.Name = "BandWidth";
            //plot band1 = highest - (BandWidth * 1);
            z = (y - m);
            z.Name = "band1";
            z.SetAttrs("Width2,ColorBlack");
            //plot band2 = highest - (BandWidth * 2);
            aa = (z - m);
            aa.Name = "band2";
            aa.SetAttrs("Width2,ColorBlack");
            //plot band3 = highest - (BandWidth * 3);
            ab = (aa - m);
            ab.Name = "band3";
            ab.SetAttrs("Width2,ColorBlack");
            //plot band4 = highest - (BandWidth * 4);
            ac = (ab - m);
            ac.Name = "band4";
            ac.SetAttrs("Width2,ColorBlack");
            //plot band5 = highest - (BandWidth * 5);
            ad = (ac - m);
            ad.Name = "band5";
            ad.SetAttrs("Width2,ColorBlack");
            //plot band6 = highest - (BandWidth * 6);
            ae = (ad - m);
            ae.Name = "band6";
            ae.SetAttrs("Width2,ColorBlack");
            //plot band7 = highest - (BandWidth * 7);
            af = (ae - m);
            af.Name = "band7";
            af.SetAttrs("Width2,ColorBlack");
            //plot band8 = highest - (BandWidth * 8);
            ag = (af - m);
            ag.Name = "band8";
            ag.SetAttrs("Width2,ColorBlack");
            //plot band9 = highest - (BandWidth * 9);
            ah = (ag - m);
            ah.Name = "band9";
            ah.SetAttrs("Width2,ColorBlack");
            //plot band10 = highest - (BandWidth * 10);
            ai = (ah - m);
            ai.Name = "band10";
            ai.SetAttrs("Width2,ColorBlack");
            //plot band11 = highest - (BandWidth * 11);
            aj = (ai - m);
            aj.Name = "band11";
            aj.SetAttrs("Width2,ColorBlack");
            //# (Close+H+L)/3
            //def TYP = (high + low + close) / 3;
            n = (((base.HIGH + base.LOW) + base.CLOSE) / (FormulaData)3.0);
            n.Name = "TYP";
            //# Different LEN of CCI
            //def A5 = if ( (TYP - Average(TYP, 9)) / (0.015 * AvgDev(TYP, 9)) >= 0 ,1,0);
            ak = IF(((n - MA(n, 9.0)) / (((FormulaData)0.015 * AVEDEV(n, 9.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            ak.Name = "A5";
            //def A10 = if ( (TYP - Average(TYP, 18)) / (0.015 * AvgDev(TYP, 18)) >= 0 ,1,0);
            o = IF(((n - MA(n, 18.0)) / (((FormulaData)0.015 * AVEDEV(n, 18.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            o.Name = "A10";
            //def A15 = if ( (TYP - Average(TYP, 27)) / (0.015 * AvgDev(TYP, 27)) >= 0 ,1,0);
            p = IF(((n - MA(n, 27.0)) / (((FormulaData)0.015 * AVEDEV(n, 27.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            p.Name = "A15";
            //def A20 = if ( (TYP - Average(TYP, 36)) / (0.015 * AvgDev(TYP, 36)) >= 0 ,1,0);
            q = IF(((n - MA(n, 36.0)) / (((FormulaData)0.015 * AVEDEV(n, 36.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            q.Name = "A20";
            //def A25 = if ( (TYP - Average(TYP, 45)) / (0.015 * AvgDev(TYP, 45)) >= 0 ,1,0);
            r = IF(((n - MA(n, 45.0)) / (((FormulaData)0.015 * AVEDEV(n, 45.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            r.Name = "A25";
            //def A30 = if ( (TYP - Average(TYP, 54)) / (0.015 * AvgDev(TYP, 54)) >= 0 ,1,0);
            s = IF(((n - MA(n, 54.0)) / (((FormulaData)0.015 * AVEDEV(n, 54.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            s.Name = "A30";
            //def A35 = if ( (TYP - Average(TYP, 63)) / (0.015 * AvgDev(TYP, 63)) >= 0 ,1,0);
            t = IF(((n - MA(n, 63.0)) / (((FormulaData)0.015 * AVEDEV(n, 63.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            t.Name = "A35";
            //def A40 = if ( (TYP - Average(TYP, 72)) / (0.015 * AvgDev(TYP, 72)) >= 0 ,1,0);
            u = IF(((n - MA(n, 72.0)) / (((FormulaData)0.015 * AVEDEV(n, 72.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            u.Name = "A40";
            //def A45 = if ( (TYP - Average(TYP, 81)) / (0.015 * AvgDev(TYP, 81)) >= 0 ,1,0);
            v = IF(((n - MA(n, 81.0)) / (((FormulaData)0.015 * AVEDEV(n, 81.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            v.Name = "A45";
            //def A50 = if ( (TYP - Average(TYP, 90)) / (0.015 * AvgDev(TYP, 90)) >= 0 ,1,0);
            w = IF(((n - MA(n, 90.0)) / (((FormulaData)0.015 * AVEDEV(n, 90.0))) >= (FormulaData)0.0), (FormulaData)1.0, (FormulaData)0.0);
            w.Name = "A50";
            //def Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10;
            al = (((((((((((ak + o) + p) + q) + r) + s) + t) + u) + v) + w) * (FormulaData)10.0));
            al.Name = "Total";
            al.SetAttrs("Width2,ColorBlack");
            //plot TotalA = Average(Total, 3);
            am = MA(al, 3.0);
            am.Name = "TotalA";
            am.SetAttrs("Width2,ColorRed");
            // Mirror of the XA50 signal: fires on the bar where Total drops from above 50 to below
            // it, so the 0–100 score steps across the midpoint from the bullish side.
            x = CROSSBELOW(al, (FormulaData)50.0);
            x.Name = "Event";
            x.SetAttrs("width2,colorRed");
            // Only Event is packaged; the band and TotalA series do not reach the output.
            return new FormulaPackage(new FormulaData[]{x}, "");

        }
        public override string LongName
        {
            get
            {
                return "Event";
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
