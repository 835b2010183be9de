namespace com.solvetix.CapView.DB.Objects
{
	/// <summary>
	/// The water of a load case, elevations in feet.
	/// </summary>
	public class DfWaterData
	{
		/// <summary>Standard gravity in ft/s^2.</summary>
		public const double GRAVITY = 32.174;

		public double WaterSurfaceElev;
		public double MudLineZElev;
		public double Gravity = GRAVITY;

		public double GetWaterSurfaceFullElevation()
		{
			return WaterSurfaceElev;
		}

		/// <summary>Gravity, or standard gravity when none is set.</summary>
		public double GetGravity()
		{
			return Gravity > 0 ? Gravity : GRAVITY;
		}
	}

	/// <summary>
	/// The wave load of a load case: waves grow linearly from nothing at time 0 to full height at
	/// RampTime (seconds); with no RampTime they are full at once.
	/// </summary>
	public class DrWaveLoad
	{
		public double RampTime;

		public double GetRampFactor(double time)
		{
			if (RampTime <= 0 || time >= RampTime)
				return 1;
			return time <= 0 ? 0 : time / RampTime;
		}
	}
}
