// Stand-in for the car-controller asset's settings (RCC_Settings): only the two steering flags
// that gameplay sets; nothing steers by them here.
public class RCC_Settings
{
	public static RCC_Settings Instance = new RCC_Settings ();
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
