namespace JalleZa.Revit.SmartSheets.Classes;

public class StringEndNumber
{
	public int Index { get; set; }
	public string Number { get; set; }
	public int OriginalNumberLength { get; set; }


	/// <summary>
	/// Returns the zeros that pad the number to OriginalNumberLength digits; e.g. width 4, number 7
	/// gives "000".
	/// </summary>
	public string GetStringToPad(int number)
	{
		var numberString = number.ToString();
		if (OriginalNumberLength - numberString.Length == 1)
		{
			return "0";
		}

		if (OriginalNumberLength - numberString.Length > 1)
		{
			return new string('0', OriginalNumberLength - numberString.Length);
		}

		return "";
	}
}
