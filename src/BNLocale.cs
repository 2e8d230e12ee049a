/// <summary>
/// Lists the three locales that IBNLocalizationSource.GetString takes for lookup.
/// </summary>
public enum BNLocale
{
	EN,
	VI,
	CN
}
