/// <summary>
/// Whether tapping is limited by gSimulation.limiterCount.
/// </summary>
public enum ShotLimiterMode
{
	NoShotLimiter,
	UseShotLimiter
}
