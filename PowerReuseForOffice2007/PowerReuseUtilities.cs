namespace PowerReuseForOffice2007
{
    /// <summary>
    /// define update product function delegate
    /// </summary>
    public delegate void UpdateProDelegate();
}
