namespace VALLATRO.Stop
{
	// The parameter fields that the AddParam calls in MA.cs register and Run reads.
	public partial class MA
	{
		public double N;
	}
}
