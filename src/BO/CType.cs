namespace Exchanger.BO
{
    /// <summary>
    /// The currencies of the exchanger, named as the service and the currency lists name them.
    /// </summary>
    internal enum CType
    {
        WMZ,
        WME,
        WMR,
        WMU,
        WMB,
        WMY,
        WMG
    }
}
