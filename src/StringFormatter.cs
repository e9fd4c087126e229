using System.Globalization;

/// <summary>
/// Figures as the player reads them, with thousands separators whatever the machine's culture:
/// 1500000 money is "$1,500,000", a score of 42000 is "42,000".
/// </summary>
public class StringFormatter {

	public static string getMoneyAsDollars(int money) {
		if (money < 0) {
			return "-$" + (-(long)money).ToString("#,0", CultureInfo.InvariantCulture);
		}
		return "$" + money.ToString("#,0", CultureInfo.InvariantCulture);
	}

	public static string getScore(int score) {
		return score.ToString("#,0", CultureInfo.InvariantCulture);
	}
}
