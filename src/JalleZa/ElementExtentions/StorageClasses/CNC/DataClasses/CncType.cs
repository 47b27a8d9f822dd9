/*
 * Enumerates CNC machine kinds with default numbering, so each member's value is its position
 * counted from zero.
 */
namespace JalleZa.ElementExtentions.StorageClasses.CNC.DataClasses
{
  /// <summary>
  /// Enum representing the different types of CNC machines.
  /// </summary>
  public enum CncType
  {
    Metroll,
    Howick,
    SimpleLog,
    HowickMetroll,
    HowickMetrollLog,
    /// <summary>
    /// None equals 5, so an unset or default CncType is Metroll, not None.
    /// </summary>
    None,
    PinacleX5,
    HundeggerSC1,
    HundeggerBvx21,
    RandekCutSawSPL728,
    BTLX,
    WUP,
    CDT4,
    BTL,
    BtlCltPanels,
    MetCon,
    ScotSim,
    HowickV2,
    RoyalAMS_XL206,
    BvxCltPanels,
    Pinnacle,
    EasyFrameEstiFrame,
    SpidaCncMachine,
    KnudsonKfsT1420,
    MiTekEhxIN4HornetSaw,
    Arkitech,
    EasyFrameEzx
  }
}
