namespace PRApplicationlib
{
    /// <summary>
    /// The Service of one project's dynamic data (fields): the content-library service working on
    /// the project's DynamicDatas\DynamicDataIndex.xml and its data folder.
    /// </summary>
    public class DynamicDataService : ContentLibraryService
    {
        public DynamicDataService(string ContentsLibraryPath, string ContentLibraryCategory)
            : base(ContentsLibraryPath, ContentLibraryCategory)
        {
        }
    }
}
