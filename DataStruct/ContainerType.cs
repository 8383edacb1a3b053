namespace DataStruct
{
    /// <summary>
    /// How an OfficeContainer shows its documents.
    /// </summary>
    public enum ContainerType
    {
        Web,
        Word,
        ActiveX,
        OwnerDrawn,
        OfficeContainerASCX,
        OfficeContainerCustomization,
    }
}
