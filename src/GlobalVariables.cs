public class GlobalVariables
{
	// The player's money, the one that the train selection shows and spends.
	public static string sTotalCoinsAvaliable = "TotalMoney";
	public static string sTrainsUnlockedString = "TrainsUnlocked";
}
