namespace JalleZa.Revit.SmartSheets.Classes;

public class StringEndNumber
{
	public int Index { get; set; }
	public string Number { get; set; }
	public int OriginalNumberLength { get; set; }


	/// <summary>
	/// Returns "0" for a one-digit shortfall, "00" for two or more; e.g. width 4, number 7 gives
	/// "00".
	/// </summary>
	public string GetStringToPad(int number)
	{
		var numberString = number.ToString();
		if (OriginalNumberLength - numberString.Length == 1)
		{
			return "0";
		}

		// Caps padding at two zeros, so larger shortfalls still leave the result shorter than the
		// original width.
		if (OriginalNumberLength - numberString.Length > 1)
		{
			return "00";
		}

		return "";
	}
}
