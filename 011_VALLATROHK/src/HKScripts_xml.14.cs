using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_4_Thru_40_XBS : FormulaBase
	{
		public HK_Oracle_Bands_OBV_4_Thru_40_XBS()
		{
		}
		
		public override FormulaPackage Run( IDataProvider DP)
		{
			// ***** DO NOT EDIT ABOVE THIS LINE *****
			DataProvider = DP;
            // Indicator code Here
            // ------------------------
            FormulaData OBV = SUM(IF(CLOSE>REF(CLOSE,1),VOL,IF(CLOSE<REF(CLOSE,1),-VOL,(0.0d))),0);
            OBV.Name = "OBV";
            OBV.SetAttrs("Width2");
            FormulaData M5 = MA(OBV, 4); M5.Name = "M5";
            FormulaData M10 = MA(OBV, 8); M10.Name = "M10";
            FormulaData M15 = MA(OBV, 12); M15.Name = "M15";
            FormulaData M20 = MA(OBV, 16); M20.Name = "M20";
            FormulaData M25 = MA(OBV, 20); M25.Name = "M25";
            FormulaData M30 = MA(OBV, 24); M30.Name = "M30";
            FormulaData M35 = MA(OBV, 28); M35.Name = "M35";
            FormulaData M40 = MA(OBV, 32); M40.Name = "M40";
            FormulaData M45 = MA(OBV, 36); M45.Name = "M45";
            FormulaData M50 = MA(OBV, 40); M50.Name = "M50";
            FormulaData A5 = IF(OBV >= M5, 1.0d, 0.0d); A5.Name = "A5";
            FormulaData A10 = IF(OBV >= M10, 1.0d, 0.0d); A10.Name = "A10";
            FormulaData A15 = IF(OBV >= M15, 1.0d, 0.0d); A15.Name = "A15";
            FormulaData A20 = IF(OBV >= M20, 1.0d, 0.0d); A20.Name = "A20";
            FormulaData A25 = IF(OBV >= M25, 1.0d, 0.0d); A25.Name = "A25";
            FormulaData A30 = IF(OBV >= M30, 1.0d, 0.0d); A30.Name = "A30";
            FormulaData A35 = IF(OBV >= M35, 1.0d, 0.0d); A35.Name = "A35";
            FormulaData A40 = IF(OBV >= M40, 1.0d, 0.0d); A40.Name = "A40";
            FormulaData A45 = IF(OBV >= M45, 1.0d, 0.0d); A45.Name = "A45";
            FormulaData A50 = IF(OBV >= M50, 1.0d, 0.0d); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50)*10.0d; Total.Name = "Total";
            Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";
            TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSBELOW(Total, TotalA); Event.Name = "Event";
            Event.SetAttrs("ColorRed");
            // ------------------------
            return new FormulaPackage(new FormulaData[] { Event }, "");
		}
		#region Description And Editable Params
        public override string LongName { get { return "Event"; } }
		public override string Description { get { return ""; } }
		#endregion
    }
}
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_5_Thru_50_XA50 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_5_Thru_50_XA50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // ***** DO NOT EDIT ABOVE THIS LINE *****
            DataProvider = DP;
            // Indicator code Here
            // ------------------------
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, (0.0d))), 0); OBV.Name = "OBV";OBV.SetAttrs("Width2");
            FormulaData M5 = MA(OBV, 5); M5.Name = "M5";
            FormulaData M10 = MA(OBV, 10); M10.Name = "M10";
            FormulaData M15 = MA(OBV, 15); M15.Name = "M15";
            FormulaData M20 = MA(OBV, 20); M20.Name = "M20";
            FormulaData M25 = MA(OBV, 25); M25.Name = "M25";
            FormulaData M30 = MA(OBV, 30); M30.Name = "M30";
            FormulaData M35 = MA(OBV, 35); M35.Name = "M35";
            FormulaData M40 = MA(OBV, 40); M40.Name = "M40";
            FormulaData M45 = MA(OBV, 45); M45.Name = "M45";
            FormulaData M50 = MA(OBV, 50); M50.Name = "M50";
            FormulaData A5 = IF(OBV >= M5, 1.0d, 0.0d); A5.Name = "A5";
            FormulaData A10 = IF(OBV >= M10, 1.0d, 0.0d); A10.Name = "A10";
            FormulaData A15 = IF(OBV >= M15, 1.0d, 0.0d); A15.Name = "A15";
            FormulaData A20 = IF(OBV >= M20, 1.0d, 0.0d); A20.Name = "A20";
            FormulaData A25 = IF(OBV >= M25, 1.0d, 0.0d); A25.Name = "A25";
            FormulaData A30 = IF(OBV >= M30, 1.0d, 0.0d); A30.Name = "A30";
            FormulaData A35 = IF(OBV >= M35, 1.0d, 0.0d); A35.Name = "A35";
            FormulaData A40 = IF(OBV >= M40, 1.0d, 0.0d); A40.Name = "A40";
            FormulaData A45 = IF(OBV >= M45, 1.0d, 0.0d); A45.Name = "A45";
            FormulaData A50 = IF(OBV >= M50, 1.0d, 0.0d); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0d; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total, 50d); Event.Name = "Event";Event.SetAttrs("ColorGreen");
            // ------------------------
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        #region Description And Editable Params
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_5_Thru_50_LANDANIX : FormulaBase
    {
        public HK_Oracle_Bands_OBV_5_Thru_50_LANDANIX()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // ***** DO NOT EDIT ABOVE THIS LINE *****
            DataProvider = DP;
            // Indicator code Here
            // ------------------------
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, (0.0d))), 0); OBV.Name = "OBV";OBV.SetAttrs("Width2");
            FormulaData M5 = MA(OBV, 5); M5.Name = "M5";
            FormulaData M10 = MA(OBV, 10); M10.Name = "M10";
            FormulaData M15 = MA(OBV, 15); M15.Name = "M15";
            FormulaData M20 = MA(OBV, 20); M20.Name = "M20";
            FormulaData M25 = MA(OBV, 25); M25.Name = "M25";
            FormulaData M30 = MA(OBV, 30); M30.Name = "M30";
            FormulaData M35 = MA(OBV, 35); M35.Name = "M35";
            FormulaData M40 = MA(OBV, 40); M40.Name = "M40";
            FormulaData M45 = MA(OBV, 45); M45.Name = "M45";
            FormulaData M50 = MA(OBV, 50); M50.Name = "M50";
            FormulaData A5 = IF(OBV >= M5, 1.0d, 0.0d); A5.Name = "A5";
            FormulaData A10 = IF(OBV >= M10, 1.0d, 0.0d); A10.Name = "A10";
            FormulaData A15 = IF(OBV >= M15, 1.0d, 0.0d); A15.Name = "A15";
            FormulaData A20 = IF(OBV >= M20, 1.0d, 0.0d); A20.Name = "A20";
            FormulaData A25 = IF(OBV >= M25, 1.0d, 0.0d); A25.Name = "A25";
            FormulaData A30 = IF(OBV >= M30, 1.0d, 0.0d); A30.Name = "A30";
            FormulaData A35 = IF(OBV >= M35, 1.0d, 0.0d); A35.Name = "A35";
            FormulaData A40 = IF(OBV >= M40, 1.0d, 0.0d); A40.Name = "A40";
            FormulaData A45 = IF(OBV >= M45, 1.0d, 0.0d); A45.Name = "A45";
            FormulaData A50 = IF(OBV >= M50, 1.0d, 0.0d); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0d; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSABOVE(Total, TotalA); Event.Name = "Event";Event.SetAttrs("ColorGreen");
            // ------------------------
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        #region Description And Editable Params
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
namespace VALLATRO.HK
{
    [UserCategoryAttribute("HK")]
    public class HK_Oracle_Bands_OBV_5_Thru_50_XB50 : FormulaBase
    {
        public HK_Oracle_Bands_OBV_5_Thru_50_XB50()
        {
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            // ***** DO NOT EDIT ABOVE THIS LINE *****
            DataProvider = DP;
            // Indicator code Here
            // ------------------------
            FormulaData OBV = SUM(IF(CLOSE > REF(CLOSE, 1), VOL, IF(CLOSE < REF(CLOSE, 1), -VOL, (0.0d))), 0); OBV.Name = "OBV";OBV.SetAttrs("Width2");
            FormulaData M5 = MA(OBV, 5); M5.Name = "M5";
            FormulaData M10 = MA(OBV, 10); M10.Name = "M10";
            FormulaData M15 = MA(OBV, 15); M15.Name = "M15";
            FormulaData M20 = MA(OBV, 20); M20.Name = "M20";
            FormulaData M25 = MA(OBV, 25); M25.Name = "M25";
            FormulaData M30 = MA(OBV, 30); M30.Name = "M30";
            FormulaData M35 = MA(OBV, 35); M35.Name = "M35";
            FormulaData M40 = MA(OBV, 40); M40.Name = "M40";
            FormulaData M45 = MA(OBV, 45); M45.Name = "M45";
            FormulaData M50 = MA(OBV, 50); M50.Name = "M50";
            FormulaData A5 = IF(OBV >= M5, 1.0d, 0.0d); A5.Name = "A5";
            FormulaData A10 = IF(OBV >= M10, 1.0d, 0.0d); A10.Name = "A10";
            FormulaData A15 = IF(OBV >= M15, 1.0d, 0.0d); A15.Name = "A15";
            FormulaData A20 = IF(OBV >= M20, 1.0d, 0.0d); A20.Name = "A20";
            FormulaData A25 = IF(OBV >= M25, 1.0d, 0.0d); A25.Name = "A25";
            FormulaData A30 = IF(OBV >= M30, 1.0d, 0.0d); A30.Name = "A30";
            FormulaData A35 = IF(OBV >= M35, 1.0d, 0.0d); A35.Name = "A35";
            FormulaData A40 = IF(OBV >= M40, 1.0d, 0.0d); A40.Name = "A40";
            FormulaData A45 = IF(OBV >= M45, 1.0d, 0.0d); A45.Name = "A45";
            FormulaData A50 = IF(OBV >= M50, 1.0d, 0.0d); A50.Name = "A50";
            FormulaData Total = (A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50) * 10.0d; Total.Name = "Total";Total.SetAttrs("Width2,ColorBlack");
            FormulaData TotalA = MA(Total, 3); TotalA.Name = "TotalA";TotalA.SetAttrs("Width2,ColorRed");
            FormulaData Event = CROSSBELOW(Total, 50d); Event.Name = "Event";Event.SetAttrs("ColorRed");
            // ------------------------
            return new FormulaPackage(new FormulaData[] { Event }, "");
        }
        #region Description And Editable Params
        public override string LongName { get { return "Event"; } }
        public override string Description { get { return ""; } }
        #endregion
    }
}
