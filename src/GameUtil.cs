using UnityEngine;
using System.Globalization;

/* utility class for any general 
 * purpose formatting methods
 * that we have to do in the game 
 */
public class GameUtil {

	/// <summary>
	/// Format example: -1000000 becomes "-$1,000,000.00". The "N" format with the invariant culture
	/// always uses commas and two decimals, whatever the device locale is.
	/// </summary>
	public static string formatGameCurrency (int money) {
		string NegativeString = string.Empty;
		if (money < 0) {
			NegativeString = "-";
		}
		// The sign is removed here and added back in front of the dollar sign, so it is not
		// written as "$-".
		string DollarString = Mathf.Abs (money).ToString ("N", CultureInfo.InvariantCulture);
		string OutputText = NegativeString + "$" + DollarString;
		return OutputText;
	}

}
