/*
 * Fits a straight regression line to the closes between two calendar dates and overlays it on the
 * price pane, with bands two deviations above and below it. DATEOFFSET turns each date into a bar
 * offset, and the last value of each offset fixes the line's length and where it ends.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
    [UserCategory("Linear Regression")]
    [Timeframes(Expression=">=D")]
    [PanePlacement(Overlay=true)]
    public class LRLBetweenDates : FormulaBase
    {
        public double FROMYEAR = 0;
        public double FROMMONTH = 0;
        public double FROMDAY = 0;

        public double TOYEAR = 0;
        public double TOMONTH = 0;
        public double TODAY = 0;
        public LRLBetweenDates()
        {
            AddParam("FromYear", "2016", "1", "100000", "", FormulaParamType.INT);
            AddParam("FromMonth", "1", "1", "12", "", FormulaParamType.INT);
            AddParam("FromDay", "1", "1", "31", "", FormulaParamType.INT);
            AddParam("ToYear", "2016", "1", "2100", "", FormulaParamType.INT);
            AddParam("ToMonth", "2", "1", "12", "", FormulaParamType.INT);
            AddParam("ToDay", "1", "1", "31", "", FormulaParamType.INT);
        }

        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
            PANE("MAIN");
            TIMEFRAMES(">=D");
            FormulaData OFFSETFROM = DATEOFFSET(OADATE(FROMYEAR, FROMMONTH, FROMDAY));
            OFFSETFROM.Name = "OFFSETFROM";
            
            FormulaData OFFSETTO = DATEOFFSET(OADATE(TOYEAR, TOMONTH, TODAY));
            OFFSETTO.Name = "OFFSETTO";
            
            
            FormulaData BARSTART = OFFSETFROM.LASTDATA; BARSTART.Name = "BSFROM";
            FormulaData BAREND = OFFSETTO.LASTDATA; BAREND.Name = "BSTO";
            // If BARSTART is 30 and BAREND is 10, BARCOUNT is 30 - 10 + 1 = 21, so LRL fits 21
            // bars ending 10 bars back; BARCOUNT stays positive only while BARSTART is at least
            // BAREND.
            FormulaData BARCOUNT = BARSTART - BAREND + 1; BARCOUNT.Name = "BARCOUNT";
            
            FormulaData MID = LRL(C, BARCOUNT, BAREND); MID.Name = "Mid";
            // The deviation is measured from the line over BARCOUNT bars and shifted back BAREND
            // bars; LASTVALUE then turns it into one constant, so both bands run parallel to MID.
            FormulaData DEV = REF(DEVIATION(C, MID, BARCOUNT), BAREND); DEV.Name = "DEV";
            FormulaData Upper = MID + (2 * DEV.LASTVALUE); Upper.Name = "Upper";
            FormulaData Lower = MID - (2 * DEV.LASTVALUE); Lower.Name = "Lower";

            return new FormulaPackage(new FormulaData[] { MID, Upper, Lower }, "");
        }

        public override string LongName
        {
            get { return "Linear Regression Line Between Dates"; }
        }

        public override string Description
        {
            get { return ""; }
        }
    }
}
