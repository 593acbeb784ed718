namespace licensing
{
	/// <summary>
	/// Summary description for DotfDetection.
	/// </summary>
	public class DotfDetection
	{
		public static void licensing_Detect()
		{
		}

		public static void handle (bool isTampered)
		{
		}
	}
}
