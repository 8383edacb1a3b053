/*
 * Bundles a preview request: which ShowPreVariety kind, a file name, and an untyped object.
 */
namespace DataStruct
{
    public struct ShowPreviewArgs
    {
        public ShowPreVariety PreViewVariety;
        public string FileName;
        public object OfficeC;
    }
}
