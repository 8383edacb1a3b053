namespace DataStruct
{
    /// <summary>
    /// The kind of an Office document. Its names are written into project files; the other spellings the callers
    /// use stand for the same values.
    /// </summary>
    public enum DocType
    {
        None,
        Word,
        Excel,
        PowerPoint,

        NoneDocType = None,
        Null = None,
        UnKnown = None,
        WordDocType = Word,
        TheDocument = Word,
        WORD = Word,
        DOCUMENT = Word,
        Image = Word,
        ExcelDocType = Excel,
        TheSheet = Excel,
        EXCEL = Excel,
        XL = Excel,
        Cell = Excel,
        Document = Excel,
        PPTDocType = PowerPoint,
        ThePresentation = PowerPoint,
        PPT = PowerPoint,
        PPTDoc = PowerPoint,
        POEWRPOINT = PowerPoint,
        Spreadsheet = PowerPoint,
    }
}
