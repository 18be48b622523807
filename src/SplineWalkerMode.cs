/// <summary>
/// Sets how a walker moves along a spline: once, looping, or back and forth.
/// </summary>
public enum SplineWalkerMode {
	Once,
	Loop,
	PingPong
}
