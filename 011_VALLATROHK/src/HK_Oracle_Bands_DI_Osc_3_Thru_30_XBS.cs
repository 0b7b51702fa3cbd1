/*
 * Scores how many of ten lookbacks agree on direction, then flags the bars where that score falls
 * below its own short average. For each period from 3 to 30, PDI minus MDI becomes a 0 or 1 vote.
 * The ten votes are summed and scaled to a 0–100 score, and a 3-bar MA smooths it. The one series
 * returned is CROSSBELOW of the score under that average.
 */
using JalveVel;
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO.HK
{
    //No dependencies
    [UserCategoryAttribute( "HK" )]
    public class HK_Oracle_Bands_DI_Osc_3_Thru_30_XBS : FormulaBase
    {
        public HK_Oracle_Bands_DI_Osc_3_Thru_30_XBS() { }
        #region Methods
        public override FormulaPackage Run( IDataProvider DP )
        {
            // Assigned first, before any series below is built from HIGH, LOW and CLOSE.
            DataProvider = DP;

            // Periods run 3, 6, … 30 in steps of 3, while the names run 5 to 50; go by the number
            // passed, not by the name.
            var DIOsc5 = PDI( HIGH, LOW, CLOSE, 3 ) - MDI( HIGH, LOW, CLOSE, 3 );
            DIOsc5.Name = "DIOsc5";
            var DIOsc10 = PDI( HIGH, LOW, CLOSE, 6 ) - MDI( HIGH, LOW, CLOSE, 6 );
            DIOsc10.Name = "DIOsc10";
            var DIOsc15 = PDI( HIGH, LOW, CLOSE, 9 ) - MDI( HIGH, LOW, CLOSE, 9 );
            DIOsc15.Name = "DIOsc15";
            var DIOsc20 = PDI( HIGH, LOW, CLOSE, 12 ) - MDI( HIGH, LOW, CLOSE, 12 );
            DIOsc20.Name = "DIOsc20";
            var DIOsc25 = PDI( HIGH, LOW, CLOSE, 15 ) - MDI( HIGH, LOW, CLOSE, 15 );
            DIOsc25.Name = "DIOsc25";
            var DIOsc30 = PDI( HIGH, LOW, CLOSE, 18 ) - MDI( HIGH, LOW, CLOSE, 18 );
            DIOsc30.Name = "DIOsc30";
            var DIOsc35 = PDI( HIGH, LOW, CLOSE, 21 ) - MDI( HIGH, LOW, CLOSE, 21 );
            DIOsc35.Name = "DIOsc35";
            var DIOsc40 = PDI( HIGH, LOW, CLOSE, 24 ) - MDI( HIGH, LOW, CLOSE, 24 );
            DIOsc40.Name = "DIOsc40";
            var DIOsc45 = PDI( HIGH, LOW, CLOSE, 27 ) - MDI( HIGH, LOW, CLOSE, 27 );
            DIOsc45.Name = "DIOsc45";
            var DIOsc50 = PDI( HIGH, LOW, CLOSE, 30 ) - MDI( HIGH, LOW, CLOSE, 30 );
            DIOsc50.Name = "DIOsc50";
            // The test is >= 0, so a difference of exactly zero still votes 1.
            var A5 = IF( DIOsc5 >= 0, 1, 0 );
            A5.Name = "A5";
            var A10 = IF( DIOsc10 >= 0, 1, 0 );
            A10.Name = "A10";
            var A15 = IF( DIOsc15 >= 0, 1, 0 );
            A15.Name = "A15";
            var A20 = IF( DIOsc20 >= 0, 1, 0 );
            A20.Name = "A20";
            var A25 = IF( DIOsc25 >= 0, 1, 0 );
            A25.Name = "A25";
            var A30 = IF( DIOsc30 >= 0, 1, 0 );
            A30.Name = "A30";
            var A35 = IF( DIOsc35 >= 0, 1, 0 );
            A35.Name = "A35";
            var A40 = IF( DIOsc40 >= 0, 1, 0 );
            A40.Name = "A40";
            var A45 = IF( DIOsc45 >= 0, 1, 0 );
            A45.Name = "A45";
            var A50 = IF( DIOsc50 >= 0, 1, 0 );
            A50.Name = "A50";
            // Ten votes times 10 keeps Total on 0, 10, … 100. For example, four non-negative
            // oscillators give 40.
            var Total = ( A5 + A10 + A15 + A20 + A25 + A30 + A35 + A40 + A45 + A50 ) * 10;
            Total.Name = "Total";
            Total.SetAttrs( "Width2,ColorBlack" );
            // If Total is 80, 60 and 40 on three bars, TotalA is 60, so Total at 40 sits below it.
            var TotalA = MA( Total, 3 );
            TotalA.Name = "TotalA";
            TotalA.SetAttrs( "Width2,ColorRed" );

            // Both inputs share the 0–100 scale, so the event depends only on Total moving
            // relative to its own 3-bar average.
            var Event = CROSSBELOW( Total, TotalA );
            Event.Name = "Event";
            Event.SetAttrs( "ColorRed" );

            // The package holds Event alone, so Total and TotalA reach the caller only through
            // this crossing.
            return new FormulaPackage( new FormulaData[]{ Event }, "" );
        }
        #endregion

        #region Properties
        public override string LongName
        {
            // The returned label is Event, the same as the one output series.
            get { return "Event" ; }
        }
        public override string Description
        {
            get { return "" ; }
        }
        #endregion
    }
}
