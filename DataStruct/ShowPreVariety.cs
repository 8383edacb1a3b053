namespace DataStruct
{
    /// <summary>
    /// Values are implicit from 0 by order, and ShowTemplet is the default.
    /// </summary>
    public enum ShowPreVariety
    {
        ShowTemplet,
        InsertFile,
        Reset,
        Refresh,

        // LibraryForm.ShowPreView previews SingleData and AllData and skips the two file kinds;
        // every caller there asks for the one item (or the blank page), so those names are SingleData.
        SingleData = ShowTemplet,
        AllData = InsertFile,
        PackageFile = Reset,
        PhaseFile = Refresh,
        OnLoad = SingleData,
        OnAfterSelect = SingleData,
        Start = SingleData,
        isShowPreWithData = SingleData,
        ItemPreView = SingleData,

        // FieldManager.ShowPreView previews Default (the blank page) and Word (a field) and skips IE and Media;
        // every caller there asks for the one field or the blank page.
        Default = ShowTemplet,
        Word = InsertFile,
        IE = Reset,
        Media = Refresh,
        PREVIEW = Default,
        FILEVIEW = Default,
        PRE_IntervalObjFileOrItem = Default,
        Field = Default,
    }
}
