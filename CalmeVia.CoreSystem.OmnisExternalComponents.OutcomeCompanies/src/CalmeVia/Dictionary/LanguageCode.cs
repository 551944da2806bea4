namespace CalmeVia.Dictionary
{
    /// <summary>The user languages the Outcome components know.</summary>
    public enum LanguageCode
    {
        FR,
        EN,
        NL
    }
}
