/*
 * Draws SAR of N, STEP and MAXP on the main pane and colours bars by where sarFd sits against C.
 * STOCK is returned twice: once in red on every bar, and once in blue only where sarFd is below C,
 * with NaN elsewhere. Red circle dots show sarFd where it is above C, and value text is hidden for
 * all of them.
 */
using JalveVel.Edge;
using JalveVel.Edge.Scripting;
using JalveVel.Edge.Scripting.DataProvider;

namespace VALLATRO
{
	[UserCategory("Extended")]
	[PanePlacement( Overlay=true )]
    public class ColorSar : FormulaBase
    {
        public double N;
        public double STEP;
        public double MAXP;

		public override string LongName
		{
			get{
				return "Color candle bar based on SAR";
			}
		} 
		
		public override string Description 
		{
			get {
				return "Displays Parabolic Stop and Reverse indicator and colors the candles according to the signal.";
			}
		}

        public ColorSar()
        {
            AddParam("N", "10", "1", "100", "", FormulaParamType.PInt);
            AddParam("STEP", "2", "1", "100", "", FormulaParamType.PInt);
            AddParam("MAXP", "20", "5", "100", "", FormulaParamType.PInt);
        }


        public override FormulaPackage Run(IDataProvider DP)
        {
            DataProvider = DP;
			PANE( "MAIN" );

            var sarFd = SAR( N, STEP, MAXP );
            sarFd.Name = "M";
            sarFd.SetAttrs( "COLORBLUE" );

            // redBar is STOCK with no condition applied, so it has data wherever STOCK does.
            var redBar = STOCK;
            redBar.Name = "A1";
            redBar.SetAttrs( "MONOSTOCK,BRUSHRED,COLORRED" );

            // NaN leaves a bar without a blue value, so only the red copy has data where sarFd is
            // not below C. Where sarFd equals C exactly, neither blueBar nor the red dots have a
            // value.
            var blueBar = IF((sarFd < C), STOCK, double.NaN);
            blueBar.Name = "A2";
            blueBar.SetAttrs("MONOSTOCK,BRUSHBLUE,COLORBLUE");

            // SAR dots appear only on bars where SAR is above the close, and they are drawn in
            // red.
            var red = IF((sarFd > C), sarFd, double.NaN);
            red.Name = "A3";
            red.SetAttrs("COLORRED,CIRCLEDOT");

            SETNAME( sarFd, "SAR" );
			SETTEXTVISIBLE( redBar, false );
            SETTEXTVISIBLE(blueBar, false);
			SETTEXTVISIBLE( red, false );
            SETTEXTVISIBLE(false);

            return new FormulaPackage( new FormulaData[]{ sarFd, redBar, blueBar, red } );


        }
    }
}
