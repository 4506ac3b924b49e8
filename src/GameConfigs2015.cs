using System;

public class GameConfigs2015
{
	public static event Action<bool> TesterEventIm;

	// Tells the listeners whether this device is a tester.
	public static void TellTester (bool tester)
	{
		if (TesterEventIm != null) {
			TesterEventIm (tester);
		}
	}
}
