/// <summary>
/// Holds one static long shared across the program, starting at zero.
/// </summary>
internal class FECarData
{
	public static long FECar = 0;
}
