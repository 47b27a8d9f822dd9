namespace JalleZa.ElementExtentions.StorageClasses.CNC.DataClasses.Connections
{
  /// <summary>
  /// INVALID is declared first, so it is 0 and an unset or default CncConnectionType reads as
  /// INVALID.
  /// </summary>
  public enum CncConnectionType
  {
    /// <summary>
    /// No connection type.
    /// </summary>
    INVALID,
    /// <summary>
    /// Start beam End Plate Edge / Left (SB E-PE-L)
    /// </summary>
    SBE_PEL,

    /// <summary>
    /// Start beam End Plate Edge / Left (SB E-PE-N)
    /// </summary>
    SBE_PEN,

    /// <summary>
    /// Start beam End Plate Edge / Left (ST E-PE-L)
    /// </summary>
    STE_PEL,

    /// <summary>
    /// Start beam End Plate Edge / Left (ST E-PE-N)
    /// </summary>
    STE_PEN,

    /// <summary>
    /// Start beam End Plate Middle / Left  (SB E-PM-L)
    /// </summary>
    SBE_PML,

    /// <summary>
    /// Start beam End Plate Middle / Left  (SB E-PM-N)
    /// </summary>
    SBE_PMN,

    /// <summary>
    /// Start tube End Plate Middle / Left  (ST E-PM-L)
    /// </summary>
    STE_PML,

    /// <summary>
    /// Start tube End Plate Middle / Left  (ST E-PM-N)
    /// </summary>
    STE_PMN,

    /// <summary>
    /// Start main PSe-P-LEL
    /// </summary>
    SM_PSEL,

    /// <summary>
    /// Start main PSe-P-LEN
    /// </summary>
    SM_PSEN,

    /// <summary>
    ///     Start main PEe-P-LEL
    /// </summary>
    SM_PEEL,

    /// <summary>
    ///     Start main PEe-P-LEN
    /// </summary>
    SM_PEEN,

    /// <summary>
    ///     Start main SSe-P-LEL
    /// </summary>
    SM_SSEL,

    /// <summary>
    ///     Start main SSe-P-LEN
    /// </summary>
    SM_SSEN,

    /// <summary>
    ///     Start main SEe-P-LEL
    /// </summary>
    SM_SEEL,

    /// <summary>
    ///     Start main SEe-P-LEN
    /// </summary>
    SM_SEEN,
    /// <summary>
    /// No member has an explicit value, so each number follows declaration order. Inserting or
    /// reordering a member shifts every value after it, so new members belong at the end.
    /// </summary>
    SM_PML,
    SM_PMN,
    SM_SML,
    SM_SMN,
    LOG_HCT,
    LOG_HCB,
    LOG_FCT,
    LOG_FCB,
    EESS,
    EEPP,
    PE_PE,
    LOG_CTS,
    LOG_CTE
  }
}
