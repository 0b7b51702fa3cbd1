/*
 * Builds the same ten-length trend score as its sibling, but signals when the score drops under
 * its own short average rather than a fixed level. Each length from 6 to 60 bars turns a
 * close-scaled regression slope into a Long or Short state. The state depends on whether the slope
 * sat above or below its 15-bar average more recently. The ten Long states make up Total, which is
 * smoothed over 3 bars into TotalA. Event marks Total crossing below TotalA and is the only series
 * returned.
 */
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    [JalveVel.Edge.UserCategory("HK")]
    public class HK_Oracle_Bands_PS_Division_v3_6_Thru_60_XBS : FormulaBase
    {
        public HK_Oracle_Bands_PS_Division_v3_6_Thru_60_XBS()
            : base()
        {
        }

        /// <summary>
        /// Every series is recomputed from the provider on each call; nothing is kept between
        /// calls.
        /// </summary>
        public override FormulaPackage Run(IDataProvider DP)
        {
            // Assigned first so the close series C read below belongs to this call's provider.
            this.DataProvider = DP;

			// Slope over 6 bars as a fraction of the close; a slope of 1.2 on a close of 60 gives
			// 0.02.
			FormulaData Var5 = SLOPELR(C, 6)/C; Var5.Name="Var5";
			FormulaData A5 = Var5 > MA(Var5,15); A5.Name="A5";
			FormulaData B5 = Var5 < MA(Var5,15); B5.Name="B5";
			// TimeA5 and TimeB5 hold how many bars back each strict test last held; on a bar where
			// A5 is true, TimeA5 is 0.
			FormulaData TimeA5 = BARSSINCE(A5); 
			FormulaData TimeB5 = BARSSINCE(B5); 
			// Long5 holds while the latest strict comparison put Var5 above its average. A tie
			// with the average leaves both counts rising, so the earlier state carries on.
			FormulaData Long5 = TimeA5 < TimeB5; Long5.Name="Long5"; Long5.SetAttrs("ColorGreen");
			// Short5 is the opposite state, plotted red, and is left out of Total.
			FormulaData Short5 = TimeA5 > TimeB5; Short5.Name="Short5"; Short5.SetAttrs("ColorRed");
			FormulaData Var10 = SLOPELR(C, 12)/C; Var10.Name="Var10";
			FormulaData A10 = Var10 > MA(Var10,15); A10.Name="A10";
			FormulaData B10 = Var10 < MA(Var10,15); B10.Name="B10";
			FormulaData TimeA10 = BARSSINCE(A10); 
			FormulaData TimeB10 = BARSSINCE(B10); 
			FormulaData Long10 = TimeA10 < TimeB10; Long10.Name="Long10"; Long10.SetAttrs("ColorGreen");
			FormulaData Short10 = TimeA10 > TimeB10; Short10.Name="Short10"; Short10.SetAttrs("ColorRed");
			FormulaData Var15 = SLOPELR(C, 18)/C; Var15.Name="Var15";
			FormulaData A15 = Var15 > MA(Var15,15); A15.Name="A15";
			FormulaData B15 = Var15 < MA(Var15,15); B15.Name="B15";
			FormulaData TimeA15 = BARSSINCE(A15); 
			FormulaData TimeB15 = BARSSINCE(B15); 
			FormulaData Long15 = TimeA15 < TimeB15; Long15.Name="Long15"; Long15.SetAttrs("ColorGreen");
			FormulaData Short15 = TimeA15 > TimeB15; Short15.Name="Short15"; Short15.SetAttrs("ColorRed");
			FormulaData Var20 = SLOPELR(C, 24)/C; Var20.Name="Var20";
			FormulaData A20 = Var20 > MA(Var20,15); A20.Name="A20";
			FormulaData B20 = Var20 < MA(Var20,15); B20.Name="B20";
			FormulaData TimeA20 = BARSSINCE(A20); 
			FormulaData TimeB20 = BARSSINCE(B20); 
			FormulaData Long20 = TimeA20 < TimeB20; Long20.Name="Long20"; Long20.SetAttrs("ColorGreen");
			FormulaData Short20 = TimeA20 > TimeB20; Short20.Name="Short20"; Short20.SetAttrs("ColorRed");
			FormulaData Var25 = SLOPELR(C, 30)/C; Var25.Name="Var25";
			FormulaData A25 = Var25 > MA(Var25,15); A25.Name="A25";
			FormulaData B25 = Var25 < MA(Var25,15); B25.Name="B25";
			FormulaData TimeA25 = BARSSINCE(A25); 
			FormulaData TimeB25 = BARSSINCE(B25); 
			FormulaData Long25 = TimeA25 < TimeB25; Long25.Name="Long25"; Long25.SetAttrs("ColorGreen");
			FormulaData Short25 = TimeA25 > TimeB25; Short25.Name="Short25"; Short25.SetAttrs("ColorRed");
			FormulaData Var30 = SLOPELR(C, 36)/C; Var30.Name="Var30";
			FormulaData A30 = Var30 > MA(Var30,15); A30.Name="A30";
			FormulaData B30 = Var30 < MA(Var30,15); B30.Name="B30";
			FormulaData TimeA30 = BARSSINCE(A30); 
			FormulaData TimeB30 = BARSSINCE(B30); 
			FormulaData Long30 = TimeA30 < TimeB30; Long30.Name="Long30"; Long30.SetAttrs("ColorGreen");
			FormulaData Short30 = TimeA30 > TimeB30; Short30.Name="Short30"; Short30.SetAttrs("ColorRed");
			FormulaData Var35 = SLOPELR(C, 42)/C; Var35.Name="Var35";
			FormulaData A35 = Var35 > MA(Var35,15); A35.Name="A35";
			FormulaData B35 = Var35 < MA(Var35,15); B35.Name="B35";
			FormulaData TimeA35 = BARSSINCE(A35); 
			FormulaData TimeB35 = BARSSINCE(B35); 
			FormulaData Long35 = TimeA35 < TimeB35; Long35.Name="Long35"; Long35.SetAttrs("ColorGreen");
			FormulaData Short35 = TimeA35 > TimeB35; Short35.Name="Short35"; Short35.SetAttrs("ColorRed");
			FormulaData Var40 = SLOPELR(C, 48)/C; Var40.Name="Var40";
			FormulaData A40 = Var40 > MA(Var40,15); A40.Name="A40";
			FormulaData B40 = Var40 < MA(Var40,15); B40.Name="B40";
			FormulaData TimeA40 = BARSSINCE(A40); 
			FormulaData TimeB40 = BARSSINCE(B40); 
			FormulaData Long40 = TimeA40 < TimeB40; Long40.Name="Long40"; Long40.SetAttrs("ColorGreen");
			FormulaData Short40 = TimeA40 > TimeB40; Short40.Name="Short40"; Short40.SetAttrs("ColorRed");
			FormulaData Var45 = SLOPELR(C, 54)/C; Var45.Name="Var45";
			FormulaData A45 = Var45 > MA(Var45,15); A45.Name="A45";
			FormulaData B45 = Var45 < MA(Var45,15); B45.Name="B45";
			FormulaData TimeA45 = BARSSINCE(A45); 
			FormulaData TimeB45 = BARSSINCE(B45); 
			FormulaData Long45 = TimeA45 < TimeB45; Long45.Name="Long45"; Long45.SetAttrs("ColorGreen");
			FormulaData Short45 = TimeA45 > TimeB45; Short45.Name="Short45"; Short45.SetAttrs("ColorRed");
			// Suffix numbers run 5 to 50, while the windows run 6 to 60 bars.
			FormulaData Var50 = SLOPELR(C, 60)/C; Var50.Name="Var50";
			FormulaData A50 = Var50 > MA(Var50,15); A50.Name="A50";
			FormulaData B50 = Var50 < MA(Var50,15); B50.Name="B50";
			FormulaData TimeA50 = BARSSINCE(A50); 
			FormulaData TimeB50 = BARSSINCE(B50); 
			FormulaData Long50 = TimeA50 < TimeB50; Long50.Name="Long50"; Long50.SetAttrs("ColorGreen");
			FormulaData Short50 = TimeA50 > TimeB50; Short50.Name="Short50"; Short50.SetAttrs("ColorRed");
			// Counting each true Long flag as 1, Total runs from 0 to 100 in tens; four of ten
			// lengths Long give 40.
			FormulaData Total = (Long5 + Long10 + Long15 + Long20 + Long25 + Long30 + Long35 + Long40 + Long45 + Long50) * 10; Total.Name="Total"; Total.SetAttrs("Width2,ColorBlack");
			// TotalA is the mean of the last three Total values; Totals of 70, 80, 50 give about
			// 66.7.
			FormulaData TotalA = MA(Total,3); TotalA.Name="TotalA"; TotalA.SetAttrs("Width2,ColorRed");
			// Fires when Total falls through its 3-bar average. With Totals 60, 70, 80, 50, the
			// third bar has Total 80 above TotalA 70, and the fourth has 50 below about 66.7, so
			// Event fires there.
			FormulaData Event = CROSSBELOW(Total,TotalA);Event.Name="Event"; Event.SetAttrs("ColorRed");

	        // Only Event is returned; Total and TotalA are computed just to derive it.
	        return new FormulaPackage(new FormulaData[] { Event }, "");
        }

		/// <summary>
		/// The display name is the same as the returned series.
		/// </summary>
		public override string LongName
		{
			get { return "Event"; }
		}

		/// <summary>
		/// The description is empty.
		/// </summary>
		public override string Description
		{
			get { return ""; }
		}
    }
}
