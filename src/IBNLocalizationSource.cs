/// <summary>
/// Returns the string for an id in a given BNLocale.
/// </summary>
public interface IBNLocalizationSource
{
	string GetString(string id, BNLocale locale);
}
