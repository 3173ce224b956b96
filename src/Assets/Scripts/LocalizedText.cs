// One string in every language, indexed by (int)LANGUAGE: EN, DE, FR, ES, IT, RU, CH, KO, JA, CH2
public class LocalizedText
{
    public const int LANGUAGE_COUNT = 10;

    public string[] values;

    // A row written with fewer languages: 9 columns repeat the chinese one as CH2, the missing others are english
    public LocalizedText(params string[] values)
    {
        this.values = new string[LANGUAGE_COUNT];
        for (int i = 0; i < LANGUAGE_COUNT; i++)
        {
            if (i < values.Length)
                this.values[i] = values[i];
            else if (i == LANGUAGE_COUNT - 1 && values.Length == LANGUAGE_COUNT - 1)
                this.values[i] = values[(int)LANGUAGE.CHINESE_HK];
            else
                this.values[i] = values.Length > 0 ? values[0] : string.Empty;
        }
    }
}
